using System;
using System.IO;
using Oblefen.IAB;
using UnityEngine;
using Xunit;

namespace Tests
{
	[Collection("Engine")]
	public class SharpUnitAndroidTests
	{
		public SharpUnitAndroidTests() { PlayerLoop.Reset(); }

		/// <summary>The in-game suite as the game runs it: Unity3D_TestRunner's Start, on a frame.</summary>
		[Fact]
		public void InGameSuiteRunsThroughTheTestRunner()
		{
			TextWriter console = Console.Out, errors = Console.Error;
			StringWriter log = new StringWriter();
			Console.SetOut(log);
			Console.SetError(log);
			try
			{
				new GameObject("TestRunner").AddComponent<Unity3D_TestRunner>();
				PlayerLoop.RunFrame();
			}
			finally
			{
				Console.SetOut(console);
				Console.SetError(errors);
			}
			string text = log.ToString();
			Assert.Matches(@"SharpUnit: ran \d+ tests, \d+ failed", text);
			foreach (string test in new[] { "BinaryPack.BinaryPack_Test.CheckBase", "Database_Test.DatabaseSetdataFindById",
				"Logger_Test.NotCallWarningMethodWhenFilteredWarning", "SubCommandSupporter_Test.ShouldThrowTargetParameterCountException",
				"DebugCommandSystem_Test.ShouldThrowExceptionWhenExecuteInvalidClass", "TrialPath_Test.TrailPathGetCurrentPositionReturnVector" })
				Assert.Contains("SharpUnit passed: Solleren.Tests.Units." + test + Environment.NewLine, text);
			// Only the tests that load data files the first commit does not hold (NpcSetup_001, itemInfo) may fail.
			foreach (string line in text.Split('\n'))
				if (line.Contains("SharpUnit failed: "))
					Assert.Matches(@"DataTsvParser_Test\.(DataTsvParserInitializeCreate|DataTsvParserGetLineData|CannotDataTsvParserGetLineData):|ItemInfo_Test\.IitemInfoLoaderDataLoad:", line);
		}

		[Fact]
		public void BillingThroughTheIabWrapperAnswersUnpaid()
		{
			Android.Plugins.RegisterAll();
			OblefenIABTracker.PushProduct("point100", "100", "100P", 1, "inapp");

			Assert.True(OblefenIABTracker.IsContain("point100"));
			Assert.False(OblefenIABTracker.AskToBuy("point100", "payload", "&"));
			Assert.True(OblefenIABTracker.IsProcessDataEmpty());
			Assert.Null(OblefenIABTracker.GetProcessPurchase("payload"));
		}
	}
}
