/*
 * Checks ItemInfoLoader.LoadData, which takes a Database and a data name and reports success as a
 * bool. A null database and the unknown name "a" must each yield false; the name "itemInfo" with a
 * fresh Database must yield true.
 */
using Solleren.Data;
using Solleren.Debug.Commands;
using UnityEngine;
using SharpUnit;


namespace Solleren.Tests.Units
{
	public class ItemInfo_Test : TestCase
	{
		private ItemInfoLoader itemInfoLoader;

		public ItemInfo_Test()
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
			itemInfoLoader = new ItemInfoLoader();
		}

		[UnitTest]
		public void IitemInfoLoaderInitializeCreate()
		{
			Init();
			Assert.NotNull(itemInfoLoader);
		}
		
		[UnitTest]
		public void CannotIitemInfoLoaderDataLoad()
		{
			Init();
			var ad = new Database();
			// A null database is expected to give false, not an exception.
			var f = itemInfoLoader.LoadData(null,"a");
			Assert.False(f);
			var frf = itemInfoLoader.LoadData(ad,"a");
			Assert.False(frf);
		}

		[UnitTest]
		public void IitemInfoLoaderDataLoad()
		{
			Init();
			var ad = new Database();
			bool f = itemInfoLoader.LoadData(ad,"itemInfo");
			Assert.True(f);
		}
	}
}
