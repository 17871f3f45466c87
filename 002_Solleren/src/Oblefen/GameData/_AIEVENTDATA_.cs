/*
 * Describes one AI event record whose fields are all filled when an instance is constructed, each
 * by a static getter of _GAMEDATA_<uint, _AIEVENTDATA_> reading a named column; the class adds no
 * logic of its own.
 */
namespace Oblefen.GameData {
	// Data _AIEVENTDATA_
	public class _AIEVENTDATA_ : _GAMEDATA_<_AIEVENTDATA_> {
	
		#region GENERATED CODE
		// member
		public int nActCount = _GAMEDATA_<uint, _AIEVENTDATA_>.GetInt("act_count", 16777215);
		public int nActProb = _GAMEDATA_<uint, _AIEVENTDATA_>.GetInt("act_prob", 1000);
		public int nActTime = _GAMEDATA_<uint, _AIEVENTDATA_>.GetInt("act_time");
		public int nMsg = _GAMEDATA_<uint, _AIEVENTDATA_>.GetInt("msg");
		public int[] nCond = _GAMEDATA_<uint, _AIEVENTDATA_>.GetintToArray("cond", 3);
		/// <summary>
		/// Reuses the "cond" prefix of nCond, combined with "_param" and the counts 3 and 2, for
		/// the per-condition parameters.
		/// </summary>
		public int[,] nCondParam = _GAMEDATA_<uint, _AIEVENTDATA_>.GetintToArray2("cond", 3, "_param", 2);
		public int nAct = _GAMEDATA_<uint, _AIEVENTDATA_>.GetInt("act");
		public int[] nActValue = _GAMEDATA_<uint, _AIEVENTDATA_>.GetintToArray("act_value", 4);
		#endregion
		
		#region CUSTOMIZED
		#endregion
			
		#region SINGLETON
		#endregion
			
		#region CONSTRUCTOR/DESTRUCTOR
		#endregion
		
		#region VIRTUAL FUNCTION
		#endregion
		
		#region MEMBER FUNCTION
		#endregion
		
	}
}
