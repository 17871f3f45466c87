using System;
using UnityEngine;


namespace Solleren.Debug.Commands
{
	/// <summary>
	/// Console command that needs exactly one argument: "field" finds the object tagged
	/// GameMainObject and calls FieldEnter(null). Any other value, no argument, or two or more
	/// arguments raise ArgumentException.
	/// </summary>
	public class ChangeTaskCommand:ICommand
	{
		private GameMainObject gameMainObject;

		public void Invoke(params object[] arguments)
		{
			if (arguments.Length == 0)
			{
				throw new ArgumentException("no arguments");
			}
			if (arguments.Length >= 2)
			{
				var error = "too many arguments : argument length is " + arguments.Length;
				throw new ArgumentException(error);
			}
			// A non-string argument makes this cast throw InvalidCastException.
			string arg=(string)arguments[0];
			switch (arg)
			{
			case "field":
				gameMainObject = GameObject.FindWithTag("GameMainObject").GetComponent<GameMainObject>();
				gameMainObject.FieldEnter(null);
				break;
			default:
				throw new ArgumentException("Changetasknone");
			}
		}
		
	}
}
