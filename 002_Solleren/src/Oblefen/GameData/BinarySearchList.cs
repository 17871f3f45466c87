/*
 * Extension methods for binary search over an IList with an explicit comparer, plus inclusive
 * key-range queries on a SortedList built on that search. Range and RangeValue find the position
 * of the lower key, then search for the upper key only from that position onward, and copy every
 * entry between the two positions.
 */
using System.Collections.Generic;
using System.Linq;
using System;

namespace Oblefen.GameData
{
public static class BinarySearchList
{
    public static int BinarySearch<T>(this IList<T> list, T value, int index, int length, IComparer<T> comparer)
    {
        if (list == null)
            throw new ArgumentNullException("list");

        // An out-of-range start or non-positive length returns ~list.Count, a negative "insert at
        // end" result, instead of throwing.
        if (index >= list.Count)
            return ~list.Count;

        if (index < 0 || length <= 0)
        {
            return ~list.Count;
        }

        // Clamps the window to the list end, e.g. Count 5, index 3, length 10 gives length 2.
        if (length + index > list.Count)
        {
            length = list.Count - index;
        }

        int lo = index;
        int hi = index + length - 1;
        while (lo <= hi)
        {
            // Computes the midpoint as lo plus half the gap instead of (lo+hi)/2, so the sum
            // cannot overflow int.
            int i = lo + ((hi - lo) >> 1);
            int order = comparer.Compare(list[i], value);

            if (order == 0) return i;
            if (order < 0)
            {
                lo = i + 1;
            }
            else
            {
                hi = i - 1;
            }
        }

        // On a miss, ~lo is the complement of the insertion point, the same convention
        // List<T>.BinarySearch uses.
        return ~lo;
    }

    public static List<KeyValuePair<K, V>> Range<K, V>(this SortedList<K, V> sortedList ,K lower, K upper)
    {
        List<KeyValuePair<K, V>> result = new List<KeyValuePair<K, V>>();
        int index = BinarySearch(sortedList.Keys, lower, 0, sortedList.Count, sortedList.Comparer);
        if (index < 0) index = ~index;
        if (index >= sortedList.Count) return result;

        // Example with keys 10,20,30 and range 15..25: the lower search misses with ~1, so index
        // is 1; the upper search from 1 misses with ~2, so end becomes 1 and only 20 is returned.
        // Both bounds are inclusive when they match exactly.
        int end = BinarySearch(sortedList.Keys, upper, index, sortedList.Count - index, sortedList.Comparer);

        // If the upper key's insertion point equals index, no key lies in the range, e.g. 21..25
        // over 10,20,30.
        if (end < 0 && ~end == index) return result;
        if (end < 0) end = ~end - 1;
        if (end >= sortedList.Count) end = sortedList.Count - 1;

        for (int i = index; i <= end; i++)
        {
            result.Add(sortedList.ElementAt(i));
        }

        return result;
    }

    public static List<V> RangeValue<K, V>(this SortedList<K, V> sortedList, K lower, K upper)
    {
        List<V> result = new List<V>();
        int index = BinarySearch(sortedList.Keys, lower, 0, sortedList.Count, sortedList.Comparer);
        if (index < 0) index = ~index;
        if (index >= sortedList.Count) return result;

        int end = BinarySearch(sortedList.Keys, upper, index, sortedList.Count - index, sortedList.Comparer);

        if (end < 0 && ~end == index) return result;
        if (end < 0) end = ~end - 1;
        if (end >= sortedList.Count) end = sortedList.Count - 1;

        for (int i = index; i <= end; i++)
        {
            // Values is an IList, so ElementAt reads it by index.
            result.Add(sortedList.Values.ElementAt(i));
        }

        return result;
    }
}
}
