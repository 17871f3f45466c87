using UnityEngine;
using Xunit;

namespace Tests
{
	[Collection("Engine")]
	public class EngineMathsTests
	{
		public EngineMathsTests() { PlayerLoop.Reset(); }

		static void Near(Vector3 expected, Vector3 actual)
		{
			Assert.True((expected - actual).magnitude < 1e-4f, "expected " + expected + " but got " + actual);
		}

		[Fact]
		public void EulerTurnsZThenXThenYAndRoundTrips()
		{
			Near(Vector3.right, Quaternion.Euler(0, 90, 0) * Vector3.forward);
			Near(Vector3.down, Quaternion.Euler(90, 0, 0) * Vector3.forward);
			Vector3 v = new Vector3(1, 2, 3);
			Quaternion q = Quaternion.Euler(30, 45, 60);
			Near(Quaternion.Euler(0, 45, 0) * (Quaternion.Euler(30, 0, 0) * (Quaternion.Euler(0, 0, 60) * v)), q * v);
			Near(new Vector3(30, 45, 60), q.eulerAngles);
			Near(new Vector3(330, 200, 0), Quaternion.Euler(-30, -160, 0).eulerAngles);
		}

		[Fact]
		public void FromToAndLookRotationTurnTheAxesAsked()
		{
			Near(Vector3.forward, Quaternion.FromToRotation(Vector3.up, Vector3.forward) * Vector3.up);
			Near(Vector3.left, Quaternion.FromToRotation(Vector3.right, Vector3.left) * Vector3.right);
			Quaternion look = Quaternion.LookRotation(new Vector3(3, 0, 0), Vector3.up);
			Near(Vector3.right, look * Vector3.forward);
			Near(Vector3.up, look * Vector3.up);
			Near(Vector3.forward, Vector3.Cross(Vector3.right, Vector3.up));
			Assert.Equal(90f, Vector2.Angle(Vector2.right, Vector2.up), 3);
		}

		[Fact]
		public void LerpAndSlerpClampToTheirEndsAndEqualityIsApproximateButEqualsExact()
		{
			Vector3 a = new Vector3(1, 0, 0), b = new Vector3(0, 0, 2);
			Assert.True(Vector3.Lerp(a, b, 2f).Equals(b));
			Assert.True(Vector3.Slerp(a, b, 1.5f).Equals(b));
			Assert.True(Vector3.Slerp(a, b, -1f).Equals(a));
			Vector3 mid = Vector3.Slerp(a, b, 0.5f);
			Assert.Equal(1.5f, mid.magnitude, 4);
			Assert.Equal(mid.x, mid.z, 4);
			Vector3 nudged = b + new Vector3(0, 1e-6f, 0);
			Assert.True(nudged == b);
			Assert.False(nudged.Equals(b));
		}

		[Fact]
		public void RaycastHitsOnlyCollidersOnTheMaskedLayerNearestFirst()
		{
			GameObject ground = new GameObject("ground");
			ground.layer = LayerMask.NameToLayer("MapField");
			ground.transform.position = new Vector3(0, -1, 0);
			BoxCollider box = ground.AddComponent<BoxCollider>();
			box.size = new Vector3(10, 2, 10);
			GameObject roof = new GameObject("roof");
			roof.AddComponent<BoxCollider>().center = new Vector3(0, 5, 0);

			RaycastHit hit;
			Assert.True(Physics.Raycast(new Vector3(2, 10, 0), Vector3.down, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("MapField")));
			Assert.Same(box, hit.collider);
			Near(new Vector3(2, 0, 0), hit.point);
			Assert.Equal(10f, hit.distance, 4);
			Assert.Equal(new[] { "roof", "ground" }, System.Array.ConvertAll(Physics.RaycastAll(new Vector3(0, 10, 0), Vector3.down, Mathf.Infinity), h => h.collider.name));
			Assert.False(Physics.Raycast(new Vector3(2, 10, 0), Vector3.down, out hit, 5f, 1 << LayerMask.NameToLayer("MapField")));
		}

		[Fact]
		public void MainCameraProjectsTheCentreOfViewToTheCentreOfTheScreen()
		{
			GameObject go = new GameObject("cam");
			go.tag = "MainCamera";
			go.AddComponent<Camera>();
			go.transform.position = new Vector3(0, 0, -10);
			Camera cam = Camera.main;
			Assert.NotNull(cam);
			Near(new Vector3(Screen.width / 2f, Screen.height / 2f, 10), cam.WorldToScreenPoint(Vector3.zero));
			Vector3 corner = cam.WorldToScreenPoint(new Vector3(1, 2, 0));
			Ray ray = cam.ScreenPointToRay(corner);
			Near(new Vector3(1, 2, 0), ray.GetPoint(Vector3.Distance(ray.origin, new Vector3(1, 2, 0))));
		}

		[Fact]
		public void AnimationPlaysAClipForItsLengthThenTheQueuedOne()
		{
			Animation anim = new GameObject("model").AddComponent<Animation>();
			AnimationClip source = new AnimationClip();
			anim.AddClip(source, "attack", 0, 15, false);
			anim.AddClip(source, "idle", 0, 30, false);
			anim["idle"].wrapMode = WrapMode.ClampForever;
			Assert.Equal(0.5f, anim["attack"].length, 4);

			anim.Play("attack");
			anim.CrossFadeQueued("idle", 0.3f);
			PlayerLoop.RunFrames(12);
			Assert.True(anim.IsPlaying("attack"));
			Assert.Equal(0.4f, anim["attack"].normalizedTime * anim["attack"].length, 2);
			Assert.False(anim.IsPlaying("idle"));
			PlayerLoop.RunFrames(6);
			Assert.False(anim.IsPlaying("attack"));
			Assert.True(anim.IsPlaying("idle"));
			Assert.Equal(0.1f, anim["idle"].normalizedTime, 2);
			anim["idle"].speed = 2f;
			PlayerLoop.RunFrames(30);
			Assert.True(anim.IsPlaying("idle"));
			Assert.True(anim["idle"].normalizedTime >= 1f);
		}
	}
}
