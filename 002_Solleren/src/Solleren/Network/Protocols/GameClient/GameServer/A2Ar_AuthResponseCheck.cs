/*
 * Serializes the auth check response. It returns NeedRefresh and a token alongside the endpoint,
 * server and asker IDs that the check request also carries. The ID prefix is optional on both
 * sides, and the field order in PackMembers and UnpackMembers is the only thing that keeps the two
 * aligned.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	public class A2Ar_AuthResponseCheck : ProtocolBase
	{
		public uint EntryEndPointID;
		public byte cSvrID;
		public uint uAskerLoginID;
		public bool NeedRefresh;
		public string Token;
		public string OldLoginToken;
		public string AccountType;
		
        public A2Ar_AuthResponseCheck()
        {
            ID = ProtocolID.A2Ar_AuthResponseCheck;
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
			// NeedRefresh goes out before both strings, so a reader gets the flag before the token
			// text.
			packer.Pack_boolean( NeedRefresh );
			packer.Pack_string( Token );
			packer.Pack_string( OldLoginToken );
			packer.Pack_string( AccountType );
        }
		
		/// <summary>
		/// Pass the same ID flag that was used when packing.
		/// </summary>
		public override void DefaultUnpack( byte[] UnpackData, bool unpackID )
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
			
			if ( unpackID )
			{
				ID = (ProtocolID)unpacker.GetU32();
			}
			
			UnpackMembers( ref unpacker );
			
			// Saves where reading stopped inside UnpackData.
			UnpackedIndex = unpacker.Index;
		}
		
        public override void UnpackMembers( ref BinaryUnpacker Unpacker )
        {
			base.UnpackMembers(ref Unpacker);
			EntryEndPointID = Unpacker.Get_uint32();
			cSvrID = Unpacker.Get_byte();
			uAskerLoginID = Unpacker.Get_uint32();
			NeedRefresh = Unpacker.Get_boolean();
			Token = Unpacker.Get_string();
			OldLoginToken = Unpacker.Get_string();
			AccountType = Unpacker.Get_string();
		}
	}
}
