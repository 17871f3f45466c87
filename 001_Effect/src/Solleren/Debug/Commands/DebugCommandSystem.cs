/*
 * Resolves a command name to a class by reflection, creates it and runs it with the given
 * arguments, all through one shared instance. Execute calls GetCommandClassInstance, which builds
 * a full class name with GetCommandClassName, creates the object from the executing assembly and
 * keeps it only if it implements ICommand.
 */
using System;
using System.Reflection;
using Solleren.Utils;

namespace Solleren.Debug.Commands
{
	public sealed class DebugCommandSystem
	{
		private DebugCommandSystem()
		{
		}

		private static readonly DebugCommandSystem instance = new DebugCommandSystem();

		public static DebugCommandSystem Instance
		{
			get
			{
				return instance;
			}
		}

		public void Execute(string commandName, params object[] arguments)
		{
			ICommand command = GetCommandClassInstance(commandName);
			command.Invoke(arguments);
		}

		private ICommand GetCommandClassInstance(string commandName)
		{
			string className = GetCommandClassName(commandName);
			Assembly assembly = Assembly.GetExecutingAssembly();
			ICommand commandClassInstance = null;
			object instance = null;

			// Searches only the executing assembly and yields null for an unknown type name, and a
			// fresh object is created on each Execute.
			instance = assembly.CreateInstance(className);

			if (instance == null)
			{
				throw new ArgumentException("Command not found.");
			}

			// GetInterface matches on this full type name, namespace included.
			string interfaceName = typeof(ICommand).ToString();

			if (HasInterface(instance.GetType(), interfaceName))
			{
				commandClassInstance = instance as ICommand;
			}

			return commandClassInstance;
		}

		private string GetCommandClassName(string commandName)
		{
			string className = commandName.Camelize();

			if (className == String.Empty)
			{
				throw new ArgumentException("commandName is invalid " + commandName);
			}

			// Command classes must live in this namespace with a Command suffix. For example, a
			// name camelized to "Foo" resolves to "Solleren.Debug.Commands.FooCommand".
			className = this.GetType().Namespace + "." + className + "Command";

			return className;
		}

		private bool HasInterface(Type classType, string interfaceName)
		{
			return classType.GetInterface(interfaceName) != null;
		}
	}
}
