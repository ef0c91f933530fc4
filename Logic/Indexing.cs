/*
 * Picks list elements by position and turns names into positions. The nested overload passes each
 * index list to the single-list overload, which looks up membersOfSet by index, so an index that
 * is out of range throws.
 */
using System;
using System.Collections.Generic;

using Functional;

namespace Logic
{
    /// <summary>Index elements in a set/vector.</summary>
    public class Indexing
    {
        public static List<List<T>> IndicesToArray<T>(
            List<T> membersOfSet,
            List<List<int>> indices)
        {
            return  Maps.Map(indices, x => IndicesToArray(membersOfSet, x));
        }

        public static List<T> IndicesToArray<T>(
            List<T> membersOfSet,
            List<int> indices)
        {
            return Maps.Map(indices, x => membersOfSet[x]);
        }

        public static List<int> NamesToIndexes(List<string> allNames, List<string> indexNames)
        {
            List<int> r = new List<int>();
            int index;
            for (int x = 0; x < indexNames.Count; x++)
            {
                // FindIndex gives the first match, or -1 when the name is absent, and that -1 is
                // added to the result as is.
                index = allNames.FindIndex(
                    delegate(string inName) { return inName == indexNames[x]; });
                r.Add(index);
            }
            return r;
        }
    }
}
