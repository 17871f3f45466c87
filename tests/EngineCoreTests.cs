using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: test classes take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	[Collection("Engine")]
	public class EngineCoreTests
	{
		class Probe : MonoBehaviour
		{
			public static List<string> log = new List<string>();
			public int m_nValue;
			public Probe m_Partner;
			public bool m_bDestroyInUpdate;
			void Awake() { log.Add("Awake"); }
			void OnEnable() { log.Add("OnEnable"); }
			void Start() { log.Add("Start"); }
			void Update() { log.Add("Update"); if (m_bDestroyInUpdate) Destroy(gameObject); }
			void OnDisable() { log.Add("OnDisable"); }
			void OnDestroy() { log.Add("OnDestroy"); }
		}

		class Waiter : MonoBehaviour
		{
			public float m_fResumedAt = -1f;
			public IEnumerator Wait() { yield return new WaitForSeconds(0.5f); m_fResumedAt = Time.time; }
		}

		public EngineCoreTests() { PlayerLoop.Reset(); Probe.log.Clear(); }

		[Fact]
		public void LifecycleRunsInUnityOrderAndDestroyWaitsForFrameEnd()
		{
			GameObject go = new GameObject("probe");
			Probe probe = go.AddComponent<Probe>();
			Assert.Equal(new[] { "Awake", "OnEnable" }, Probe.log);
			PlayerLoop.RunFrames(2);
			probe.m_bDestroyInUpdate = true;
			PlayerLoop.RunFrame();
			Assert.Equal(new[] { "Awake", "OnEnable", "Start", "Update", "Update", "Update", "OnDisable", "OnDestroy" }, Probe.log);
			Assert.True(go == null);
			Assert.Null(GameObject.Find("probe"));
		}

		[Fact]
		public void CoroutineResumesAfterWaitForSecondsOfGameTime()
		{
			Waiter w = new GameObject("waiter").AddComponent<Waiter>();
			w.StartCoroutine(w.Wait());
			PlayerLoop.RunFrames(12);
			Assert.Equal(-1f, w.m_fResumedAt);
			Time.timeScale = 0.5f;
			PlayerLoop.RunFrames(5);
			Assert.Equal(-1f, w.m_fResumedAt);
			PlayerLoop.RunFrames(2);
			Assert.InRange(w.m_fResumedAt, 0.5f, 0.52f);
		}

		[Fact]
		public void GetComponentInChildrenSkipsInactiveChildrenUnlessAsked()
		{
			GameObject root = new GameObject("root");
			GameObject child = new GameObject("child");
			child.transform.parent = root.transform;
			child.AddComponent<Probe>();
			child.SetActive(false);
			Assert.Null(root.GetComponentInChildren<Probe>());
			Assert.Single(root.GetComponentsInChildren<Probe>(true));
			Assert.Same(child.transform, root.transform.Find("child"));
		}

		[Fact]
		public void InstantiateClonesChildrenComponentsAndInnerReferences()
		{
			GameObject root = new GameObject("root");
			GameObject child = new GameObject("child");
			child.transform.parent = root.transform;
			child.transform.localPosition = new Vector3(1f, 2f, 3f);
			Probe rootProbe = root.AddComponent<Probe>();
			Probe childProbe = child.AddComponent<Probe>();
			rootProbe.m_nValue = 7;
			rootProbe.m_Partner = childProbe;

			GameObject clone = (GameObject)Object.Instantiate(root, new Vector3(10f, 0f, 0f), Quaternion.identity);

			Probe cloneProbe = clone.GetComponent<Probe>();
			Assert.Equal(7, cloneProbe.m_nValue);
			Assert.Same(clone.transform.Find("child").GetComponent<Probe>(), cloneProbe.m_Partner);
			Assert.Equal(new Vector3(11f, 2f, 3f), cloneProbe.m_Partner.transform.position);
			Assert.Equal(4, Probe.log.FindAll(s => s == "Awake").Count);
		}
	}
}
