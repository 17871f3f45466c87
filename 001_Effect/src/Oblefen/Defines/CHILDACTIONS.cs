/*
 * Single-bit flags 1, 2, 4, 8 and 16; DESTROY gets 2 by auto-increment.
 */
namespace Oblefen.Defines
{
	// CHILDACTIONS
	public enum CHILDACTIONS
	{
		SP_CHILD_MOVE = 1,
		SP_CHILD_DESTROY,
		SP_CHILD_ACTION = 4,
		SP_CHILD_ROTATE = 8,
		SP_CHILD_SCALE = 16
	}
}
