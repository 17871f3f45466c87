/*
 * Sends a partial update of a character's stats: a 32-bit mask, adjust_flag, says which of 30
 * fields follow, and only those are packed, in ascending bit order. DefaultPack writes the
 * optional ID, then the mask, then PackMembers; DefaultUnpack reads in the same order, so
 * UnpackMembers already knows the mask when it decides what to read. A field whose bit is clear is
 * neither written nor touched on unpack, so an instance that is reused keeps its earlier value for
 * that field. The same bits exist both as uint constants and as the ADJUST_FLAG enum.
 */
using System;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;
namespace Solleren.Network.Protocols.GameClient.GameServer
{
public class PushSelfEx:ProtocolBase
{
	////////////////////////////////////////////////////////consts
	public const uint STR = 0x00000001;
	public const uint VIT = 0x00000002;
	public const uint INT = 0x00000004;
	public const uint FAI = 0x00000008;
	public const uint DEX = 0x00000010;
	public const uint AGI = 0x00000020;
	public const uint MAX_HP = 0x00000040;
	public const uint MAX_MP = 0x00000080;
	public const uint ATTACK = 0x00000100;
	public const uint DEFEND = 0x00000200;
	public const uint MAGIC_ATTACK = 0x00000400;
	public const uint MAGIC_DEFEND = 0x00000800;
	public const uint HIT = 0x00001000;
	public const uint DODGE = 0x00002000;
	public const uint CRITICAL = 0x00004000;
	public const uint ELEMENT_RESIST_1 = 0x00008000;
	public const uint ELEMENT_RESIST_2 = 0x00010000;
	public const uint ELEMENT_RESIST_3 = 0x00020000;
	public const uint ELEMENT_RESIST_4 = 0x00040000;
	public const uint ELEMENT_RESIST_5 = 0x00080000;
	public const uint ELEMENT_RESIST_6 = 0x00100000;
	public const uint MAX_WEIGHT = 0x00200000;
	/// <summary>
	/// UNUSE is an ordinary bit in the mask: when it is set, the bool Unuse is packed and read like
	/// any other field, between max_weight and element_damage_1.
	/// </summary>
	public const uint UNUSE = 0x00400000;
	public const uint ELEMENT_DAMAGE_1 = 0x00800000;
	public const uint ELEMENT_DAMAGE_2 = 0x01000000;
	public const uint ELEMENT_DAMAGE_3 = 0x02000000;
	public const uint ELEMENT_DAMAGE_4 = 0x04000000;
	public const uint ELEMENT_DAMAGE_5 = 0x08000000;
	public const uint ELEMENT_DAMAGE_6 = 0x10000000;
	/// <summary>
	/// EXPENSIVESELL is the highest bit with a field; 0x40000000 and 0x80000000 match no test in
	/// PackMembers or UnpackMembers, so setting them changes nothing that is written or read.
	/// </summary>
	public const uint EXPENSIVESELL = 0x20000000;

	/// <summary>
	/// The adjust_flag bits under the names the field code reads them by.
	/// </summary>
	public enum ADJUST_FLAG : uint
	{
		/// <summary>
		/// Each member equals the constant it is built from, so a value cast from this enum can be
		/// ANDed directly with adjust_flag.
		/// </summary>
		TOTAL_STR = PushSelfEx.STR,
		TOTAL_VIT = PushSelfEx.VIT,
		TOTAL_INT = PushSelfEx.INT,
		TOTAL_FAI = PushSelfEx.FAI,
		TOTAL_DEX = PushSelfEx.DEX,
		TOTAL_AGI = PushSelfEx.AGI,
		MAX_HP = PushSelfEx.MAX_HP,
		MAX_MP = PushSelfEx.MAX_MP,
		ATTACK = PushSelfEx.ATTACK,
		DEFEND = PushSelfEx.DEFEND,
		MAGIC_ATTACK = PushSelfEx.MAGIC_ATTACK,
		MAGIC_DEFEND = PushSelfEx.MAGIC_DEFEND,
		HIT = PushSelfEx.HIT,
		DODGE = PushSelfEx.DODGE,
		CRITICAL = PushSelfEx.CRITICAL,
		RESIST_1 = PushSelfEx.ELEMENT_RESIST_1,
		RESIST_2 = PushSelfEx.ELEMENT_RESIST_2,
		RESIST_3 = PushSelfEx.ELEMENT_RESIST_3,
		RESIST_4 = PushSelfEx.ELEMENT_RESIST_4,
		RESIST_5 = PushSelfEx.ELEMENT_RESIST_5,
		RESIST_6 = PushSelfEx.ELEMENT_RESIST_6,
		MAX_WEIGHT = PushSelfEx.MAX_WEIGHT,
		/// <summary>
		/// CANT_BE_ATTACKED is the same bit as UNUSE, so code testing it is testing whether the
		/// Unuse bool was sent.
		/// </summary>
		CANT_BE_ATTACKED = PushSelfEx.UNUSE,
		DAMAGE_1 = PushSelfEx.ELEMENT_DAMAGE_1,
		DAMAGE_2 = PushSelfEx.ELEMENT_DAMAGE_2,
		DAMAGE_3 = PushSelfEx.ELEMENT_DAMAGE_3,
		DAMAGE_4 = PushSelfEx.ELEMENT_DAMAGE_4,
		DAMAGE_5 = PushSelfEx.ELEMENT_DAMAGE_5,
		DAMAGE_6 = PushSelfEx.ELEMENT_DAMAGE_6,
		EXPENSIVESELLRATE = PushSelfEx.EXPENSIVESELL,
	}

