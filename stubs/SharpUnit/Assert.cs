// Stand-in for the SharpUnit in-game unit-test library: the checks a test makes. A failed check
// throws TestException, which the suite records as a failure with its message.
using System;

namespace SharpUnit
{
	public class TestException : Exception
	{
		public TestException(string message) : base(message)
		{
		}
	}

	public static class Assert
	{
		public static void True(bool value)
		{
			if (!value) throw new TestException("Expected true, got false");
		}

		public static void False(bool value)
		{
			if (value) throw new TestException("Expected false, got true");
		}

		public static void Null(object obj)
		{
			if (obj != null) throw new TestException("Expected null, got " + obj);
		}

		public static void NotNull(object obj)
		{
			if (obj == null) throw new TestException("Expected not null, got null");
		}

		public static void Equal(int wanted, int got)
		{
			if (wanted != got) throw new TestException("Expected " + wanted + ", got " + got);
		}

		public static void Equal(float wanted, float got)
		{
			if (wanted != got) throw new TestException("Expected " + wanted + ", got " + got);
		}

		public static void Equal(string wanted, string got)
		{
			if (wanted != got) throw new TestException("Expected \"" + wanted + "\", got \"" + got + "\"");
		}
	}
}
