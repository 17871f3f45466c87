/*
 * Carries a one-byte job value followed by a nested DB_JOB_DATA record written without its own ID.
 */
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	using Solleren.Network.Protocols;
	using Ionic.Zlib;
	using System;
	using System.Runtime.CompilerServices;

	public class PushUpdateJob : ProtocolBase
	{
		public byte job;
		public DB_JOB_DATA dbdata;

		public PushUpdateJob()
		{
			base.ID = ProtocolID.PushUpdateJob;
		}

		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();
			if (packID)
			{
				packer.PackU32((uint) this.ID);
			}
			this.PackMembers(ref packer);
			base.Data = packer.GetBuffer();
		}

		public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
			if (unpackID)
			{
				base.ID = (ProtocolID) unpacker.GetU32();
			}
			this.UnpackMembers(ref unpacker);
			// Reading stops right after the nested record, and that position is stored to show how
			// many bytes were consumed.
			base.UnpackedIndex = unpacker.Index;
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			packer.Pack_byte(this.job);
			// The record's layout comes from DB_JOB_DATA. UnpackMembers must read the job byte
			// first and the record second, or the record starts one byte off.
			packer.PackProtocolBase(this.dbdata, false);
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			this.job = Unpacker.Get_byte();
			this.dbdata = Unpacker.GetProtocolBase<DB_JOB_DATA>(false);
		}
	}
}
