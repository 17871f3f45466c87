/*
 * Numbers eleven equipment tag positions, from hair (0) to right wrist (10), so LENGTH is 11.
 */
namespace Oblefen.Defines
{
	// PCEQUIPMENTPOS
	public enum PCEQUIPMENTPOS
	{
		HAIRTAG,
		FACETAG,
		BACKTAG,
		RIDETAG,
		SUITTAG,
		SHIELDLEFTTAG,
		SHIELDRIGHTTAG,
		WEAPONLEFTTAG,
		WEAPONRIGHTTAG,
		WRISTLEFTTAG,
		WRISTRIGHTTAG,
		LENGTH
	}
}
