/*
 * Indexes the NPC hurt tag and five tag points; LENGTH is 6.
 */
namespace Oblefen.Defines
{
	// MODELTAGINDEX_NPC
	public enum MODELTAGINDEX_NPC
	{
		TAGHURT,
		TAGPOINT01,
		TAGPOINT02,
		TAGPOINT03,
		TAGPOINT04,
		TAGPOINT05,
		LENGTH
	}
}
