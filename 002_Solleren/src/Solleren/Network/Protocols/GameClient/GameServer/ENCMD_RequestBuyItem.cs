/*
 * Serializes a single buy-item command made of mixed numeric and string fields. The fields are
 * packed after the base members and read back by UnpackMembers in the identical order, with an
 * optional protocol ID in front.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	public class ENCMD_RequestBuyItem : ProtocolBase
	{
		public uint uLoginID;
		public uint uMallStoreID;
		public uint uItemProtoID;
		public short wItemNumber;
		public long lBuyTime;
		public uint AccID;
		public string pCharName;
		public byte cSetID;
		public int nCastPoint;
		public int nLimitTime;
		public string pSenderName;
		public uint uSenderAccID;
		public string pSenderMsg;
		
        public ENCMD_RequestBuyItem()
        {
            ID = ProtocolID.ENCMD_RequestBuyItem;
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
			packer.Pack_uint32( uLoginID );
			packer.Pack_uint32( uMallStoreID );
			packer.Pack_uint32( uItemProtoID );
			// wItemNumber is a short and goes through the 16-bit packer call, and lBuyTime next
			// goes through the 64-bit one. Changing either field's type means changing both the
			// Pack and the Get calls.
			packer.Pack_int16( wItemNumber );
			packer.Pack_int64( lBuyTime );
			packer.Pack_uint32( AccID );
			packer.Pack_string( pCharName );
			packer.Pack_byte( cSetID );
			packer.Pack_int32( nCastPoint );
			packer.Pack_int32( nLimitTime );
			// The sender fields close the message after nCastPoint and nLimitTime, and
			// UnpackMembers reads them in that same order.
			packer.Pack_string( pSenderName );
			packer.Pack_uint32( uSenderAccID );
			packer.Pack_string( pSenderMsg );
        }
		
		/// <summary>
		/// unpackID must match the packID the sender used. Otherwise the ID's value is read as
		/// uLoginID and all later fields shift.
		/// </summary>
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
			uLoginID = Unpacker.Get_uint32();
			uMallStoreID = Unpacker.Get_uint32();
			uItemProtoID = Unpacker.Get_uint32();
			wItemNumber = Unpacker.Get_int16();
			lBuyTime = Unpacker.Get_int64();
			AccID = Unpacker.Get_uint32();
			pCharName = Unpacker.Get_string();
			cSetID = Unpacker.Get_byte();
			nCastPoint = Unpacker.Get_int32();
			nLimitTime = Unpacker.Get_int32();
			pSenderName = Unpacker.Get_string();
			uSenderAccID = Unpacker.Get_uint32();
			pSenderMsg = Unpacker.Get_string();
		}
	}
}
