/*
 * Compares two string lists as sets, ignoring order and duplicates. Each list is reduced to a
 * sorted map of its distinct strings, and the lists match when both maps hold the same keys.
 */
using System.Collections.Generic;
using System.Linq;

namespace WELVIVO
{
    public static class ListTools
    {
        /// <summary>
        /// The keys are the list's distinct strings. The false values are only placeholders.
        /// </summary>
        static System.Collections.Generic.SortedList<string, bool> _ToSortedList(System.Collections.Generic.IList<string> list)
        {
            System.Collections.Generic.SortedList<string, bool> result = new System.Collections.Generic.SortedList<string, bool>();
            foreach (string item in list)
            {
                if (!result.ContainsKey(item))
                {
                    result.Add(item, false);
                }
            }
            return result;
        }
        public static bool AreListContentsEqual(System.Collections.Generic.IList<string> list1, System.Collections.Generic.IList<string> list2)
        {
            System.Collections.Generic.SortedList<string, bool> map1 = _ToSortedList(list1);
            System.Collections.Generic.SortedList<string, bool> map2 = _ToSortedList(list2);
            bool result = false;
            // Equal distinct counts, with every key of map1 found in map2, mean the key sets are
            // identical. For example, [a,a,b] and [b,a] both reduce to {a,b} and match.
            if (map1.Count == map2.Count)
            {
                result = true;
                foreach (System.Collections.Generic.KeyValuePair<string, bool> entry in map1)
                {
                    if (!map2.ContainsKey(entry.Key))
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }
    }
}
