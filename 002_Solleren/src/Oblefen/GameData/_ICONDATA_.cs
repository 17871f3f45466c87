/*
 * Holds one icon record: name, path and mask strings, plus a rectangle and a face position
 * unpacked from float arrays in the constructor.
 */
namespace Oblefen.GameData {
	// Data _ICONDATA_
	public class _ICONDATA_ : _GAMEDATA_<_ICONDATA_> {
	
		#region GENERATED CODE
		// member
		public string pName = _GAMEDATA_<uint, _ICONDATA_>.GetString("name");
		public string pPath = _GAMEDATA_<uint, _ICONDATA_>.GetString("path");
		public string pMask = _GAMEDATA_<uint, _ICONDATA_>.GetString("mask");
		public float fX;
		public float fY;
		public float fWidth;
		public float fHeight;
		public float fFaceX;
		public float fFaceY;
		#endregion
		
		#region CUSTOMIZED
		#endregion
			
		#region SINGLETON
		#endregion
			
		#region CONSTRUCTOR/DESTRUCTOR
		public _ICONDATA_() {
			float[] _range = _GAMEDATA_<uint, _ICONDATA_>.GetFloatArray("range");
			// The first four "range" entries fill fX, fY, fWidth and fHeight in order; extra
			// entries are ignored and a shorter array leaves the rest at 0, as "facepos" does for
			// fFaceX and fFaceY.
			for (int i = 0; i < _range.Length; i++) {
				switch(i) {
				case 0: fX = _range[i]; break;
				case 1: fY = _range[i]; break;
				case 2: fWidth = _range[i]; break;
				case 3: fHeight = _range[i]; break;
				}
			}
			float[] _facepos = _GAMEDATA_<uint, _ICONDATA_>.GetFloatArray("facepos");
			for (int i = 0; i < _facepos.Length; i++) {
				switch(i) {
				case 0: fFaceX = _facepos[i]; break;
				case 1: fFaceY = _facepos[i]; break;
				}
			}
		}
		#endregion
		
		#region VIRTUAL FUNCTION
		#endregion
		
		#region MEMBER FUNCTION
		#endregion
		
	}
}
