/*
 * Serializes the buy-item response of two int point values. It is sent as a ProtocolToClient,
 * whose base members are packed and unpacked first.
 */
using System;
using Solleren.Network.Protocols.Structure;
using Ionic.Zlib;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	public class ENPRT_ResponseBuyItem : ProtocolToClient
	{
		public int nCastPoint;
		public int nCurrentPoint;
		
        public ENPRT_ResponseBuyItem()
        {
            ID = ProtocolID.ENPRT_ResponseBuyItem;
        }
		
		/// <summary>
		/// Data is replaced by a new buffer on each call.
		/// </summary>
		public override void DefaultPack( bool packID )
        {
			BinaryPacker packer = new BinaryPacker();
            
			if ( packID )
			{
				packer.PackU32((uint)ID);
			}
			
			PackMembers( ref packer );
			
            Data = packer.GetBuffer();
        }
		
		public override void PackMembers( ref BinaryPacker packer )
        {
			base.PackMembers(ref packer);
			// nCastPoint goes before nCurrentPoint. Swapping these calls without swapping the
			// matching Get calls swaps the two values on the receiving side.
			packer.Pack_int32( nCastPoint );
			packer.Pack_int32( nCurrentPoint );
        }
		
		public override void DefaultUnpack( byte[] UnpackData, bool unpackID )
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
			
			if ( unpackID )
			{
				ID = (ProtocolID)unpacker.GetU32();
			}
			
			UnpackMembers( ref unpacker );
			
			// Stores where reading stopped in UnpackData.
			UnpackedIndex = unpacker.Index;
		}
		
        public override void UnpackMembers( ref BinaryUnpacker Unpacker )
        {
			base.UnpackMembers(ref Unpacker);
			nCastPoint = Unpacker.Get_int32();
			nCurrentPoint = Unpacker.Get_int32();
		}
	}
}
