/*
 * Single-bit flags 1, 2, 4 and 8; MIRROR gets 2 by auto-increment.
 */
namespace Oblefen.Defines
{
	// EFFECTATTRIBUTES
	public enum EFFECTATTRIBUTES
	{
		SP_ATTRIB_AUTORENDER = 1,
		SP_ATTRIB_MIRROR,
		SP_ATTRIB_FREEZE = 4,
		SP_ATTRIB_INIDLEABLE = 8
	}
}
