/*
 * Carries a status byte and an int parameter, written and read in that order after the optional
 * protocol ID. The nested ITEMSTATUS enum lists the status codes; cStatus holds one of them as a
 * byte.
 */
using System;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;
namespace Solleren.Network.Protocols.GameClient.GameServer
{
public class UpdateItemStatus:ProtocolBase
{
	////////////////////////////////////////////////////////enums
	public enum ITEMSTATUS : int
	{
		DEFAULT               = 0	,
		/// <summary>
		/// The members after DEFAULT take implicit values 1 through 5, so ITEM_PACKAGE_LOCK is 5;
		/// inserting a member in the middle renumbers every member after it.
		/// </summary>
		UPDATE_VALIDSLOT          , 
		UPDATE_REFORCEMENT_SUCCESS, 
		UPDATE_REFORCEMENT_FAILED , 
		ITEM_PACKAGE_RESTRICT     , 
		ITEM_PACKAGE_LOCK         , 
	};

	////////////////////////////////////////////////////////members
	public byte cStatus;
	public int  nParam;

	////////////////////////////////////////////////////////method
	public UpdateItemStatus()
	{
		ID = ProtocolID.UpdateItemStatus;
	}

	public override void DefaultPack(bool packID)
	{
		var packer = new BinaryPacker();
		if(packID)
			packer.PackU32((uint)ID);

		PackMembers(ref packer);
		Data = packer.GetBuffer();
	}

	public override void PackMembers(ref BinaryPacker packer)
	{
		base.PackMembers(ref packer);

		// ITEMSTATUS is int-based but cStatus is a byte, so a status needs a cast in each
		// direction; values 0 to 5 fit without loss.
		packer.Pack_byte(cStatus);
		packer.Pack_int32(nParam);
	}

	public override void DefaultUnpack(byte[] UnpackData , bool unpackID)
	{
		var Unpacker = new BinaryUnpacker(UnpackData);
		if(unpackID)
			ID = (ProtocolID)Unpacker.GetU32( );

		UnpackMembers(ref Unpacker);
		UnpackedIndex = Unpacker.Index;
	}

	public override void UnpackMembers(ref BinaryUnpacker Unpacker)
	{
		base.UnpackMembers(ref Unpacker);

		cStatus = Unpacker.Get_byte();
		nParam = Unpacker.Get_int32();
	}
}
}
