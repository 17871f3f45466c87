/*
 * LENGTH is 4, and DESTROY follows at 5, outside the counted range.
 */
namespace Oblefen.Defines
{
	// SCRIPT_TYPE
	public enum SCRIPT_TYPE
	{
		CHARGE,
		CAST,
		HIT,
		EFFECT,
		LENGTH,
		DESTROY
	}
}
