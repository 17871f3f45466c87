using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Oblefen.GameData
{
/// <summary>
/// One table: rows of type T kept sorted by key K. Load builds one T per row while m_Table holds
/// that row, so the field initializers of T read their columns with the Get* helpers, and id is
/// already set when the constructor body of T runs.
/// </summary>
public class _GAMEDATA_<K, T> : _GAMEDATA_ where T : _GAMEDATA_<K, T>, new()
{
	/// <summary>
	/// Gives the key of the row in m_Table; false skips the row.
	/// </summary>
	public delegate bool KeyFunc(out K key);

	protected static SortedList<K, T> m_datas;
	static K m_CurrentKey;

	public K id;

	public _GAMEDATA_()
	{
		id = m_CurrentKey;
	}

	public K GetKey()
	{
		return id;
	}

	/// <summary>
	/// Rows without an "id" column are skipped.
	/// </summary>
	static bool ReadId(out K key)
	{
		object value = GetValue("id");
		key = value == null ? default(K) : (K)Convert.ChangeType(value, typeof(K), CultureInfo.InvariantCulture);
		return value != null;
	}

	public static void Load(List<Hashtable> Data_list)
	{
		Load(Data_list, ReadId);
	}

	/// <summary>
	/// Replaces the table. A key given twice makes SortedList.Add throw.
	/// </summary>
	public static void Load(List<Hashtable> Data_list, KeyFunc keyFunc)
	{
		if (m_datas != null) m_datas.Clear();
		m_datas = new SortedList<K, T>(Data_list.Count);
		foreach (Hashtable table in Data_list) {
			m_Table = table;
			K key;
			if (!keyFunc(out key))
				continue;
			m_CurrentKey = key;
			m_datas.Add(key, new T());
		}
		m_CurrentKey = default(K);
		m_Table = null;
	}

	public static void Clear()
	{
		if (m_datas != null) m_datas.Clear();
	}

	/// <summary>
	/// Null for an unknown key or before the table is loaded.
	/// </summary>
	public static T GetData(K key)
	{
		T data;
		if (m_datas != null && m_datas.TryGetValue(key, out data))
			return data;
		return null;
	}

	/// <summary>
	/// The row at a position in key order, or null past the end.
	/// </summary>
	public static T GetByIndex(int index)
	{
		if (m_datas == null || index < 0 || index >= m_datas.Count)
			return null;
		return m_datas.Values[index];
	}

	/// <summary>
	/// The largest key; the table must hold a row.
	/// </summary>
	public static K GetMaxKey()
	{
		return m_datas.Keys[m_datas.Count - 1];
	}

	/// <summary>
	/// Rows with keys from lower to upper, both included, in key order.
	/// </summary>
	public static List<T> RangeData(K lower, K upper)
	{
		if (m_datas == null)
			return new List<T>();
		return m_datas.RangeValue(lower, upper);
	}
}

/// <summary>
/// A table keyed by the uint "id" column.
/// </summary>
public class _GAMEDATA_<T> : _GAMEDATA_<uint, T> where T : _GAMEDATA_<uint, T>, new()
{
}
}
