/*
 * Life states; DEAD is 0, so an unset field reads as DEAD.
 */
namespace Solleren.Filament.Server
{
	// LIVESTATUS
	public enum LIVESTATUS
	{
		DEAD,
		LIVE,
		BATTLE
	}
}
