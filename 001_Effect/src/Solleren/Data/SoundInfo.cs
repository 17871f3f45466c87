/*
 * Holds one sound's id, type and resource id, and builds its resource path as a type folder
 * followed by the zero-padded resource id.
 */
using UnityEngine;

namespace Solleren.Data
{
	public class SoundInfo
	{
        public ushort ver;					// ver
		public ushort id;					// サウンドのID
		public byte type;					// サウンドのタイプ
		public uint resourceId;				// リソースID
		
		public SoundInfo()
		{
		}
		
		public string TypeTos() { return TypeTos(type); }
		
		public static string TypeTos(byte soundType)
		{
			string type = "SE";
			
			// Only type 0 counts as BGM; every other value maps to SE.
			if(soundType == 0)
			{
				type = "BGM";
			}
			
			return type;
		}
	
		/* リソースの存在場所 */
		public string MakeResourcePath() { return MakeResourcePath( this.type, this.resourceId ); }
		          
		public static string MakeResourcePath( byte type, uint resourceID )
		{
			string sType = TypeTos(type);
			// D6 pads to at least six digits; for example, type 1 with resource 42 gives
			// "SE/000042".
			return sType + "/" + resourceID.ToString("D6");
		}
	}
}
