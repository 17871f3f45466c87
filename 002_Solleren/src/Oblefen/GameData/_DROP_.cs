namespace Oblefen.GameData {
	// Data _DROP_ (drop.xml / drop_serv.xml): drop groups, keyed by id; the client reads no column.
	public class _DROP_ : _GAMEDATA_<_DROP_> {
	}
}
