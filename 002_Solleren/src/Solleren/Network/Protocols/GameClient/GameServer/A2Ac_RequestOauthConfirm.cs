/*
 * Serializes the OAuth confirmation sent for one endpoint, carrying account details and tokens.
 * DefaultPack and DefaultUnpack wrap PackMembers and UnpackMembers, which walk the base members
 * and then these fields in a shared order.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	public class A2Ac_RequestOauthConfirm : ProtocolBase
	{
		public uint EndPointID;
		public string AccessToken;
		public string login_name;
		public string id;
		public string email;
		public bool active;
		public bool receive_email;
		public byte active_type;
		public string record_token;
		public string AccountType;
		
        public A2Ac_RequestOauthConfirm()
        {
            ID = ProtocolID.A2Ac_RequestOauthConfirm;
        }
		
		/// <summary>
		/// packID controls only the leading protocol ID; the members are written the same way
		/// either way.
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
			packer.Pack_uint32( EndPointID );
			packer.Pack_string( AccessToken );
			packer.Pack_string( login_name );
			packer.Pack_string( id );
			packer.Pack_string( email );
			packer.Pack_boolean( active );
			packer.Pack_boolean( receive_email );
			// active_type is a single byte placed between the two booleans and record_token, so
			// moving it shifts everything read after it.
			packer.Pack_byte( active_type );
			packer.Pack_string( record_token );
			packer.Pack_string( AccountType );
        }
		
		public override void DefaultUnpack( byte[] UnpackData, bool unpackID )
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
			
			if ( unpackID )
			{
				ID = (ProtocolID)unpacker.GetU32();
			}
			
			UnpackMembers( ref unpacker );
			
			// Keeps the unpacker's final Index so a caller can tell where this message ended.
			UnpackedIndex = unpacker.Index;
		}
		
        public override void UnpackMembers( ref BinaryUnpacker Unpacker )
        {
			base.UnpackMembers(ref Unpacker);
			EndPointID = Unpacker.Get_uint32();
			AccessToken = Unpacker.Get_string();
			login_name = Unpacker.Get_string();
			id = Unpacker.Get_string();
			email = Unpacker.Get_string();
			active = Unpacker.Get_boolean();
			receive_email = Unpacker.Get_boolean();
			active_type = Unpacker.Get_byte();
			record_token = Unpacker.Get_string();
			AccountType = Unpacker.Get_string();
		}
	}
}
