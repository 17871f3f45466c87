/*
 * At Start, finds every concrete subclass of SharpUnit.TestCase in all loaded assemblies and
 * creates each one through its parameterless constructor. It runs them all as one suite and passes
 * the result to Unity3D_TestReporter for logging.
 */
using UnityEngine;
using System;
using System.Reflection;

public class Unity3D_TestRunner : MonoBehaviour{
	private static void RunTest(){
		SharpUnit.TestSuite suite = new SharpUnit.TestSuite();
		foreach (Assembly ass in AppDomain.CurrentDomain.GetAssemblies()){
		 	foreach (System.Type type in ass.GetTypes()){
				if(typeof(SharpUnit.TestCase).IsAssignableFrom(type)	&& type != typeof(SharpUnit.TestCase)&& !type.IsAbstract)
				{suite.AddAll(type.GetConstructor(new Type[] {}).Invoke(new object[] {}) as SharpUnit.TestCase);
				}
			}
		}
		SharpUnit.TestResult result = suite.Run(null);
		Unity3D_TestReporter reporter = new Unity3D_TestReporter();
		reporter.LogResults(result);
	}
	void Start () {
		RunTest();
	}
}
