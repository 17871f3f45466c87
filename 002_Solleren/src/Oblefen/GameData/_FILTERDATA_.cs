namespace Oblefen.GameData {
	// Data _FILTERDATA_
	public class _FILTERDATA_ : _GAMEDATA_<_FILTERDATA_> {
	
		#region GENERATED CODE
		// member
		public string pString = _GAMEDATA_<uint, _FILTERDATA_>.GetString("text");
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
