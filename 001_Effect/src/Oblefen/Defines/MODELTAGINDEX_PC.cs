/*
 * Indexes the six PC model tags in AVATORMESHDEF order; LENGTH is 6.
 */
namespace Oblefen.Defines
{
	// MODELTAGINDEX_PC
	public enum MODELTAGINDEX_PC
	{
		TAGHURT,
		TAGLSHIELD,
		TAGRSHIELD,
		TAGLHAND,
		TAGRHAND,
		TAGHAIR,
		LENGTH
	}
}
