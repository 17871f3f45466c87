/*
 * Groups avatar root checks as a SharpUnit TestCase; SetUp, TearDown, Init and each UnitTest
 * method hold no statements, so a run calls no avatar code and reaches no assertion.
 */
using SharpUnit;

namespace Solleren.Tests.Units
{
	public class AvatarRoot_Test : TestCase
	{
		public AvatarRoot_Test()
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
		/// Plain helper, neither an override nor a UnitTest, so nothing runs it unless a test calls
		/// it.
		/// </summary>
		public void Init()
		{
		}

		[UnitTest]
		public void AvatarRootInitializeCreate()
		{
		}
		[UnitTest]
		public void AvatarRootCreateRoot()
		{
		}
		[UnitTest]
		public void AvatarRootDelete()
		{
		}
		[UnitTest]
		public void AvatarRootCreateAvatar()
		{
		}
		[UnitTest]
		public void CannotAvatarRootCreateAvatar()
		{
		}
		[UnitTest]
		public void AvatarRootCreateAvatarWeponAtach()
		{
		}
		[UnitTest]
		public void CannotAvatarRootCreateAvatarWeponAtach()
		{
		}
	}
}
