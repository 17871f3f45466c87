/*
 * Tests DataTsvParser, which each test creates anew through Init: loading a named TSV as a Unity
 * TextAsset, reading one line of it by index, and reading or counting the tab-separated fields of
 * a string. Passing cases expect a non-null result; the Cannot cases pass an unknown asset name or
 * an index of -1 and expect null rather than an exception.
 */
using SharpUnit;
using Solleren.DataTsvParsers;
using UnityEngine;

namespace Solleren.Tests.Units
{
	public class DataTsvParser_Test : TestCase
	{
		private DataTsvParser dataTsvParser;

		public DataTsvParser_Test()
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

		public void Init()
		{
			dataTsvParser = new DataTsvParser();
		}

		[UnitTest]
		public void DataTsvParserInitializeCreate()
		{
			Init();
			TextAsset textAsset = dataTsvParser.LoadDataTsv("NpcSetup_001");
			Assert.NotNull(textAsset);
			textAsset = null;
		}
		
		[UnitTest]
		public void CannotDataTsvParserInitializeCreate()
		{
			Init();
			TextAsset textAsset = dataTsvParser.LoadDataTsv("NpcSetup_002");
			Assert.Null(textAsset);
		}

		[UnitTest]
		public void DataTsvParserGetLineData()
		{
			
			Init();
			TextAsset textAsset = dataTsvParser.LoadDataTsv("NpcSetup_001");
			string resultText = dataTsvParser.GetTsvLine(textAsset, 0);
			Assert.NotNull(resultText);
			textAsset = null;
		}
		
		[UnitTest]
		public void CannotDataTsvParserGetLineData()
		{
			Init();
			TextAsset textAsset = dataTsvParser.LoadDataTsv("NpcSetup_001");
			string resultText = dataTsvParser.GetTsvLine(textAsset, -1);
			Assert.Null(resultText);
			textAsset = null;
		}

		[UnitTest]
		public void DataTsvParserGetCountData()
		{
			Init();
			// Four tabs split this string into five fields: gg, aa, ddd and two empty ones.
			string str = "gg\taa\tddd\t\t";
			string result = dataTsvParser.GetTsvCount(str, 3);
			Assert.NotNull(result);
		}
		
		[UnitTest]
		public void CannotDataTsvParserGetCountData()
		{
			Init();
			string str = "gg\taa\tddd\t\t";
			string result = dataTsvParser.GetTsvCount(str, -1);
			Assert.Null(result);
		}
		
		[UnitTest]
		public void DataTsvParserGetCountDataMax()
		{
			Init();
			string str = "gg\taa\tddd\t\t";
			int result = dataTsvParser.GetTsvCountMax(str);
			// Prefixing the empty string turns the int into text, so the assertion compares
			// against "5", one more than the four tabs.
			Assert.Equal( string.Empty+result, "5" );
		}
	}
}