	////////////////////////////////////////////////////////members
	public uint adjust_flag;
	/// <summary>
	/// Each field carries the name of its flag constant in an Adjustable attribute, and the fields
	/// are listed in the same bit order that PackMembers follows.
	/// </summary>
	[ProtocolGenerator.Attributes.Adjustable("STR")]
	public byte total_str;
	[ProtocolGenerator.Attributes.Adjustable("VIT")]
	public byte total_vit;
	[ProtocolGenerator.Attributes.Adjustable("INT")]
	public byte total_int;
	[ProtocolGenerator.Attributes.Adjustable("FAI")]
	public byte total_fai;
	[ProtocolGenerator.Attributes.Adjustable("DEX")]
	public byte total_dex;
	[ProtocolGenerator.Attributes.Adjustable("AGI")]
	public byte total_agi;
	[ProtocolGenerator.Attributes.Adjustable("MAX_HP")]
	public int  max_hp;
	[ProtocolGenerator.Attributes.Adjustable("MAX_MP")]
	public int  max_mp;
	[ProtocolGenerator.Attributes.Adjustable("ATTACK")]
	public short  attack;
	[ProtocolGenerator.Attributes.Adjustable("DEFEND")]
	public short  defend;
	[ProtocolGenerator.Attributes.Adjustable("MAGIC_ATTACK")]
	public short  magic_attack;
	[ProtocolGenerator.Attributes.Adjustable("MAGIC_DEFEND")]
	public short  magic_defend;
	[ProtocolGenerator.Attributes.Adjustable("HIT")]
	public short  hit;
	[ProtocolGenerator.Attributes.Adjustable("DODGE")]
	public short  dodge;
	[ProtocolGenerator.Attributes.Adjustable("CRITICAL")]
	public short  critical;
	[ProtocolGenerator.Attributes.Adjustable("ELEMENT_RESIST_1")]
	public short  element_resist_1;
	[ProtocolGenerator.Attributes.Adjustable("ELEMENT_RESIST_2")]
	public short  element_resist_2;
	[ProtocolGenerator.Attributes.Adjustable("ELEMENT_RESIST_3")]
	public short  element_resist_3;
	[ProtocolGenerator.Attributes.Adjustable("ELEMENT_RESIST_4")]
	public short  element_resist_4;
	[ProtocolGenerator.Attributes.Adjustable("ELEMENT_RESIST_5")]
	public short  element_resist_5;
	[ProtocolGenerator.Attributes.Adjustable("ELEMENT_RESIST_6")]
	public short  element_resist_6;
	[ProtocolGenerator.Attributes.Adjustable("MAX_WEIGHT")]
	public int  max_weight;
	[ProtocolGenerator.Attributes.Adjustable("UNUSE")]
	public bool Unuse;
	[ProtocolGenerator.Attributes.Adjustable("ELEMENT_DAMAGE_1")]
	public short  element_damage_1;
	[ProtocolGenerator.Attributes.Adjustable("ELEMENT_DAMAGE_2")]
	public short  element_damage_2;
	[ProtocolGenerator.Attributes.Adjustable("ELEMENT_DAMAGE_3")]
	public short  element_damage_3;
	[ProtocolGenerator.Attributes.Adjustable("ELEMENT_DAMAGE_4")]
	public short  element_damage_4;
	[ProtocolGenerator.Attributes.Adjustable("ELEMENT_DAMAGE_5")]
	public short  element_damage_5;
	[ProtocolGenerator.Attributes.Adjustable("ELEMENT_DAMAGE_6")]
	public short  element_damage_6;
	[ProtocolGenerator.Attributes.Adjustable("EXPENSIVESELL")]
	public short  expensivesellrate;

	////////////////////////////////////////////////////////method
	public PushSelfEx()
	{
		ID = ProtocolID.PushSelfEx;
	}

