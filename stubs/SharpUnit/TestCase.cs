// Stand-in for the SharpUnit in-game unit-test library: the base class of a test class.
namespace SharpUnit
{
	/// <summary>
	/// A class of tests: each [UnitTest] method runs between SetUp and TearDown (see TestSuite).
	/// </summary>
	public abstract class TestCase
	{
		public virtual void SetUp()
		{
		}

		public virtual void TearDown()
		{
		}
	}
}
