namespace Oblefen.GameData {
	// Data _STRINGDATA_
	public class _STRINGDATA_ : _GAMEDATA_<_STRINGDATA_> {
	
		#region GENERATED CODE
		// member
		public string pString = _GAMEDATA_<uint, _STRINGDATA_>.GetString("text");
		#endregion
		
		#region CUSTOMIZED
		/// <summary>
		/// Ids of entries read by name.
		/// </summary>
		public static class _INDEX {
			public const uint ITEM_TYPE_WEAPON = 16;		// first item type name, read at + item type
			public const uint COMMON_UI_OBJECT = 724;
			public const uint COMMON_ABOUT_INFO = 725;
			public const uint PET_REBORN_POPUP = 744;
		}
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
