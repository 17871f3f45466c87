/*
 * Serializes the auth request confirmation. It adds account details such as a login name, an email
 * and two flags to the endpoint, server and asker IDs that the check request also carries. Packing
 * and unpacking follow one pattern: an optional protocol ID, then the base members, then these
 * fields in the order PackMembers lists them.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	public class A2Ac_AuthRequestConfirm : ProtocolBase
	{
		public uint EntryEndPointID;
		public byte cSvrID;
		public uint uAskerLoginID;
		public string AccessToken;
		public string pOldLoginToken;
		public string login_name;
		public string id;
		public string email;
		public bool active;
		public bool receive_email;
		public string AccountType;
		
        public A2Ac_AuthRequestConfirm()
        {
            ID = ProtocolID.A2Ac_AuthRequestConfirm;
        }
		
		/// <summary>
		/// A new packer per call means Data is replaced, not appended to.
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
			packer.Pack_uint32( EntryEndPointID );
			packer.Pack_byte( cSvrID );
			packer.Pack_uint32( uAskerLoginID );
			// The token order differs from A2Ac_AuthRequestCheck, where pOldLoginToken comes
			// first, so each class's UnpackMembers must mirror its own PackMembers.
			packer.Pack_string( AccessToken );
			packer.Pack_string( pOldLoginToken );
			packer.Pack_string( login_name );
			packer.Pack_string( id );
			packer.Pack_string( email );
			packer.Pack_boolean( active );
			packer.Pack_boolean( receive_email );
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
			
			UnpackedIndex = unpacker.Index;
		}
		
        /// <summary>
        /// Reads in exactly PackMembers' order. A field added to one method and not the other
        /// misaligns every field after it.
        /// </summary>
        public override void UnpackMembers( ref BinaryUnpacker Unpacker )
        {
			base.UnpackMembers(ref Unpacker);
			EntryEndPointID = Unpacker.Get_uint32();
			cSvrID = Unpacker.Get_byte();
			uAskerLoginID = Unpacker.Get_uint32();
			AccessToken = Unpacker.Get_string();
			pOldLoginToken = Unpacker.Get_string();
			login_name = Unpacker.Get_string();
			id = Unpacker.Get_string();
			email = Unpacker.Get_string();
			active = Unpacker.Get_boolean();
			receive_email = Unpacker.Get_boolean();
			AccountType = Unpacker.Get_string();
		}
	}
}
