/*
 * Ten prefab categories with LENGTH 10; GIRL is 0 and BOY is 1.
 */
namespace Oblefen.Defines
{
	// PREFEBS
	public enum PREFEBS
	{
		GIRL,
		BOY,
		HAIR,
		MAP,
		MONSTER,
		NPC,
		OUTLOOK,
		SKILL,
		SYSTEM,
		ANIMATION,
		LENGTH
	}
}
