/*
 * Serializes a player authentication result carrying a success flag, several IDs, a nested
 * AccountData record and a login time. All fields follow the base members in one order that
 * UnpackMembers repeats exactly.
 */
using System;
using Solleren.Network.Protocols.Structure;
using Ionic.Zlib;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	public class ENPRT_PlayerAuth : ProtocolBase
	{
		public bool is_succeeded;
		public uint uLoginID;
		public uint uAccountID;
		public uint EndPointID;
		public uint uGroupID;
		public uint uMasterLoginID;
		public uint uServantLoginID;
		public AccountData recordData;
		public long lLoginTime;
		
        public ENPRT_PlayerAuth()
        {
            ID = ProtocolID.ENPRT_PlayerAuth;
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
			// is_succeeded is the first field after the base members, unlike the auth account
			// messages, where it follows the IDs.
			packer.Pack_boolean( is_succeeded );
			packer.Pack_uint32( uLoginID );
			packer.Pack_uint32( uAccountID );
			packer.Pack_uint32( EndPointID );
			packer.Pack_uint32( uGroupID );
			packer.Pack_uint32( uMasterLoginID );
			packer.Pack_uint32( uServantLoginID );
			// recordData is packed with the false option and read back by GetProtocolBase under
			// the same false. lLoginTime comes after it, so the nested record must be fully read
			// before the time.
			packer.PackProtocolBase( recordData, false );
			packer.Pack_int64( lLoginTime );
        }
		
		public override void DefaultUnpack( byte[] UnpackData, bool unpackID )
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
			
			if ( unpackID )
			{
				ID = (ProtocolID)unpacker.GetU32();
			}
			
			UnpackMembers( ref unpacker );
			
			// Records where reading stopped, after lLoginTime.
			UnpackedIndex = unpacker.Index;
		}
		
        public override void UnpackMembers( ref BinaryUnpacker Unpacker )
        {
			base.UnpackMembers(ref Unpacker);
			is_succeeded = Unpacker.Get_boolean();
			uLoginID = Unpacker.Get_uint32();
			uAccountID = Unpacker.Get_uint32();
			EndPointID = Unpacker.Get_uint32();
			uGroupID = Unpacker.Get_uint32();
			uMasterLoginID = Unpacker.Get_uint32();
			uServantLoginID = Unpacker.Get_uint32();
			recordData = Unpacker.GetProtocolBase<AccountData>( false );
			lLoginTime = Unpacker.Get_int64();
		}
	}
}
