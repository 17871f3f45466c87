/*
 * Turns underscore-separated words into PascalCase. Each run of characters without underscores
 * gets its first letter made upper case, and then all underscores are removed, so "foo_bar"
 * becomes "FooBar".
 */
using System;
using System.Text.RegularExpressions;

namespace Solleren.Utils
{
	internal static class StringExtensions
	{
		public static string Camelize(this string underscoredWords)
		{
			// A null input throws, and an empty input is returned as it is.
			if (underscoredWords == null)
				throw new NullReferenceException("Camelize reference not set to an instance of an object");

			if (underscoredWords == String.Empty)
				return String.Empty;

			Regex regex = new Regex("([^_]+)");
			string camelizedString = regex.Replace(underscoredWords, ChangeUnderscoreWordToCamelize);
			camelizedString = camelizedString.Replace("_", String.Empty);
			return camelizedString;
		}

		private static string ChangeUnderscoreWordToCamelize(Match m)
		{
			return m.Value == String.Empty
					   ? String.Empty
					   : Char.ToUpper(m.Value[0]) + m.Value.Substring(1);
		}
	}
}
