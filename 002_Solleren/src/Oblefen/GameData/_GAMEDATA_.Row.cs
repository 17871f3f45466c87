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

	public static int GetInt(string name, int nDefault = 0)
	{
		object value = GetValue(name);
		return value == null ? nDefault : Convert.ToInt32(value, CultureInfo.InvariantCulture);
	}

	public static uint GetUInt(string name, uint uDefault = 0)
	{
		object value = GetValue(name);
		return value == null ? uDefault : Convert.ToUInt32(value, CultureInfo.InvariantCulture);
	}

	public static short GetShort(string name, short wDefault = 0)
	{
		object value = GetValue(name);
		return value == null ? wDefault : Convert.ToInt16(value, CultureInfo.InvariantCulture);
	}

	public static ushort GetUShort(string name, ushort wDefault = 0)
	{
		object value = GetValue(name);
		return value == null ? wDefault : Convert.ToUInt16(value, CultureInfo.InvariantCulture);
	}

	public static byte GetByte(string name, byte cDefault = 0)
	{
		object value = GetValue(name);
		return value == null ? cDefault : Convert.ToByte(value, CultureInfo.InvariantCulture);
	}

	public static long GetLong(string name, long qDefault = 0)
	{
		object value = GetValue(name);
		return value == null ? qDefault : Convert.ToInt64(value, CultureInfo.InvariantCulture);
	}

	public static float GetFloat(string name, float fDefault = 0f)
	{
		object value = GetValue(name);
		return value == null ? fDefault : Convert.ToSingle(value, CultureInfo.InvariantCulture);
	}

	static string[] SplitList(string name)
	{
		return GetString(name).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
	}

	public static int[] GetIntArray(string name)
	{
		return Array.ConvertAll(SplitList(name), s => int.Parse(s.Trim(), CultureInfo.InvariantCulture));
	}

	public static uint[] GetUIntArray(string name)
	{
		return Array.ConvertAll(SplitList(name), s => uint.Parse(s.Trim(), CultureInfo.InvariantCulture));
	}

	public static float[] GetFloatArray(string name)
	{
		return Array.ConvertAll(SplitList(name), s => float.Parse(s.Trim(), CultureInfo.InvariantCulture));
	}

	public static int[] GetintToArray(string name, int count)
	{
		int[] values = new int[count];
		for (int i = 0; i < count; i++)
			values[i] = GetInt(name + (i + 1));
		return values;
	}

	public static uint[] GetUIntToArray(string name, int count)
	{
		uint[] values = new uint[count];
		for (int i = 0; i < count; i++)
			values[i] = GetUInt(name + (i + 1));
		return values;
	}

	public static byte[] GetByteToArray(string name, int count)
	{
		byte[] values = new byte[count];
		for (int i = 0; i < count; i++)
			values[i] = GetByte(name + (i + 1));
		return values;
	}

	public static string[] GetStringToArray(string name, int count)
	{
		string[] values = new string[count];
		for (int i = 0; i < count; i++)
			values[i] = GetString(name + (i + 1));
		return values;
	}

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
