/*
 * Pins the behaviour of the Camelize string extension: underscores split words, each word gets an
 * upper-case first letter, and leading, trailing or repeated underscores add no empty words, so
 * "foo__bar" gives "FooBar" and "__" gives an empty string.
 */
using System;
using Solleren.Debug.Commands;
using SharpUnit;
using Solleren.Utils;

namespace Solleren.Tests.Units
{
	public class StringExtensions_Test : TestCase
	{
		public StringExtensions_Test()
		{
		}

		public override void SetUp()
		{
		}

		public override void TearDown()
		{
		}

		[UnitTest]
		public void BecomeCamelizedString()
		{
			Assert.True(object.Equals("Foo", "foo".Camelize()));
		}
		
		[UnitTest]
		public void BecomeCamelizedStringFromUnderscoredWords()
		{
			Assert.True(object.Equals("FooBar", "foo_bar".Camelize()));
		}
		
		[UnitTest]
		public void BecomeCamelizedStringFromTwoUnderscoredWords()
		{
			Assert.True(object.Equals("FooBar", "foo__bar".Camelize()));
		}
		
		[UnitTest]
		public void BecomeCamelizedStringFromPrefixedWithUnderscore()
		{
			Assert.True(object.Equals("Foo", "_foo".Camelize()));
		}
		
		[UnitTest]
		public void BecomeCamelizedStringFromPrefixedWithTwoUnderscore()
		{
			Assert.True(object.Equals("Foo", "__foo".Camelize()));
		}
		
		[UnitTest]
		public void BecomeCamelizedStringFromSuffixedWithUnderscore()
		{
			Assert.True(object.Equals("Foo", "foo_".Camelize()));
		}
		
		[UnitTest]
		public void BecomeCamelizedStringFromSuffixedWithTwoUnderscore()
		{
			Assert.True(object.Equals("Foo", "foo__".Camelize()));
		}
		
		[UnitTest]
		public void BecomeEmptyStringFromOnlyUnderscore()
		{
			Assert.True(object.Equals(string.Empty, "_".Camelize()));
		}
		
		[UnitTest]
		public void BecomeEmptyStringFromTwoUnderscore()
		{
			Assert.True(object.Equals(string.Empty, "__".Camelize()));
		}
		
		[UnitTest]
		public void ShouldThrowNullReferenceExceptionWhenNullString()
		{
			// Starts true so that only a NullReferenceException, which sets it false, passes; no
			// exception, or any other exception type, leaves it true and fails the finally
			// assertion.
			var isSuccess = true;
			
			try
			{
				string param = null;
				// Calling an extension method on a null receiver is legal C#, so any exception has
				// to come from inside Camelize.
				var str = param.Camelize();
				isSuccess = true;
				return;
			}
			catch ( NullReferenceException )
			{
				isSuccess = false;
				return;
			}
			finally
			{
				Assert.False(isSuccess);
			}
		}
	}
}
