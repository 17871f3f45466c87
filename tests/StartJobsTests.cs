using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The start's own jobs: the in-game tests and the debug camera.</summary>
	[Collection("Engine")]
	public class StartJobsTests
	{
		public StartJobsTests() { PlayerLoop.Reset(); }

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
