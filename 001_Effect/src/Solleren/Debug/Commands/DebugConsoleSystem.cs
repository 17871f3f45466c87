/*
 * Parses a console line into a command name and arguments and hands them to DebugCommandSystem,
 * logging any exception through UnityLogger instead of rethrowing it.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Solleren.Debug.Loggers;

namespace Solleren.Debug.Commands
{
	public sealed class DebugConsoleSystem
	{
		private DebugConsoleSystem()
		{
		}

		private static readonly DebugConsoleSystem instance = new DebugConsoleSystem();

		public static DebugConsoleSystem Instance
		{
			get
			{
				return instance;
			}
		}

		public void Execute(string commandString)
		{
			if(commandString == String.Empty)
			{
				Console.AddLine("Command string is empty");
				return;
			}

			Regex regex = new Regex(@"\s+");
			// Trimming first keeps leading spaces from giving an empty first token, so "spawn
			// enemy 3" becomes name "spawn" with arguments "enemy" and "3".
			string[] commands = regex.Split(commandString.Trim());
			string commandName = commands.First();
			string[] arguments = commands.Skip(1).ToArray();

			try
			{
				DebugCommandSystem.Instance.Execute(commandName, arguments);
			}
			catch(Exception e)
			{
				UnityLogger.Instance.Error(e.Message);
			}
		}

		private ConsoleGUIController Console
		{
			get
			{
				// Looked up by path on every access.
				GameObject go = GameObject.Find("GUI/GUIController");
				Component c = go.GetComponent("ConsoleGUIController");
				return (ConsoleGUIController)c;
			}
		}
	}
}
