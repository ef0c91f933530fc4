/*
 * Set operations on arrays that test membership with Contains, so they use default equality. Only
 * Union removes duplicates; the other operations keep input order and any repeats. PowerSet counts
 * in base 2 with Combinatorics.NBaseIndexes and reads each row as a mask of which elements to
 * include.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Functional;


namespace Logic
{
    /// <summary>Logical functions that deal with simple elements and streams.</summary>
    public class Set
    {
        /// <summary>True if subSet is a subset of superSet.</summary>
        public static bool IsSubSet<T>(T[] subSet, T[] superSet)
        {
            bool[] res = Maps.Map(subSet, x => superSet.Contains(x));
            // The explicit length check makes an empty subSet a subset of any superSet.
            return res.Length == 0 || Folds.AllTrue(res);
        }

        public static T[] Union<T>(T[] set1, T[] set2)
        {
            // Distinct keeps the first occurrence of each value, so [1, 2, 2] and [2, 3] give [1,
            // 2, 3].
            T[] u = Concatenations.Concatenate(set1: set1, set2: set2);
            T[] r = u.Distinct().ToArray();
            return r;
        }

        
        public static T[] Intersection<T>(T[] set1, T[] set2)
        {
            List<T> container = new List<T>();
            for (int ctr = 0; ctr < set1.Length; ctr++)
            {
                // Repeats in set1 survive, so [1, 1, 2] intersected with [1] gives [1, 1].
                if (set2.Contains(set1[ctr]))
                {
                    container.Add(set1[ctr]);
                }
            }
            return container.ToArray();
        }


        public static T[] Subtract<T>(T[] left, T[] right)
        {
            List<T> container = new List<T>();
            for (int ctr = 0; ctr < left.Length; ctr++)
            {
                // Keeps each element of left that does not appear in right, in left's order, so
                // [1, 2, 3] minus [2] gives [1, 3].
                if (!right.Contains(left[ctr]))
                {
                    container.Add(left[ctr]);
                }
            }
            return container.ToArray();
        }


        public static T[] SymmetricDifference<T>(T[] set1, T[] set2)
        {
            List<T> container = new List<T>();

            // The elements of set1 that set2 lacks come first, followed by those of set2 that set1
            // lacks, so [1, 2] and [2, 3] give [1, 3].
            for (int ctr = 0; ctr < set1.Length; ctr++)
            {
                if (!set2.Contains(set1[ctr]))
                {
                    container.Add(set1[ctr]);
                }
            }

            for (int ctr = 0; ctr < set2.Length; ctr++)
            {
                if (!set1.Contains(set2[ctr]))
                {
                    container.Add(set2[ctr]);
                }
            }

            return container.ToArray();
        }


        /// <summary>Cartesian products.</summary>
        public static Tuple<T, T>[] CartesianProduct<T>(T[] set1, T[] set2)
        {
            List<Tuple<T, T>> pairs = new List<Tuple<T, T>>();
            for (int s1 = 0; s1 < set1.Length; s1++)
            {
                // set1 is the outer loop, so the result holds set1.Length * set2.Length pairs
                // grouped by their first element.
                for (int s2 = 0; s2 < set2.Length; s2++)
                {
                    Tuple<T, T> newTuple = new Tuple<T, T>(set1[s1], set2[s2]);
                    pairs.Add(newTuple);
                }
            }
            return pairs.ToArray();
        }


        public static List<T[]> PowerSet<T>(T[] inSet)
        {
            // Generate len(inSet) binary values.
            int[] potBasis = Enumerable.Repeat(2, inSet.Length).ToArray();
            // NBase up to 2^(len(inSet)-1).
            List<int[]> binary = Combinatorics.NBaseIndexes(potBasis);
            int idx;
            List<T> container;
            int[] bin;
            List<T[]> result = new List<T[]>();

            // Each of the 2^n rows counts in binary with the last position changing fastest; for
            // {a, b} the rows [0,0], [0,1], [1,0] and [1,1] give {}, {b}, {a} and {a, b}.
            for (int x = 0; x < binary.Count; x++)
            {
                container = new List<T>();
                bin = binary[x];
                for (idx = 0; idx < inSet.Length; idx++)
                {
                    // A 1 at position idx puts inSet[idx] into this subset.
                    if (bin[idx] == 1)
                    {
                        container.Add(inSet[idx]);
                    }
                }
                result.Add(container.ToArray());
            }
            return result;
        }
    }
}
