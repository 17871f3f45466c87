using System;

namespace Solleren.Utils
{
	internal static class ByteExtensions
	{
		/// <summary>
		/// Reads a byte off the wire as a value of the enum T; a number T does not name stays that
		/// number.
		/// </summary>
		public static T ToEnum<T>(this byte value) where T : struct, Enum
		{
			return (T)Enum.ToObject(typeof(T), value);
		}
	}
}
