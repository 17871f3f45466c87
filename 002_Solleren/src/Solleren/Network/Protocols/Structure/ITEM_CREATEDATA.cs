/*
 * Serializes one item creation record, which is the element type of the CreateItemList arrays in
 * the list-buy and process-result messages. Its fields are written after the base members and read
 * back in that order.
 */
using System;

namespace Solleren.Network.Protocols.Structure
{
	public class ITEM_CREATEDATA : ProtocolBase
	{
		public byte cCreateStatus;
		public uint uSqlID;
		public uint uMallStoreID;
		public uint uItemProto;
		public short wItemCreateCount;
		public long lParamTime;
		
        public ITEM_CREATEDATA()
        {
            ID = ProtocolID.ITEM_CREATEDATA;
        }
		
		/// <summary>
		/// packID only decides the leading protocol ID, and a fresh packer replaces Data.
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
			packer.Pack_byte( cCreateStatus );
			packer.Pack_uint32( uSqlID );
			packer.Pack_uint32( uMallStoreID );
			packer.Pack_uint32( uItemProto );
			// wItemCreateCount is a short and lParamTime is a long, so they use the 16-bit and
			// 64-bit calls. UnpackMembers must use the same widths.
			packer.Pack_int16( wItemCreateCount );
			packer.Pack_int64( lParamTime );
        }
		
		public override void DefaultUnpack( byte[] UnpackData, bool unpackID )
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
			
			if ( unpackID )
			{
				ID = (ProtocolID)unpacker.GetU32();
			}
			
			UnpackMembers( ref unpacker );
			
			// Keeps where reading stopped, after lParamTime.
			UnpackedIndex = unpacker.Index;
		}
		
        public override void UnpackMembers( ref BinaryUnpacker Unpacker )
        {
			base.UnpackMembers(ref Unpacker);
			cCreateStatus = Unpacker.Get_byte();
			uSqlID = Unpacker.Get_uint32();
			uMallStoreID = Unpacker.Get_uint32();
			uItemProto = Unpacker.Get_uint32();
			wItemCreateCount = Unpacker.Get_int16();
			lParamTime = Unpacker.Get_int64();
		}
	}
}
