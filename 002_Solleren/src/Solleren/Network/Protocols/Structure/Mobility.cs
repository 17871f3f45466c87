/*
 * Describes movement between two Vector2D points over a time span. Two wire layouts exist.
 * PackMembers and UnpackMembers carry both uint32 times and both points, while Pack and Unpack
 * carry only the duration as a clamped uint16, then the points, and restore it with timeBegin set
 * to zero. The second constructor derives a new movement that starts at a given position and time.
 */
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.Structure
{
/// <summary>
/// プロトコル:　Mobility
/// 移動情報
/// </summary>
	public class Mobility : ProtocolBase
	{








/// <summary>
/// 開始時刻
/// </summary>
public uint timeBegin;
/// <summary>
/// 終了時刻
/// </summary>
public uint timeEnd;
/// <summary>
/// 開始座標
/// </summary>
public Solleren.Network.Protocols.Structure.Vector2D begin;
/// <summary>
/// 終了座標
/// </summary>
public Solleren.Network.Protocols.Structure.Vector2D end;
		/**
		 * コンストラクタ
		 */
		public Mobility()
		{
			ID = ProtocolID.Mobility;
		}
		public Mobility( Mobility mobility, uint time, Vector2D pos )
		{
			// Example with mobility.timeEnd 2000: time 1500 gives a move from pos at 1500 to
			// mobility.end at 2000. Time 2500 gives timeBegin and timeEnd both 2000, with begin
			// and end both pos.
			if(  time  > mobility.timeEnd)
			{
				timeBegin  = mobility.timeEnd;
				end = pos;
			}
			else
			{
				timeBegin  = time;
				end          = mobility.end;
			}
			timeEnd    = mobility.timeEnd;
			begin = pos;
		}

		/// <summary>
		/// プロトコルのデータ化＞BinaryData
		/// </summary>
		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();

			if(packID)
			{
				packer.PackU32( (uint)ID);
			}
			PackMembers(ref packer);
			Data = packer.GetBuffer();
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			packer.Pack_uint32( timeBegin );// 開始時刻
			packer.Pack_uint32( timeEnd );// 終了時刻
			packer.PackProtocolBase(begin, false);// 開始座標
			packer.PackProtocolBase(end, false);// 終了座標
		}
		public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker Unpacker = new BinaryUnpacker(UnpackData);

			if(unpackID)
			{
				ID = (ProtocolID)Unpacker.GetU32();
			}
			UnpackMembers(ref Unpacker);
			UnpackedIndex = Unpacker.Index;
		}
		

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{				
			base.UnpackMembers(ref Unpacker);
			timeBegin = Unpacker.Get_uint32();
			timeEnd = Unpacker.Get_uint32();
			begin = Unpacker.GetProtocolBase<Solleren.Network.Protocols.Structure.Vector2D>(false);
			end = Unpacker.GetProtocolBase<Solleren.Network.Protocols.Structure.Vector2D>(false);
		}		
		public override void Pack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();
			if(packID)
			{ 
				packer.PackU32( (uint)ID );
			}
	  		// Unsigned subtraction: a span from 1000 to 1500 gives 500, and a 70000 span is
	  		// clamped to 65535. A timeEnd below timeBegin wraps to a large value, which is clamped
	  		// too.
	  		uint sub = timeEnd - timeBegin;
		  	if(sub > 65535)
		  	{
		    		sub = 65535;
		  	}
		  	packer.Pack_uint16( (ushort)sub );
		  	packer.PackProtocolBase(begin, false );
		  	packer.PackProtocolBase(end, false );
		  	Data = packer.GetBuffer();
		}
		public override void Unpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker  = new BinaryUnpacker(UnpackData);
			if(unpackID)
			{
		    		ID = (ProtocolID)unpacker.GetU32();
		  	}

		  	timeBegin  = 0;
		  	timeEnd    = unpacker.Get_uint16();
		  	if(timeEnd == 65535)
		  	{
		    		// A received 65535 becomes the largest uint, so any clamped span reads back as
		    		// open-ended. A received 500 yields timeBegin 0 and timeEnd 500.
		    		timeEnd = 4294967295u;
		  	}
			begin = unpacker.GetProtocolBase<Solleren.Network.Protocols.Structure.Vector2D>(false);
			end = unpacker.GetProtocolBase<Solleren.Network.Protocols.Structure.Vector2D>(false);
		  	UnpackedIndex = unpacker.Index;
		}
		public override String ToString()
		{
		  string cat = "";
		  cat += "begin = (" + begin.x + ", " + begin.y + "), end = (" + end.x + ", " + end.y + ")";
		  return cat;
		}
	}
}
