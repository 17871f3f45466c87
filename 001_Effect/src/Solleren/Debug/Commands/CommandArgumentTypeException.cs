/*
 * An ArgumentException subtype for a debug command argument of the wrong type.
 */
using System;

namespace Solleren.Debug.Commands
{
	public class CommandArgumentTypeException : ArgumentException
	{
		public CommandArgumentTypeException() : base() {}
		public CommandArgumentTypeException(string message) : base(message) {}
	}
}
