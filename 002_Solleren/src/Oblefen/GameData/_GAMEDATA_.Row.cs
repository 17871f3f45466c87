using System;
using System.Collections;
using System.Globalization;

namespace Oblefen.GameData
{
/// <summary>
/// Readers of the row being loaded (m_Table, one Hashtable per XML element). A column that is
/// missing, or no row at all, gives the default. Lists are comma separated ("1,2,3"); numbered
/// columns count from 1 ("cond1", "cond1_param1").
/// </summary>
public partial class _GAMEDATA_
{
	protected static object GetValue(string name)
	{
		if (m_Table == null)
			return null;
		return m_Table[name];
	}

	public static string GetString(string name)
	{
		object value = GetValue(name);
		return value == null ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	/// <summary>The column as a T, or the default when it is missing.</summary>
	static T Get<T>(string name, T tDefault)
	{
		object value = GetValue(name);
		return value == null ? tDefault : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
	}

	public static int GetInt(string name, int nDefault = 0) { return Get(name, nDefault); }
	public static uint GetUInt(string name, uint uDefault = 0) { return Get(name, uDefault); }
	public static short GetShort(string name, short wDefault = 0) { return Get(name, wDefault); }
	public static ushort GetUShort(string name, ushort wDefault = 0) { return Get(name, wDefault); }
	public static byte GetByte(string name, byte cDefault = 0) { return Get(name, cDefault); }
	public static long GetLong(string name, long qDefault = 0) { return Get(name, qDefault); }
	public static float GetFloat(string name, float fDefault = 0f) { return Get(name, fDefault); }

	/// <summary>The comma separated list of the column, each entry a T.</summary>
	static T[] GetArray<T>(string name)
	{
		string[] entries = GetString(name).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
		return Array.ConvertAll(entries, s => (T)Convert.ChangeType(s.Trim(), typeof(T), CultureInfo.InvariantCulture));
	}

	public static int[] GetIntArray(string name) { return GetArray<int>(name); }
	public static uint[] GetUIntArray(string name) { return GetArray<uint>(name); }
	public static float[] GetFloatArray(string name) { return GetArray<float>(name); }

	/// <summary>The numbered columns name1 .. name{count}, each read by read.</summary>
	static T[] GetNumbered<T>(string name, int count, Func<string, T> read)
	{
		T[] values = new T[count];
		for (int i = 0; i < count; i++)
			values[i] = read(name + (i + 1));
		return values;
	}

	public static int[] GetintToArray(string name, int count) { return GetNumbered(name, count, n => GetInt(n)); }
	public static uint[] GetUIntToArray(string name, int count) { return GetNumbered(name, count, n => GetUInt(n)); }
	public static byte[] GetByteToArray(string name, int count) { return GetNumbered(name, count, n => GetByte(n)); }
	public static string[] GetStringToArray(string name, int count) { return GetNumbered(name, count, GetString); }

	/// <summary>
	/// ("cond", 3, "_param", 2) reads cond1_param1, cond1_param2, cond2_param1 ... into [3,2].
	/// </summary>
	public static int[,] GetintToArray2(string name, int count, string subName, int subCount)
	{
		int[,] values = new int[count, subCount];
		for (int i = 0; i < count; i++)
			for (int j = 0; j < subCount; j++)
				values[i, j] = GetInt(name + (i + 1) + subName + (j + 1));
		return values;
	}

	/// <summary>
	/// The row's own attribute columns (attr_*) as an attribute set, or null when it has none.
	/// </summary>
	public static _ATTRIBDATA_ TryLoadAttribData()
	{
		if (m_Table == null)
			return null;
		foreach (object key in m_Table.Keys) {
			if (key is string && ((string)key).StartsWith("attr_"))
				return new _ATTRIBDATA_(m_Table);
		}
		return null;
	}
}
}
