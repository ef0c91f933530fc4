using System.Collections.Generic;
using System.Linq;

using Functional;


namespace Logic
{
    public class Merges
    {
        /// <summary>
        /// Interleaves the elements of two arrays of equal length into a single array.
        /// </summary>
        public static T[] Merge<T>(T[] inputs1, T[] inputs2)
        {
            List<T> r = new List<T>();
            for (int x = 0; x < inputs1.Length; x++)
            {
                r.Add(inputs1[x]);
                r.Add(inputs2[x]);
            }

            return r.ToArray();
        }
    }
}
