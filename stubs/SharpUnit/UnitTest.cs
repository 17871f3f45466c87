// Stand-in for the SharpUnit in-game unit-test library: the attribute that marks a test method.
using System;

namespace SharpUnit
{
	/// <summary>Marks a public instance method of a TestCase as a test that TestSuite.AddAll picks up.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class UnitTest : Attribute
	{
	}
}
