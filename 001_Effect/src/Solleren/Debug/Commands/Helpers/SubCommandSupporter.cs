/*
 * Base for console commands with sub-commands. The first argument names the sub-command,
 * reflection finds a public method called "Do" plus its camelized name on the runtime type, and
 * the remaining arguments are passed to that method.
 */
using System;
using System.Linq;
using System.Reflection;
using Solleren.Utils;

namespace Solleren.Debug.Commands.Helpers
{
    public class SubCommandSupporter:ICommand
    {
        public void Invoke(params object[] arguments)
        {
            if (arguments.Length == 0)
            {
                throw new ArgumentException(GetType() + " requires sub-command");
            }

            var subCommandName = GetSubCommandName(arguments);
            var subMethod = GetSubCommandMethod(subCommandName);
            if (subMethod == null)
            {
                throw new ArgumentException("Not implement the method associated with " + subCommandName);
            }
            // MethodInfo.Invoke needs the argument count to match the method's parameters or it
            // throws TargetParameterCountException; exceptions raised inside the Do method arrive
            // wrapped in TargetInvocationException.
            subMethod.Invoke(this, GetSubArguments(arguments));
        }

        private string GetSubCommandName(object[] arguments)
        {
            return (string)arguments.First();
        }

        private object[] GetSubArguments(object[] arguments)
        {
            return arguments.Skip(1).ToArray();
        }

        private MethodInfo GetSubCommandMethod(string subCommandName)
        {
            // GetMethod by name alone throws AmbiguousMatchException when a Do method is
            // overloaded, so each Do name needs a single overload.
            return GetType().GetMethod("Do" + subCommandName.Camelize());
        }
    }
}