	public override void DefaultPack(bool packID)
	{
		var packer = new BinaryPacker();
		if(packID)
			packer.PackU32((uint)ID);
		// The mask goes after the ID and before any field because UnpackMembers needs it to know
		// which fields are present; PackMembers does not write it, so the mask reaches the buffer
		// only through DefaultPack.
		packer.Pack_uint(adjust_flag);

		PackMembers(ref packer);
		Data = packer.GetBuffer();
	}

	public override void PackMembers(ref BinaryPacker packer)
	{
		base.PackMembers(ref packer);

		// Each constant is a single bit, so the equality test is true exactly when that bit is
		// set. Example: adjust_flag = 0x00000041 sets STR (0x1) and MAX_HP (0x40), so only
		// total_str and then max_hp are written; every other test fails and adds nothing.
		if((adjust_flag & STR) == STR)
			packer.Pack_byte(total_str);
		if((adjust_flag & VIT) == VIT)
			packer.Pack_byte(total_vit);
		if((adjust_flag & INT) == INT)
			packer.Pack_byte(total_int);
		if((adjust_flag & FAI) == FAI)
			packer.Pack_byte(total_fai);
		if((adjust_flag & DEX) == DEX)
			packer.Pack_byte(total_dex);
		if((adjust_flag & AGI) == AGI)
			packer.Pack_byte(total_agi);
		if((adjust_flag & MAX_HP) == MAX_HP)
			packer.Pack_int32(max_hp);
		if((adjust_flag & MAX_MP) == MAX_MP)
			packer.Pack_int32(max_mp);
		if((adjust_flag & ATTACK) == ATTACK)
			packer.Pack_int16(attack);
		if((adjust_flag & DEFEND) == DEFEND)
			packer.Pack_int16(defend);
		if((adjust_flag & MAGIC_ATTACK) == MAGIC_ATTACK)
			packer.Pack_int16(magic_attack);
		if((adjust_flag & MAGIC_DEFEND) == MAGIC_DEFEND)
			packer.Pack_int16(magic_defend);
		if((adjust_flag & HIT) == HIT)
			packer.Pack_int16(hit);
		if((adjust_flag & DODGE) == DODGE)
			packer.Pack_int16(dodge);
		if((adjust_flag & CRITICAL) == CRITICAL)
			packer.Pack_int16(critical);
		if((adjust_flag & ELEMENT_RESIST_1) == ELEMENT_RESIST_1)
			packer.Pack_int16(element_resist_1);
		if((adjust_flag & ELEMENT_RESIST_2) == ELEMENT_RESIST_2)
			packer.Pack_int16(element_resist_2);
		if((adjust_flag & ELEMENT_RESIST_3) == ELEMENT_RESIST_3)
			packer.Pack_int16(element_resist_3);
		if((adjust_flag & ELEMENT_RESIST_4) == ELEMENT_RESIST_4)
			packer.Pack_int16(element_resist_4);
		if((adjust_flag & ELEMENT_RESIST_5) == ELEMENT_RESIST_5)
			packer.Pack_int16(element_resist_5);
		if((adjust_flag & ELEMENT_RESIST_6) == ELEMENT_RESIST_6)
			packer.Pack_int16(element_resist_6);
		if((adjust_flag & MAX_WEIGHT) == MAX_WEIGHT)
			packer.Pack_int32(max_weight);
		// The bool Unuse is written with Pack_boolean only when bit 0x00400000 is set.
		if((adjust_flag & UNUSE) == UNUSE)
			packer.Pack_boolean(Unuse);
		if((adjust_flag & ELEMENT_DAMAGE_1) == ELEMENT_DAMAGE_1)
			packer.Pack_int16(element_damage_1);
		if((adjust_flag & ELEMENT_DAMAGE_2) == ELEMENT_DAMAGE_2)
			packer.Pack_int16(element_damage_2);
		if((adjust_flag & ELEMENT_DAMAGE_3) == ELEMENT_DAMAGE_3)
			packer.Pack_int16(element_damage_3);
		if((adjust_flag & ELEMENT_DAMAGE_4) == ELEMENT_DAMAGE_4)
			packer.Pack_int16(element_damage_4);
		if((adjust_flag & ELEMENT_DAMAGE_5) == ELEMENT_DAMAGE_5)
			packer.Pack_int16(element_damage_5);
		if((adjust_flag & ELEMENT_DAMAGE_6) == ELEMENT_DAMAGE_6)
			packer.Pack_int16(element_damage_6);
		// With an all-zero mask no field is written, and the buffer holds only the optional ID and
		// the mask itself.
		if((adjust_flag & EXPENSIVESELL) == EXPENSIVESELL)
			packer.Pack_int16(expensivesellrate);
	}

