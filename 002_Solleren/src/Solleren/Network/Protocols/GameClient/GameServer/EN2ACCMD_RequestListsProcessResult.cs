/*
 * Serializes the result of a list-processing request in two message forms. They differ only by the
 * cSvrID byte that the EN2ACCMD form places after uAccountID. Each carries asker and account IDs
 * and then three arrays: ITEM_CREATEDATA records, uint values and byte values. The arrays are
 * written with PackArray and read with the matching typed GetArray call.
 */
using System;
using Solleren.Network.Protocols.Structure;
using Ionic.Zlib;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	public class ENCMD_RequestListsProcessResult : ProtocolBase
	{
		public uint uAskerID;
		public uint uAccountID;
		public ITEM_CREATEDATA[] CreateItemList;
		public uint[] uDiscountItems;
		public byte[] cDiscountNums;
		
        public ENCMD_RequestListsProcessResult()
        {
            ID = ProtocolID.ENCMD_RequestListsProcessResult;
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
			packer.Pack_uint32( uAskerID );
			packer.Pack_uint32( uAccountID );
			// The three arrays are written back to back. UnpackMembers must read them with the
			// element types used here, ITEM_CREATEDATA, uint and byte, in this order.
			packer.PackArray( CreateItemList );
			packer.PackArray( uDiscountItems );
			packer.PackArray( cDiscountNums );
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
			uAskerID = Unpacker.Get_uint32();
			uAccountID = Unpacker.Get_uint32();
			// The ITEM_CREATEDATA type argument decides how each element is built while reading,
			// so it must be the type that was packed.
			CreateItemList = Unpacker.GetArray_ProtocolBase<ITEM_CREATEDATA>();
			uDiscountItems = Unpacker.GetArray_uint32();
			cDiscountNums = Unpacker.GetArray_byte();
		}
	}
	
	/// <summary>
	/// Same fields as ENCMD_RequestListsProcessResult plus cSvrID, which sits before the arrays, so
	/// bytes packed by one class cannot be read by the other.
	/// </summary>
	public class EN2ACCMD_RequestListsProcessResult : ProtocolBase
	{
		public uint uAskerID;
		public uint uAccountID;
		public byte cSvrID;
		public ITEM_CREATEDATA[] CreateItemList;
		public uint[] uDiscountItems;
		public byte[] cDiscountNums;
		
        public EN2ACCMD_RequestListsProcessResult()
        {
            ID = ProtocolID.EN2ACCMD_RequestListsProcessResult;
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
			packer.Pack_uint32( uAskerID );
			packer.Pack_uint32( uAccountID );
			// cSvrID sits between uAccountID and the arrays, and UnpackMembers reads it at the
			// same point.
			packer.Pack_byte( cSvrID );
			packer.PackArray( CreateItemList );
			packer.PackArray( uDiscountItems );
			packer.PackArray( cDiscountNums );
        }
		
		public override void DefaultUnpack( byte[] UnpackData, bool unpackID )
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
			
			if ( unpackID )
			{
				ID = (ProtocolID)unpacker.GetU32();
			}
			
			UnpackMembers( ref unpacker );
			
			// Records where reading stopped, after the last array.
			UnpackedIndex = unpacker.Index;
		}
		
        public override void UnpackMembers( ref BinaryUnpacker Unpacker )
        {
			base.UnpackMembers(ref Unpacker);
			uAskerID = Unpacker.Get_uint32();
			uAccountID = Unpacker.Get_uint32();
			cSvrID = Unpacker.Get_byte();
			CreateItemList = Unpacker.GetArray_ProtocolBase<ITEM_CREATEDATA>();
			uDiscountItems = Unpacker.GetArray_uint32();
			cDiscountNums = Unpacker.GetArray_byte();
		}
	}
}
