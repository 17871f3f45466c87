/*
 * Tests TrailPath, which keeps two FurrowEntity samples, an older and a newer one, each with a
 * Position and a Time, read here through reflection from the private fields oldEntity and
 * nowEntity. Every test creates a TrailPath with Init and calls Initialize, then ResetTrailPath to
 * seed both samples, then SetTrailPath to add points. The assertions expect SetTrailPath to move
 * the newer sample into the older slot, and the sampling and position queries to work from the
 * step between the two samples. Values are compared through ToString, so they match only at
 * formatting precision.
 */
using Solleren.ObjectEntities;
using Solleren.Debug.Commands;
using UnityEngine;
using SharpUnit;


namespace Solleren.Tests.Units
{
	public class TrialPath_Test : TestCase
	{
		private TrailPath trailPath;

		public TrialPath_Test()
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
		/// プライベート変数のゲット作る
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		private FurrowEntity GetPrivateMember(string name)
		{
			// InvokeMember with GetField reads the named non-public instance field; a wrong name
			// throws MissingFieldException, and the cast needs the field to hold a FurrowEntity. A
			// test below assigns Time on the returned value, so FurrowEntity must be a reference
			// type, and such writes change the TrailPath's own sample.
			var value = (FurrowEntity)this.trailPath.GetType().InvokeMember(name,
			                                                                System.Reflection.BindingFlags.NonPublic |
			                                                                System.Reflection.BindingFlags.Instance |
			                                                                System.Reflection.BindingFlags.GetField,
			                                                                null, this.trailPath, null);
			return value;
		}
		public void Init()
		{
			trailPath = new TrailPath();
		}

		[UnitTest]
		public void TrailPathInitializeCreate()
		{
			Init();
			trailPath.Initialize();
			FurrowEntity bbb = GetPrivateMember("oldEntity");
			Assert.NotNull(bbb);
			bbb = GetPrivateMember("nowEntity");
			Assert.NotNull(bbb);
		}

		[UnitTest]
		public void TrailPathResetTrailPathSet()
		{
			Init();
			trailPath.Initialize();
			//現在地点
			trailPath.ResetTrailPath(new Vector3(0,0,0),0);
			Vector3 origin = new UnityEngine.Vector3();
			Vector3 current = new UnityEngine.Vector3();
			float time = 0;
			float value = 0;
			//経過時間の確認
			origin = new UnityEngine.Vector3(0,0,0);
			current = GetPrivateMember("oldEntity").Position;
			Assert.Equal(origin.ToString() , current.ToString());

			// After a reset at time 0 the older sample is expected to have Time -1 and the newer
			// Time 0, with both at the given position.
			time = -1;
			value = GetPrivateMember("oldEntity").Time;
			Assert.Equal(time.ToString() , value.ToString());
			//現在位置の確認
			origin = new UnityEngine.Vector3(0,0,0);
			current = GetPrivateMember("nowEntity").Position;
			Assert.Equal(origin.ToString() , current.ToString());

			time = 0;
			value = GetPrivateMember("nowEntity").Time;
			Assert.Equal(time.ToString() , value.ToString());
		}

		[UnitTest]
		public void CannotTrailPathSetTrailPathNowTimeSet()
		{
			Init();
			trailPath.Initialize();
			//現在地点
			trailPath.ResetTrailPath(new Vector3(0,0,0),0);

			//ここまでは良い
			trailPath.SetTrailPath(new Vector3(1,1,1),0);

			// A SetTrailPath call that repeats the reset time 0 is still expected to move the
			// newer sample to (1,1,1) and leave the older one at the origin; times are not checked
			// here.
			Vector3 origin = new UnityEngine.Vector3();
			Vector3 current = new UnityEngine.Vector3();


			//経過時間の確認
			origin = new UnityEngine.Vector3(0,0,0);
			current = GetPrivateMember("oldEntity").Position;
			Assert.Equal(origin.ToString() , current.ToString());

			//現在位置の確認
			origin = new UnityEngine.Vector3(1,1,1);
			current = GetPrivateMember("nowEntity").Position;
			Assert.Equal(origin.ToString() , current.ToString());

		}

		[UnitTest]
		public void TrailPathSetTrailPathNowTimeSet()
		{
			Init();
			trailPath.Initialize();
			//現在地点
			trailPath.ResetTrailPath(new Vector3(0,0,0),0);

			//ここまでは良い
			trailPath.SetTrailPath(new Vector3(1,1,1),1);

			Vector3 origin = new UnityEngine.Vector3();
			Vector3 current = new UnityEngine.Vector3();

			float time = 0;
			float value = 0;
			//経過時間の確認
			origin = new UnityEngine.Vector3(0,0,0);
			current = GetPrivateMember("oldEntity").Position;
			Assert.Equal(origin.ToString() , current.ToString());

			// After the step to time 1, the older sample is expected to hold the former newer
			// sample: the origin at time 0.
			time = 0;
			value = GetPrivateMember("oldEntity").Time;
			Assert.Equal(time.ToString() , value.ToString());
			//現在位置の確認

			origin = new UnityEngine.Vector3(1,1,1);
			current = GetPrivateMember("nowEntity").Position;
			Assert.Equal(origin.ToString() , current.ToString());

			time = 1;
			value = GetPrivateMember("nowEntity").Time;
			Assert.Equal(time.ToString() , value.ToString());
		}

