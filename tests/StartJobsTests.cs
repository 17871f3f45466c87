using System;
using System.Linq;
using System.IO;
using System.IO.Compression;
using GameServerStandIn;
using Oblefen.GameData;
using Solleren.Tasks.Base;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The start's own jobs: the terms of service, the patch, the title's point store, the debug camera.</summary>
	[Collection("Engine")]
	public class StartJobsTests
	{
		public StartJobsTests() { PlayerLoop.Reset(); }

		/// <summary>
		/// A first start shows the news page, then the terms of service: refused, they come back
		/// (after the news page) and nothing is patched; accepted, the patch goes on, and the patch
		/// screen's exit button quits the game.
		/// </summary>
		[Fact]
		public void TermsOfServiceRefusedComeBackAndAcceptedLetThePatchGoOn()
		{
			try
			{
				FieldLogin.StartServers();
				Program.CreateFirstScene();
				FieldLogin.RunUntil(() => FieldLogin.Device.TermsOfServiceShown);
				FieldLogin.Device.AnswerTermsOfService(false);
				Assert.False(FieldLogin.Device.TermsOfServiceShown);
				FieldLogin.RunUntil(() => FieldLogin.Device.TermsOfServiceShown);
				Assert.False(GData.dataLoadManager.IsPatchStarted());

				// accepted while the patch host is down: the patch's error window, retried once it is up
				FieldLogin.Patch.Dispose();
				FieldLogin.Device.AnswerTermsOfService(true);
				ActiveWarningWnd error = null;
				FieldLogin.RunUntil(() => (error = System.Array.ConvertAll(UnityEngine.Object.FindObjectsOfType(typeof(ActiveWarningWnd)), w => (ActiveWarningWnd)w).FirstOrDefault(w => w.gameObject.activeInHierarchy)) != null);
				Assert.DoesNotContain(string.Empty, new[] { error.m_Context.Text, error.m_ButtonOK.Text, error.m_ButtonCancel.Text });
				FieldLogin.Patch = new PatchServer();
				FieldLogin.Patch.Start(PatchServer.PATCH_PORT);
				FieldLogin.Touch(error.m_ButtonOK);
				Transform exit = null;
				FieldLogin.RunUntil(() => (exit = System.Array.ConvertAll(UnityEngine.Object.FindObjectsOfType(typeof(PatcherMainObject)), p => ((PatcherMainObject)p).transform.Find("BtnExit")).FirstOrDefault()) != null);
				Assert.True(GData.dataLoadManager.IsPatchStarted());
				// the patch screen's exit button quits the game: no frame runs after it
				FieldLogin.Touch(exit.GetComponent<UIButton>());
				Assert.Equal(0, PlayerLoop.Run(1));
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>
		/// Two bundles published on the patch host (README: zips of asset files in its folder) on a
		/// device that has none yet: the patch lists, downloads, checks and mounts them, walking a
		/// monster across its screen meanwhile (a tap on it speeds it up); the game then loads the bundles' assets. A bundle
		/// changed and published again is downloaded again at the next start, and its new asset read.
		/// </summary>
		[Fact]
		public void PatchFetchesAndMountsThePublishedBundles()
		{
			string folder = Path.Combine(PatchServer.Folder, "Android");
			try
			{
				FieldLogin.StartServers();
				Directory.CreateDirectory(folder);
				foreach (string name in new string[] { "first", "second" })
					Publish(folder, name, name + " bundle");
				string cache = Path.Combine(Application.persistentDataPath, "Cache");
				if (Directory.Exists(cache)) Directory.Delete(cache, true);

				Program.CreateFirstScene();
				FieldLogin.AcceptTerms();
				Animation monster = null;
				PatcherMainObject patcher = null;
				FieldLogin.RunUntil(() =>
				{
					foreach (PatcherMainObject shown in UnityEngine.Object.FindObjectsOfType(typeof(PatcherMainObject)))
						monster = (patcher = shown).GetComponentInChildren<Animation>();
					return monster != null;
				});
				Assert.True(monster.IsPlaying("fp"));
				// the bar tells the bytes fetched of the whole (the bundles are a few bytes)
				Assert.EndsWith(", 0.00 MB of 0.00 MB", patcher.m_UpdateStateSlider.Text);
				// a tap on its lane makes it walk, faster by 0.2 a tap
				float fSpeed = monster["wk"].speed;
				FieldLogin.Touch(patcher.transform.Find("BtnMonster").GetComponent<UIButton>());
				Assert.True(monster.IsPlaying("wk"));
				Assert.Equal(fSpeed + 0.2f, monster["wk"].speed);
				FieldLogin.RunUntil(() => GData.taskScheduler != null && GData.TryGetTask(TaskType.DummyTitleTask));
				Assert.Equal("first bundle", GData.dataLoadManager.LoadAsTextAsset("Data/patch/first").text);
				Assert.Equal("second bundle", GData.dataLoadManager.LoadAsTextAsset("Data/patch/second").text);

				FieldLogin.Stop();
				Publish(folder, "first", "first bundle, changed");
				FieldLogin.Start();
				Assert.Equal("first bundle, changed", GData.dataLoadManager.LoadAsTextAsset("Data/patch/first").text);
			}
			finally
			{
				if (Directory.Exists(folder)) Directory.Delete(folder, true);
				FieldLogin.Stop();
			}
		}

		/// <summary>A bundle of one asset file, Data/patch/(name).txt, published on the patch host as (name).unity3d.</summary>
		static void Publish(string folder, string name, string text)
		{
			File.Delete(Path.Combine(folder, name + ".unity3d"));
			using (ZipArchive zip = ZipFile.Open(Path.Combine(folder, name + ".unity3d"), ZipArchiveMode.Create))
			using (StreamWriter asset = new StreamWriter(zip.CreateEntry("Data/patch/" + name + ".txt").Open()))
				asset.Write(text);
		}

		/// <summary>
		/// A guest at the title opens the point store: the packages on sale show with their points
		/// and prices; a buy goes to billing, which leaves it unpaid, and the store says so; the
		/// balance stays 0. A restore finds no points, and the store opens again.
		/// </summary>
		[Fact]
		public void PointStoreShowsThePackagesAndABuyStaysUnpaid()
		{
			try
			{
				FieldLogin.StartAsGuest();
				FieldLogin.Touch(FieldLogin.Title.CallVirtualMallButton);
				VirtualMallStore store = GData.gameMainObject.inAppPurchaseManager.m_AndroidVirtualMall;
				FieldLogin.RunUntil(() => store.m_SellItems[1].gameObject.activeSelf);
				Assert.Equal("100P", store.m_SellItems[0].GetComponent<UIButton>().Text);
				Assert.Equal("Price: $0.99", store.m_SellItems[0].m_Price.Text);
				Assert.Equal("Points you have: 0", store.GetComponent<UIButton>().Text);

				FieldLogin.Touch(store.m_SellItems[1].GetComponent<UIButton>());
				Assert.Equal("Buy 550 points for $4.99?", store.m_Confirm.m_ContextText.Text);
				FieldLogin.Touch(store.m_Confirm.m_ButtonOK);
				FieldLogin.RunUntil(() => store.m_Confirm.m_ButtonOK.gameObject.activeSelf);
				Assert.Equal("An unknown error occurred.", store.m_Confirm.m_ContextText.Text);
				FieldLogin.Touch(store.m_Confirm.m_ButtonOK);
				Assert.Equal("Points you have: 0", store.GetComponent<UIButton>().Text);
				// its restore finds nothing paid; the OK of that note opens the store again
				FieldLogin.Touch(store.m_RestoreButton);
				FieldLogin.Touch(store.m_Confirm.m_ButtonOK);
				FieldLogin.RunUntil(() => store.m_Confirm.m_ButtonOK.gameObject.activeSelf);
				Assert.Equal("There are no points to restore.", store.m_Confirm.m_ContextText.Text);
				FieldLogin.Touch(store.m_Confirm.m_ButtonOK);
				FieldLogin.RunUntil(() => store.m_SellItems[1].gameObject.activeSelf);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>
		/// "camera on" typed into the debug console puts up the debug camera in place of the main one;
		/// "camera zoom 4" moves it 4 units out along its offset from its target (0,0,0), two fingers
		/// spread apart move it 10 units in, and "camera rot h 90" orbits it about its target; spread
		/// again, they stop it 5 units from its target, still facing it.
		/// </summary>
		[Fact]
		public void CameraOnPutsUpTheDebugCameraThatZoomsAndOrbits()
		{
			Program.CreateFirstScene();
			PlayerLoop.RunFrame();
			ConsoleGUIController console = GameObject.Find("GUI/GUIController").GetComponent<ConsoleGUIController>();
			FieldLogin.Touch(console.DebugButton);
			Action<string> type = line => { console.ConsoleInput.SetInputText(line); console.ConsoleInput.Commit(); PlayerLoop.RunFrame(); };
			type("camera on");

			Assert.Contains("camera debug mode on", console.Console.Text);
			Assert.True(GameObject.Find("DebugCamera").GetComponent<CameraDebugController>().Enable);
			Assert.False(GameObject.FindWithTag("MainCamera").camera.enabled);
			Transform camera = GameObject.Find("DebugCamera").transform;
			Vector3 way = camera.position.normalized;
			Assert.Equal(20f, camera.position.magnitude, 3);
			type("camera zoom 4");
			Assert.Equal(0f, Vector3.Distance(way * 24, camera.position), 3);
			FieldLogin.Touches(new[] { new Vector2(430, 320), new Vector2(530, 320) }, new[] { new Vector2(380, 320), new Vector2(580, 320) });
			Assert.Equal(0f, Vector3.Distance(way * 14, camera.position), 3);
			type("camera rot h 90");
			Assert.Equal(0f, Vector3.Distance(new Vector3(-14, 0, 0), camera.position), 3);
			Assert.Equal(0f, Vector3.Distance(camera.position.normalized, -camera.forward), 3);
			FieldLogin.Touches(new[] { new Vector2(430, 320), new Vector2(530, 320) }, new[] { new Vector2(380, 320), new Vector2(580, 320) });
			Assert.Equal(0f, Vector3.Distance(new Vector3(-5, 0, 0), camera.position), 3);
			Assert.Equal(0f, Vector3.Distance(camera.position.normalized, -camera.forward), 3);
			// the debug button hides the console again
			FieldLogin.Touch(console.DebugButton);
			Assert.False(console.IsDebugConsoleEnabled);
		}
	}
}
