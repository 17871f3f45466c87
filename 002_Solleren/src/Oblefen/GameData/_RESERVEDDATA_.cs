namespace Oblefen.GameData {
	// Data _RESERVEDDATA_
	public class _RESERVEDDATA_ : _GAMEDATA_<_RESERVEDDATA_> {
	
		#region GENERATED CODE
		// member
		public string pString = _GAMEDATA_<uint, _RESERVEDDATA_>.GetString("text");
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
