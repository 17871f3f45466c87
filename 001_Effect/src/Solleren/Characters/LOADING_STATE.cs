/*
 * Loading stages run from NON (0) through END (5), and ERROR comes last at 6.
 */
namespace Solleren.Characters
{
	// LOADING_STATE
	public enum LOADING_STATE
	{
		NON,
		PRELOADING,
		LOADING_NPC,
		LOADING_AVATOR,
		RELOAD_AVATOR,
		END,
		ERROR
	}
}
