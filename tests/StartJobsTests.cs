using System;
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
		/// (after the news page) and nothing is patched; accepted, the patch goes on to the title.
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

				FieldLogin.Device.AnswerTermsOfService(true);
				FieldLogin.RunUntil(() => GData.taskScheduler != null && GData.TryGetTask(TaskType.DummyTitleTask));
				Assert.True(GData.dataLoadManager.IsPatched());
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>
		/// Two bundles published on the patch host (README: zips of asset files in its folder) on a
		/// device that has none yet: the patch lists, downloads, checks and mounts them, walking a
		/// monster across its screen meanwhile; the game then loads the bundles' assets.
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
					using (ZipArchive zip = ZipFile.Open(Path.Combine(folder, name + ".unity3d"), ZipArchiveMode.Create))
					using (StreamWriter asset = new StreamWriter(zip.CreateEntry("Data/patch/" + name + ".txt").Open()))
						asset.Write(name + " bundle");
				string cache = Path.Combine(Application.persistentDataPath, "Cache");
				if (Directory.Exists(cache)) Directory.Delete(cache, true);

				Program.CreateFirstScene();
				FieldLogin.AcceptTerms();
				Animation monster = null;
				FieldLogin.RunUntil(() =>
				{
					foreach (PatcherMainObject patcher in UnityEngine.Object.FindObjectsOfType(typeof(PatcherMainObject)))
						monster = patcher.GetComponentInChildren<Animation>();
					return monster != null;
				});
				Assert.True(monster.IsPlaying("fp"));
				FieldLogin.RunUntil(() => GData.taskScheduler != null && GData.TryGetTask(TaskType.DummyTitleTask));
				Assert.Equal("first bundle", GData.dataLoadManager.LoadAsTextAsset("Data/patch/first").text);
				Assert.Equal("second bundle", GData.dataLoadManager.LoadAsTextAsset("Data/patch/second").text);
			}
			finally
			{
				if (Directory.Exists(folder)) Directory.Delete(folder, true);
				FieldLogin.Stop();
			}
		}

		/// <summary>"camera on" typed into the debug console puts up the debug camera in place of the main one.</summary>
		[Fact]
		public void CameraOnPutsUpTheDebugCamera()
		{
			Program.CreateFirstScene();
			PlayerLoop.RunFrame();
			ConsoleGUIController console = GameObject.Find("GUI/GUIController").GetComponent<ConsoleGUIController>();
			FieldLogin.Touch(console.DebugButton);
			console.ConsoleInput.SetInputText("camera on");
			console.ConsoleInput.Commit();
			PlayerLoop.RunFrame();

			Assert.Contains("camera debug mode on", console.Console.Text);
			Assert.True(GameObject.Find("DebugCamera").GetComponent<CameraDebugController>().Enable);
			Assert.False(GameObject.FindWithTag("MainCamera").camera.enabled);
		}
	}
}
