/*
 * Finds the largest or smallest value in a list of doubles, or the index of that value, by a
 * single linear scan, and computes a midpoint. Each scan starts from element 0 and compares from
 * index 1, so an empty list throws from the indexer.
 */
using System.Collections.Generic;

using Functional;


namespace Logic
{
    /// <summary>Static functions dealing with doubles.</summary>
    public class Doubles
    {
        public static double Max(List<double> inDoubles)
        {
            double r = inDoubles[0];
            for (int idx = 1; idx < inDoubles.Count; idx++)
            {
                if (inDoubles[idx] > r)
                {
                    r = inDoubles[idx];
                }
            }
            return r;
        }

        public static int MaxIndex(List<double> inDoubles)
        {
            double max = inDoubles[0];
            int idx;
            int maxIdx = 0;
            for (idx = 1; idx < inDoubles.Count; idx++)
            {
                // The strict comparison keeps the first index on ties, so [3, 5, 5] gives 1; a NaN
                // never compares greater, so it is never picked unless it sits at index 0.
                if (inDoubles[idx] > max)
                {
                    max = inDoubles[idx];
                    maxIdx = idx;
                }
            }
            return maxIdx;
        }

        public static double Min(List<double> inDoubles)
        {
            double r = inDoubles[0];
            for (int idx = 1; idx < inDoubles.Count; idx++)
            {
                if (inDoubles[idx] < r)
                {
                    r = inDoubles[idx];
                }
            }
            return r;
        }

        public static int MinIndex(List<double> inDoubles)
        {
            double min = inDoubles[0];
            int idx;
            int minIdx = 0;
            for (idx = 1; idx < inDoubles.Count; idx++)
            {
                // The strict comparison also keeps the first of equal minima.
                if (inDoubles[idx] < min)
                {
                    min = inDoubles[idx];
                    minIdx = idx;
                }
            }
            return minIdx;
        }


        /// <summary>Compute the midpoint of a number line given a min and max.</summary>
        public static double Mid(double min, double max)
        {
            // For min 2 and max 6, (6 - 2) / 2 + 2 = 4; swapping the arguments gives the same
            // midpoint.
            return ((max - min) / 2.0) + min;
        }
    }
}
