/*
 * Console command whose only sub-command is "clear", which empties the console history and view
 * and takes no further arguments. A missing or unknown sub-command raises ArgumentException. The
 * console controller is found by object path and component name on each call.
 */
using System;
using System.Linq;
using Solleren.Debug.Commands;
using UnityEngine;

namespace Solleren.Debug.Commands
{
    /// <summary>
    /// commands for DebugConsole
    /// </summary>
    public class ConsoleCommand : ICommand
    {
        public void Invoke(params object[] arguments)
        {
            if (arguments.Length == 0)
            {
                throw new ArgumentException("'console' requires sub-command");
            }

            var command = (string)arguments.First();
            var secondaryArguments = arguments.Skip(1).ToArray();
            switch (command)
            {
                case "clear":
                    if (secondaryArguments.Length != 0)
                    {
                        throw new ArgumentException("Too many arguments");
                    }
                    Console.ClearConsole();
                    break;
                default:
                    throw new ArgumentException("Unknown sub-command for 'console'");
            }
        }

        private ConsoleGUIController Console
        {
            get { return (ConsoleGUIController)GameObject.Find("GUI/GUIController").GetComponent("ConsoleGUIController"); }
        }

    }
}
