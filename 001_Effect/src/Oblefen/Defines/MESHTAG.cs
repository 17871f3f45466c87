/*
 * Holds only LENGTH, whose value is 0, so no mesh tag is indexed.
 */
namespace Oblefen.Defines
{
	// MESHTAG
	public enum MESHTAG
	{
		LENGTH
	}
}
