// Stand-in for the SharpUnit in-game unit-test library: what a suite run found, test by test.
using System.Collections.Generic;

namespace SharpUnit
{
	public class TestResult
	{
		readonly List<string> m_Passed = new List<string>();
		readonly Dictionary<string, string> m_Failed = new Dictionary<string, string>();

		/// <summary>Names ("Namespace.Class.Method") of the tests that ran without a failure.</summary>
		public IList<string> Passed { get { return m_Passed; } }

		/// <summary>Failed tests by name, each with the message of its failed check or exception.</summary>
		public IDictionary<string, string> Failed { get { return m_Failed; } }

		public int RunCount { get { return m_Passed.Count + m_Failed.Count; } }

		internal void AddPass(string testName)
		{
			m_Passed.Add(testName);
		}

		internal void AddFailure(string testName, string message)
		{
			m_Failed[testName] = message;
		}
	}
}
