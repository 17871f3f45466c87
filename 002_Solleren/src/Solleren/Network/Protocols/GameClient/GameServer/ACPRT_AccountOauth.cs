/*
 * Holds two account authentication results that share most of their layout: an endpoint ID, an
 * account ID, a success flag and a nested AccountData record. The OAuth variant also carries a new
 * login token between the account ID and the flag. Each class packs and unpacks its own fields
 * after the base members. The nested record is written and read through the packer's and
 * unpacker's protocol-base helpers.
 */
using System;
using Solleren.Network.Protocols.Structure;
using Ionic.Zlib;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	public class A2Er_AuthAccountOauth : ProtocolBase
	{
		public uint EndPointID;
		public uint uAccountID;
		public string pNewLoginToken;
		public bool is_succeeded;
		public AccountData accountData;
		
        public A2Er_AuthAccountOauth()
        {
            ID = ProtocolID.A2Er_AuthAccountOauth;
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
			packer.Pack_uint32( uAccountID );
			packer.Pack_string( pNewLoginToken );
			packer.Pack_boolean( is_succeeded );
			// The false passed here matches the false given to GetProtocolBase in UnpackMembers,
			// so the nested record is written and read under the same option.
			packer.PackProtocolBase( accountData, false );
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
			uAccountID = Unpacker.Get_uint32();
			pNewLoginToken = Unpacker.Get_string();
			is_succeeded = Unpacker.Get_boolean();
			// The AccountData is built from the stream at the same position where PackMembers
			// writes it, right after is_succeeded.
			accountData = Unpacker.GetProtocolBase<AccountData>( false );
		}
	}
	
	/// <summary>
	/// Same layout as A2Er_AuthAccountOauth minus pNewLoginToken, so the two messages' bytes are
	/// not interchangeable: reading one as the other would take the flag and record from the wrong
	/// positions.
	/// </summary>
	public class ACPRT_AuthAccount : ProtocolBase
	{
		public uint EndPointID;
		public uint uAccountID;
		public bool is_succeeded;
		public AccountData accountData;
		
        public ACPRT_AuthAccount()
        {
            ID = ProtocolID.ACPRT_AuthAccount;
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
			packer.Pack_uint32( uAccountID );
			packer.Pack_boolean( is_succeeded );
			packer.PackProtocolBase( accountData, false );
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
			uAccountID = Unpacker.Get_uint32();
			is_succeeded = Unpacker.Get_boolean();
			accountData = Unpacker.GetProtocolBase<AccountData>( false );
		}
	}
}
