/*
 * Holds one prime part's id and model id, and builds a resource path from the model id's digits.
 */
using UnityEngine;

namespace Solleren.Data
{
	public class PrimeInfo
	{
		public ushort ver;					// ver
        public uint id;						// パーツのIＤ(PRIMEとして必要)
        public uint modelId;				// モデルＩＤ
		
		public PrimeInfo()
		{
		}
	
		/* リソースの存在場所 */
		public string MakeModelPath() { return MakeModelPath( this.modelId ); }
        public static string MakeModelPath( uint modelID )
        {
            uint type = modelID / 1000000;
            uint code = modelID / 1000 % 1000;

            // For example, model id 12345678 gives type 12 and code 345, which produces
            // "CM12/345".
            return "CM" + (type % 100).ToString("D2") + "/" + (code).ToString("D3");
        } 	 
	}
}
