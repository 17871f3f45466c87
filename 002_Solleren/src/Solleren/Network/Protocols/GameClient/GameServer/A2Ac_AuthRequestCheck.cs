/*
 * Serializes the auth check request. DefaultPack writes the fields into Data and DefaultUnpack
 * reads them back from a byte array, each by way of PackMembers or UnpackMembers. Those two handle
 * the base class's members first and then these fields in one fixed order. Only position tells the
 * fields apart, so both orders must stay identical.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	public class A2Ac_AuthRequestCheck : ProtocolBase
	{
		public uint EntryEndPointID;
		public byte cSvrID;
		public uint uAskerLoginID;
		public string pOldLoginToken;
		public string access_token;
		public string refresh_token;
		public string token_type;
		public int expires_in;
		public string AccountType;
		
        public A2Ac_AuthRequestCheck()
        {
            ID = ProtocolID.A2Ac_AuthRequestCheck;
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
			packer.Pack_uint32( EntryEndPointID );
			packer.Pack_byte( cSvrID );
			packer.Pack_uint32( uAskerLoginID );
			packer.Pack_string( pOldLoginToken );
			packer.Pack_string( access_token );
			packer.Pack_string( refresh_token );
			packer.Pack_string( token_type );
			packer.Pack_int32( expires_in );
			packer.Pack_string( AccountType );
        }
		
		/// <summary>
		/// unpackID must match the sender's packID. If an ID was packed but is not read here, its
		/// value is taken as EntryEndPointID and every later field is read from the wrong position.
		/// </summary>
		public override void DefaultUnpack( byte[] UnpackData, bool unpackID )
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
			
			if ( unpackID )
			{
				ID = (ProtocolID)unpacker.GetU32();
			}
			
			UnpackMembers( ref unpacker );
			
			// Records where reading stopped within UnpackData.
			UnpackedIndex = unpacker.Index;
		}
		
        public override void UnpackMembers( ref BinaryUnpacker Unpacker )
        {
			base.UnpackMembers(ref Unpacker);
			EntryEndPointID = Unpacker.Get_uint32();
			cSvrID = Unpacker.Get_byte();
			uAskerLoginID = Unpacker.Get_uint32();
			pOldLoginToken = Unpacker.Get_string();
			access_token = Unpacker.Get_string();
			refresh_token = Unpacker.Get_string();
			token_type = Unpacker.Get_string();
			expires_in = Unpacker.Get_int32();
			AccountType = Unpacker.Get_string();
		}
	}
}
