/*
 * Serializes two messages that carry a list of items. AC2ENPRT_RequsetListsBuyItems carries an
 * endpoint ID, an asker ID and cSvrID ahead of an ITEM_CREATEDATA array.
 * ENPRT_RequsetListsBuyItems derives from ProtocolToClient and adds only the array. Both follow
 * the same scheme: an optional ID prefix, then base members, then their own fields.
 */
using System;
using Solleren.Network.Protocols.Structure;
using Ionic.Zlib;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	public class AC2ENPRT_RequsetListsBuyItems : ProtocolBase
	{
		public uint EndPointID;
		public uint uAskerID;
		public byte cSvrID;
		public ITEM_CREATEDATA[] CreateItemList;
		
        public AC2ENPRT_RequsetListsBuyItems()
        {
            ID = ProtocolID.AC2ENPRT_RequsetListsBuyItems;
        }
		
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
			packer.Pack_uint32( EndPointID );
			packer.Pack_uint32( uAskerID );
			packer.Pack_byte( cSvrID );
			// The array is the last field, so whatever length it has, no field follows it to be
			// shifted.
			packer.PackArray( CreateItemList );
        }
		
		public override void DefaultUnpack( byte[] UnpackData, bool unpackID )
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
			
			if ( unpackID )
			{
				ID = (ProtocolID)unpacker.GetU32();
			}
			
			UnpackMembers( ref unpacker );
			
			UnpackedIndex = unpacker.Index;
		}
		
        public override void UnpackMembers( ref BinaryUnpacker Unpacker )
        {
			base.UnpackMembers(ref Unpacker);
			EndPointID = Unpacker.Get_uint32();
			uAskerID = Unpacker.Get_uint32();
			cSvrID = Unpacker.Get_byte();
			CreateItemList = Unpacker.GetArray_ProtocolBase<ITEM_CREATEDATA>();
		}
	}
	
	/// <summary>
	/// Whatever ProtocolToClient writes in its PackMembers comes before the item array, since
	/// base.PackMembers is called first.
	/// </summary>
	public class ENPRT_RequsetListsBuyItems : ProtocolToClient
	{
		public ITEM_CREATEDATA[] CreateItemList;
		
        public ENPRT_RequsetListsBuyItems()
        {
            ID = ProtocolID.ENPRT_RequsetListsBuyItems;
        }
		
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
			// ProtocolToClient's members go first, so reading must call base.UnpackMembers before
			// the array for the same reason.
			base.PackMembers(ref packer);
			packer.PackArray( CreateItemList );
        }
		
		public override void DefaultUnpack( byte[] UnpackData, bool unpackID )
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
			
			if ( unpackID )
			{
				ID = (ProtocolID)unpacker.GetU32();
			}
			
			UnpackMembers( ref unpacker );
			
			UnpackedIndex = unpacker.Index;
		}
		
        public override void UnpackMembers( ref BinaryUnpacker Unpacker )
        {
			base.UnpackMembers(ref Unpacker);
			// The element type here must match what PackArray was given on the sending side.
			CreateItemList = Unpacker.GetArray_ProtocolBase<ITEM_CREATEDATA>();
		}
	}
}
