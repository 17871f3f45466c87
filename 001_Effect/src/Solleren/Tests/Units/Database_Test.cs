/*
 * Checks a Database created fresh by Init in every test: SetObject stores a value under a string
 * id and reports success as a bool, and FindById returns what was stored, or null for an id never
 * set.
 */
using Solleren.Data;
using Solleren.Debug.Commands;
using UnityEngine;
using SharpUnit;


namespace Solleren.Tests.Units
{
	public class Database_Test : TestCase
	{
		private Database database;

		public Database_Test()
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
			database = new Database();
		}

		[UnitTest]
		public void DatabaseInitializeCreate()
		{
			Init();
			Assert.NotNull(database);
		}

		[UnitTest]
		public void DatabaseSetdata()
		{
			Init();
			string d = "testdata";
			Assert.True(database.SetObject("1", d) );
		}
		
		[UnitTest]
		public void CannotDatabaseSetdata()
		{
			Init();
			// An empty id with a null value is expected to be rejected with false.
			Assert.False(database.SetObject(string.Empty , null) );
		}

		[UnitTest]
		public void DatabaseSetdataFindById()
		{
			Init();
			string d = "testdata";
			database.SetObject("1",d);
			// Repeats the same lookup 500 times to check that reading neither alters nor removes
			// the stored entry.
			for(int i=0;i<500;i++ )
			{
				string f = (string)database.FindById("1");
				Assert.Equal(d, f);
			}
		}
		[UnitTest]
		public void CannotDatabaseSetdataFindById()
		{
			Init();
			string d = "testdata";
			database.SetObject("1",d);
			string f = (string)database.FindById("20");
			Assert.Null(f);
		}
	}
}
