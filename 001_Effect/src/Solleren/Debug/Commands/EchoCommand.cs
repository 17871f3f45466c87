/*
 * Console command that writes its single argument as a new console line; zero or several arguments
 * raise ArgumentException, and the controller is found by object path and component name each
 * time.
 */
using System;

using UnityEngine;

namespace Solleren.Debug.Commands
{
    /// <summary>
    /// command for debug console
    /// </summary>
	public class EchoCommand:ICommand
	{
        public void Invoke(params object[] arguments)
        {
            if (arguments.Length == 1)
            {
                Console.AddLine((string)arguments[0]);
            }
            else
            {
                throw new ArgumentException("Echo command argument is invalid");
            }
        }

        private ConsoleGUIController Console
        {
            get { return (ConsoleGUIController)GameObject.Find("GUI/GUIController").GetComponent("ConsoleGUIController"); }
        }
	}
}
