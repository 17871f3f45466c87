/*
 * Round-trips one value of every supported kind through BinaryPacker and back through a
 * BinaryUnpacker built on the packer's buffer, reading in exactly the order of writing. Each Get
 * call is expected to move past the value just read, so the reads must mirror the Pack sequence
 * type for type; inserting or reordering a call on one side shifts every later read. The integer
 * values cover zero, the extremes and a middle value for each width.
 */
using SharpUnit;
using Solleren.Network.Protocols;

namespace Solleren.Tests.Units.BinaryPack
{
	/// <summary>
	/// BinaryPack test に対してのテストクラスです.
	/// </summary>
	public class BinaryPack_Test : TestCase
	{
		public BinaryPack_Test()
		{
		}

		/// <summary>
		/// テストの前処理を定義した， Setup インスタンスメソッドをオーバーライドさせます.
		/// </summary>
		public override void SetUp()
		{
		}

		/// <summary>
		/// テストの事後処理を定義した， Teardown インスタンスメソッドをオーバーライドさせます.
		/// </summary>
		public override void TearDown()
		{
		}

		/// <summary>
		/// BinaryPacker と BinaryUnpacker の基本評価を行います.
		/// </summary>
		[UnitTest]
		public void CheckBase()
		{
			// データ作成
			//
			BinaryPacker packer = new BinaryPacker(); // 8bit -->
			packer.PackU8(1);
			packer.PackU8(255);
			packer.PackS8(-1);
			packer.PackS8(-128);
			packer.PackS8(127);
			packer.PackU16(0);
			packer.PackU16(65535);
			packer.PackU16(12345); // 16bit -->
			packer.PackS16(-32768);
			packer.PackS16(20000);
			packer.PackU32(0);
			packer.PackU32(4209876543U); // 32bit -->
			packer.PackU32(1234567890);
			packer.PackS32(-2147483648);
			packer.PackS32(2000000000);
			packer.PackU64(0);
			packer.PackU64(18446744073709551615U); // 64bit -->
			packer.PackU64(12587279483523825648U);
			packer.PackS64(-123456789012345678);
			packer.PackS64(543210);
			packer.PackFloat(0.123F);
			packer.PackDouble(0.654321);
			packer.PackString("abcdef");
			// The string holds NUL, tab and newline characters, including two NULs in a row, and
			// must come back whole, so packing cannot stop at the first NUL.
			packer.PackString("\0\t\n0123\0\0[/]");
			byte[] data1 = new byte[5] { 1, 10, 20, 30, 12 }; // other -->
			packer.PackData(data1);
			
			// データ取得
			//
			BinaryUnpacker unpacker = new BinaryUnpacker( packer.GetBuffer() ); // 8bit -->
			Assert.Equal( (int)unpacker.GetU8(), 0x01 );
			Assert.Equal( (int)unpacker.GetU8(), 0xff );
			Assert.Equal( (int)unpacker.GetS8(), -1 );
			Assert.Equal( (int)unpacker.GetS8(), -128 );
			Assert.Equal( (int)unpacker.GetS8(), 0x7f );
			Assert.Equal( (int)unpacker.GetU16(), 0x0000 );
			Assert.Equal( (int)unpacker.GetU16(), 0xffff );
			Assert.Equal( (int)unpacker.GetU16(), 12345 );	// 16bit -->
			Assert.Equal( (int)unpacker.GetS16(), -32768 );
			Assert.Equal( (int)unpacker.GetS16(), 20000 ); 
			Assert.Equal( (float)unpacker.GetU32(), 0 );
			Assert.Equal( (float)unpacker.GetU32(), 4209876543 ); // 32bit -->
			Assert.Equal( (float)unpacker.GetU32(), 1234567890 ); 
			Assert.Equal( unpacker.GetS32(), -2147483648 );
			Assert.Equal( unpacker.GetS32(), 2000000000 );
			Assert.Equal( (float)unpacker.GetU64(), 0 );
			Assert.Equal( (float)unpacker.GetU64(), 18446744073709551615 ); // 64bit -->
			Assert.Equal( (float)unpacker.GetU64(), 12587279483523825648 );  
			Assert.Equal( (float)unpacker.GetS64(), -123456789012345678 ); 
			Assert.Equal( (float)unpacker.GetS64(), 543210 );
			// Floating values are compared through ToString, so they must match at default
			// formatting precision rather than bit for bit.
			Assert.Equal( unpacker.GetFloat().ToString(), 0.123F.ToString());  
			Assert.Equal( unpacker.GetDouble().ToString(), 0.654321.ToString() );  
			Assert.Equal( unpacker.GetString(), "abcdef" ); // string -->
			Assert.Equal( unpacker.GetString(), "\0\t\n0123\0\0[/]" ); // other -->
			// GetData takes the byte count, here 5, because the raw block is read back by length.
			byte[] dst1 = unpacker.GetData( data1.Length ); 
			// data check
			Assert.Equal( dst1.Length, data1.Length );
			// Compares byte by byte against 1, 10, 20, 30 and 12.
			for (int i=0; i<data1.Length; ++i)
			{
				Assert.Equal( (int)dst1[i], (int)data1[i] );
			}
		}
	}
}
