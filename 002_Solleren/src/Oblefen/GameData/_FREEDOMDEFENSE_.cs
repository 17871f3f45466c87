namespace Oblefen.GameData {
	// Data _FREEDOMDEFENSE_ (freedomdefense.xml, read by server role 5); the client reads no column.
	public class _FREEDOMDEFENSE_ : _GAMEDATA_<_FREEDOMDEFENSE_> {
	}
}
