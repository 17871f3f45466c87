/*
 * Four modes, Cansel (0) to AllType (3); an unset field is Cansel.
 */
namespace Solleren.GUI
{
	// ActionGUIMode
	public enum ActionGUIMode
	{
		Cansel,
		YesNo,
		YesNoCancel,
		AllType
	}
}
