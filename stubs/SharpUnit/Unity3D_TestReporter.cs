// Stand-in for the SharpUnit in-game unit-test library: the reporter that writes a run's results
// to the Unity log.
using System.Collections.Generic;
using SharpUnit;
using UnityEngine;

public class Unity3D_TestReporter
{
	public void LogResults(TestResult result)
	{
		foreach (string name in result.Passed)
			Debug.Log("SharpUnit passed: " + name);
		foreach (KeyValuePair<string, string> failure in result.Failed)
			Debug.LogError("SharpUnit failed: " + failure.Key + ": " + failure.Value);
		Debug.Log("SharpUnit: ran " + result.RunCount + " tests, " + result.Failed.Count + " failed");
	}
}