		[UnitTest]
		public void TrailPathGetSamplingTimeReturnTime()
		{
			Init();
			trailPath.Initialize();

			trailPath.ResetTrailPath(new Vector3(0,0,0),0);
			trailPath.SetTrailPath(new Vector3(1,1,1),1);
			// With samples at times 0 and 1, the sampling time is expected to be 1.
			float time = 1;
			float value = trailPath.GetSamplingTime();
			Assert.Equal(time.ToString() , value.ToString());
		}
		[UnitTest]
		public void CannotTrailPathGetSamplingVectorReturnVector()
		{
			Init();
			trailPath.Initialize();

			trailPath.ResetTrailPath(new Vector3(0,0,0),0);
			trailPath.SetTrailPath(new Vector3(1,1,1),1);
			// Forcing both times to 0 leaves no elapsed time, and the sampling vector is then
			// expected to be the zero vector.
			GetPrivateMember("nowEntity").Time = 0;
			GetPrivateMember("oldEntity").Time = 0;
			Vector3 origin = new UnityEngine.Vector3(0,0,0);
			Vector3 current = trailPath.GetSamplingVector();
			Assert.Equal(origin.ToString() , current.ToString());
		}
		[UnitTest]
		public void TrailPathGetSamplingVectorReturnVector()
		{
			Init();
			trailPath.Initialize();

			trailPath.ResetTrailPath(new Vector3(0,0,0),0);
			trailPath.SetTrailPath(new Vector3(1,1,1),1);
			// A step of (1,1,1) over one time unit is expected to give (1,1,1).
			Vector3 origin = new UnityEngine.Vector3(1,1,1);
			Vector3 current = trailPath.GetSamplingVector();
			Assert.Equal(origin.ToString() , current.ToString());
		}
		[UnitTest]
		public void CannotTrailPathGetCurrentDirReturnDir()
		{
			Init();
			trailPath.Initialize();

			trailPath.ResetTrailPath(new Vector3(0,0,0),0);
			// The x and z offsets are only 0.001, and the direction is expected to stay 0;
			// GetSamplingVector runs before GetCurrentDir in both direction tests, keeping that
			// call order.
			trailPath.SetTrailPath(new Vector3(0.001f,1,0.001f),1);
			trailPath.GetSamplingVector();
			float origin = 0;
			float current = trailPath.GetCurrentDir();
			Assert.Equal(origin.ToString() , current.ToString());
		}
		[UnitTest]
		public void TrailPathGetCurrentDirReturnDir()
		{
			Init();
			trailPath.Initialize();

			trailPath.ResetTrailPath(new Vector3(0,0,0),0);
			// A step along +x with z at 0 is expected to give a direction of 90.
			trailPath.SetTrailPath(new Vector3(100,1,0),1);
			trailPath.GetSamplingVector();
			float origin = 90;
			float current = trailPath.GetCurrentDir();
			Assert.Equal(origin.ToString() , current.ToString());
		}
		[UnitTest]
		public void CannotTrailPathGetCurrentPositionReturnVector()
		{
			Init();
			trailPath.Initialize();

			trailPath.ResetTrailPath(new Vector3(0,0,0),0);
			trailPath.SetTrailPath(new Vector3(1,1,1),1);
			trailPath.SetTrailPath(new Vector3(2,2,2),2);

			Vector3 origin = new UnityEngine.Vector3(2,2,2);
			// NaN as the argument is expected to return the latest point, (2,2,2), unchanged.
			Vector3 current = trailPath.GetCurrentPosition(float.NaN);
			Assert.Equal(origin.ToString() , current.ToString());
		}
		[UnitTest]
		public void TrailPathGetCurrentPositionReturnVector()
		{
			Init();
			trailPath.Initialize();

			trailPath.ResetTrailPath(new Vector3(0,0,0),0);
			trailPath.SetTrailPath(new Vector3(1,1,1),1);
			trailPath.SetTrailPath(new Vector3(2,2,2),2);

			// Each argument 0.5·a is expected to move the latest point (2,2,2) by that many time
			// units at the step of (1,1,1) per unit; for a = 3 the argument 1.5 gives (3.5, 3.5,
			// 3.5).
			for(int a=1;a<10;a++ )
			{
			Vector3 origin = new UnityEngine.Vector3(2+0.5f*a,2+0.5f*a,2+0.5f*a);
			Vector3 current = trailPath.GetCurrentPosition(0.5f*a);
			Assert.Equal(origin.ToString() , current.ToString());
			}
		}

	}
}
