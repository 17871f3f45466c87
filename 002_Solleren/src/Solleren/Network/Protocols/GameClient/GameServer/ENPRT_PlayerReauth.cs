/*
 * Serializes a player reauthentication result with the same fields as ENPRT_PlayerAuth, plus
 * uLeaderID and a uPartnerIDs array inserted after uGroupID. The order in PackMembers fixes the
 * wire layout, and UnpackMembers reads it back step for step.
 */
using System;
using Solleren.Network.Protocols.Structure;
using Ionic.Zlib;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	public class ENPRT_PlayerReauth : ProtocolBase
	{
		public bool is_succeeded;
		public uint uLoginID;
		public uint uAccountID;
		public uint EndPointID;
		public uint uGroupID;
		public uint uLeaderID;
		public uint[] uPartnerIDs;
		public uint uMasterLoginID;
		public uint uServantLoginID;
		public AccountData recordData;
		public long lLoginTime;
		
        public ENPRT_PlayerReauth()
        {
            ID = ProtocolID.ENPRT_PlayerReauth;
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
			packer.Pack_boolean( is_succeeded );
			packer.Pack_uint32( uLoginID );
			packer.Pack_uint32( uAccountID );
			packer.Pack_uint32( EndPointID );
			packer.Pack_uint32( uGroupID );
			packer.Pack_uint32( uLeaderID );
			// uPartnerIDs is a variable-length array in the middle of the message, so where
			// uMasterLoginID and every later field sit depends on how many IDs it holds.
			packer.PackArray( uPartnerIDs );
			packer.Pack_uint32( uMasterLoginID );
			packer.Pack_uint32( uServantLoginID );
			// Uses the same false option as GetProtocolBase in UnpackMembers, keeping the nested
			// AccountData layout matched.
			packer.PackProtocolBase( recordData, false );
			packer.Pack_int64( lLoginTime );
        }
		
		/// <summary>
		/// unpackID must agree with the packID used to build the bytes.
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
			is_succeeded = Unpacker.Get_boolean();
			uLoginID = Unpacker.Get_uint32();
			uAccountID = Unpacker.Get_uint32();
			EndPointID = Unpacker.Get_uint32();
			uGroupID = Unpacker.Get_uint32();
			uLeaderID = Unpacker.Get_uint32();
			// GetArray_uint32 pairs with the PackArray of a uint array in PackMembers.
			uPartnerIDs = Unpacker.GetArray_uint32();
			uMasterLoginID = Unpacker.Get_uint32();
			uServantLoginID = Unpacker.Get_uint32();
			recordData = Unpacker.GetProtocolBase<AccountData>( false );
			lLoginTime = Unpacker.Get_int64();
		}
	}
}
