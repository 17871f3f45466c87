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

		/// <summary>The in-game suite from the start (`Start -- tests`): Unity3D_TestRunner's Start, on a frame.</summary>
		[Fact]
		public void InGameSuiteRunsThroughTheTestRunner()
		{
			TextWriter console = Console.Out, errors = Console.Error;
			StringWriter log = new StringWriter();
			Console.SetOut(log);
			Console.SetError(log);
			try
			{
				Program.Main(new string[] { "tests" });
			}
			finally
			{
				Console.SetOut(console);
				Console.SetError(errors);
			}
			// every [UnitTest] under Solleren/Tests is found and passes
			Assert.Contains("SharpUnit: ran 66 tests, 0 failed", log.ToString());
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
