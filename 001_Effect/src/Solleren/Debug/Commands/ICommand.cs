/*
 * One Invoke method; params lets callers pass zero or many arguments.
 */
namespace Solleren.Debug.Commands
{
	// ICommand
	public interface ICommand
	{
		void Invoke(params object[] arguments);
	}
}
