/*
 * Serializes one partner's status record after the base members, in the same order that
 * UnpackMembers reads it.
 */
using System;
using Ionic.Zlib;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	public class PARTNER_DATA : ProtocolBase
	{
		public uint uLoginID;
		public int nHP;
		public int nMP;
		/// <summary>
		/// Starts as string.Empty rather than null, so a record packed before a name is set still
		/// passes a string to Pack_string. UnpackMembers overwrites it.
		/// </summary>
		public string pName = string.Empty;
		public byte cJob;
		public byte cLevel;
		public ulong ulMapID;
		
        public PARTNER_DATA()
        {
            ID = ProtocolID.PARTNER_DATA;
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
			packer.Pack_int32( nHP );
			packer.Pack_int32( nMP );
			packer.Pack_string( pName );
			packer.Pack_byte( cJob );
			packer.Pack_byte( cLevel );
			// ulMapID is the only 64-bit field and uses the unsigned 64-bit call, so Get_uint64
			// must be used to read it.
			packer.Pack_uint64( ulMapID );
        }
		
		/// <summary>
		/// unpackID must match the sender's packID, or the ID is read as uLoginID.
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
			nHP = Unpacker.Get_int32();
			nMP = Unpacker.Get_int32();
			pName = Unpacker.Get_string();
			cJob = Unpacker.Get_byte();
			cLevel = Unpacker.Get_byte();
			ulMapID = Unpacker.Get_uint64();
		}
	}
}
