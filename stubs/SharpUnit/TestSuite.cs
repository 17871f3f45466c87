// Stand-in for the SharpUnit in-game unit-test library: a list of test methods and their run.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace SharpUnit
{
	public class TestSuite
	{
		readonly List<KeyValuePair<TestCase, MethodInfo>> m_Tests = new List<KeyValuePair<TestCase, MethodInfo>>();

		/// <summary>Adds every public [UnitTest] method of the test case's class, run on that instance.</summary>
		public void AddAll(TestCase test)
		{
			foreach (MethodInfo method in test.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
			{
				if (method.IsDefined(typeof(UnitTest), true))
					m_Tests.Add(new KeyValuePair<TestCase, MethodInfo>(test, method));
			}
		}

		/// <summary>
		/// Runs each test as SetUp, the method, TearDown; a failed check or any exception marks the
		/// test failed with its message. Results go into the given result, or a new one when null.
		/// </summary>
		public TestResult Run(TestResult result)
		{
			if (result == null)
				result = new TestResult();
			foreach (KeyValuePair<TestCase, MethodInfo> test in m_Tests)
			{
				string name = test.Key.GetType().FullName + "." + test.Value.Name;
				Exception error = null;
				try
				{
					test.Key.SetUp();
					test.Value.Invoke(test.Key, null);
				}
				catch (TargetInvocationException e)
				{
					error = e.InnerException;
				}
				catch (Exception e)
				{
					error = e;
				}
				try
				{
					test.Key.TearDown();
				}
				catch (Exception e)
				{
					if (error == null)
						error = e;
				}
				if (error == null)
					result.AddPass(name);
				else
					result.AddFailure(name, error is TestException ? error.Message : error.GetType().Name + ": " + error.Message);
			}
			return result;
		}
	}
}