	public override void DefaultUnpack(byte[] UnpackData , bool unpackID)
	{
		var Unpacker = new BinaryUnpacker(UnpackData);
		if(unpackID)
			ID = (ProtocolID)Unpacker.GetU32( );
		// The mask is read before UnpackMembers, mirroring DefaultPack, so each test below sees
		// the sender's mask.
		adjust_flag = Unpacker.Get_uint();

		UnpackMembers(ref Unpacker);
		UnpackedIndex = Unpacker.Index;
	}

	public override void UnpackMembers(ref BinaryUnpacker Unpacker)
	{
		base.UnpackMembers(ref Unpacker);

		// A field is read only when its bit is set, in the same sequence as PackMembers; if a bit
		// test or a field type differs between the two methods, every later field is read from the
		// wrong position. With 0x41 this reads total_str then max_hp and leaves all other fields
		// as they were.
		if((adjust_flag & STR) == STR)
			total_str = Unpacker.Get_byte();
		if((adjust_flag & VIT) == VIT)
			total_vit = Unpacker.Get_byte();
		if((adjust_flag & INT) == INT)
			total_int = Unpacker.Get_byte();
		if((adjust_flag & FAI) == FAI)
			total_fai = Unpacker.Get_byte();
		if((adjust_flag & DEX) == DEX)
			total_dex = Unpacker.Get_byte();
		if((adjust_flag & AGI) == AGI)
			total_agi = Unpacker.Get_byte();
		if((adjust_flag & MAX_HP) == MAX_HP)
			max_hp = Unpacker.Get_int32();
		if((adjust_flag & MAX_MP) == MAX_MP)
			max_mp = Unpacker.Get_int32();
		if((adjust_flag & ATTACK) == ATTACK)
			attack = Unpacker.Get_int16();
		if((adjust_flag & DEFEND) == DEFEND)
			defend = Unpacker.Get_int16();
		if((adjust_flag & MAGIC_ATTACK) == MAGIC_ATTACK)
			magic_attack = Unpacker.Get_int16();
		if((adjust_flag & MAGIC_DEFEND) == MAGIC_DEFEND)
			magic_defend = Unpacker.Get_int16();
		if((adjust_flag & HIT) == HIT)
			hit = Unpacker.Get_int16();
		if((adjust_flag & DODGE) == DODGE)
			dodge = Unpacker.Get_int16();
		if((adjust_flag & CRITICAL) == CRITICAL)
			critical = Unpacker.Get_int16();
		if((adjust_flag & ELEMENT_RESIST_1) == ELEMENT_RESIST_1)
			element_resist_1 = Unpacker.Get_int16();
		if((adjust_flag & ELEMENT_RESIST_2) == ELEMENT_RESIST_2)
			element_resist_2 = Unpacker.Get_int16();
		if((adjust_flag & ELEMENT_RESIST_3) == ELEMENT_RESIST_3)
			element_resist_3 = Unpacker.Get_int16();
		if((adjust_flag & ELEMENT_RESIST_4) == ELEMENT_RESIST_4)
			element_resist_4 = Unpacker.Get_int16();
		if((adjust_flag & ELEMENT_RESIST_5) == ELEMENT_RESIST_5)
			element_resist_5 = Unpacker.Get_int16();
		if((adjust_flag & ELEMENT_RESIST_6) == ELEMENT_RESIST_6)
			element_resist_6 = Unpacker.Get_int16();
		if((adjust_flag & MAX_WEIGHT) == MAX_WEIGHT)
			max_weight = Unpacker.Get_int32();
		// Unuse is read with Get_boolean, the counterpart of Pack_boolean, for bit 0x00400000.
		if((adjust_flag & UNUSE) == UNUSE)
			Unuse = Unpacker.Get_boolean();
		if((adjust_flag & ELEMENT_DAMAGE_1) == ELEMENT_DAMAGE_1)
			element_damage_1 = Unpacker.Get_int16();
		if((adjust_flag & ELEMENT_DAMAGE_2) == ELEMENT_DAMAGE_2)
			element_damage_2 = Unpacker.Get_int16();
		if((adjust_flag & ELEMENT_DAMAGE_3) == ELEMENT_DAMAGE_3)
			element_damage_3 = Unpacker.Get_int16();
		if((adjust_flag & ELEMENT_DAMAGE_4) == ELEMENT_DAMAGE_4)
			element_damage_4 = Unpacker.Get_int16();
		if((adjust_flag & ELEMENT_DAMAGE_5) == ELEMENT_DAMAGE_5)
			element_damage_5 = Unpacker.Get_int16();
		if((adjust_flag & ELEMENT_DAMAGE_6) == ELEMENT_DAMAGE_6)
			element_damage_6 = Unpacker.Get_int16();
		// Bits above 0x20000000 have no test here, so they never change how much is read.
		if((adjust_flag & EXPENSIVESELL) == EXPENSIVESELL)
			expensivesellrate = Unpacker.Get_int16();
	}
}
}
