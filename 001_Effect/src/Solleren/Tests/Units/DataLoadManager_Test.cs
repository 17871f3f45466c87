/*
 * Declares a SharpUnit TestCase with four UnitTest methods and empty SetUp and TearDown; none of
 * the bodies contains a statement, so no loading code is called and no assertion runs.
 */
using Solleren.ObjectEntities;
using Solleren.Debug.Commands;
using UnityEngine;
using SharpUnit;


namespace Solleren.Tests.Units
{
	public class DataLoadManager_Test : TestCase
	{
		public DataLoadManager_Test()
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
		[UnitTest]
		public void WaitingComplete()
		{

		}
		[UnitTest]
		public void IsMounted()
		{

		}
		[UnitTest]
		public void MountedAssetBundles()
		{

		}
		[UnitTest]
		public void Load()
		{

		}

	}
}
