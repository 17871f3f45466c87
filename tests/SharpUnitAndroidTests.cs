using System;
using System.IO;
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
	}
}
