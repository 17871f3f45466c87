namespace Oblefen.GameData {
	// Data _STRINGDATA_
	public class _STRINGDATA_ : _GAMEDATA_<_STRINGDATA_> {
	
		#region GENERATED CODE
		// member
		public string pString = _GAMEDATA_<uint, _STRINGDATA_>.GetString("text");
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
