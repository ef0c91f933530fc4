using System;
using System.Collections.Generic;
using System.Linq;

using Functional;


namespace Logic
{
    /// <summary>Combinatoric sets</summary>
    public class Combinatorics
    {
        /// <summary>
        /// Counts through every index tuple like a mixed-radix odometer, the last column fastest.
        /// For sizes {2,3} the rows are {0,0},{0,1},{0,2},{1,0},{1,1},{1,2}.
        /// </summary>
        public static List<int[]> NBaseIndexes(int[] inComponentsPerDimension)
        {
            int[] a = new int[inComponentsPerDimension.Length];
            int setLen = TotalComponentsFromDimensionSizes(inComponentsPerDimension);
            List<int[]> r = new List<int[]>();
            int[] top = inComponentsPerDimension;
            int[] newRow = new int[setLen];
            int[] e = new int[inComponentsPerDimension.Length];
            int i = 0;

            // Starting the last column at -1 makes the first increment yield the all-zero row.
            a[a.Length - 1] = -1; // Push the max component of the bottom column down 1 so that it reads a zero part.

            for (i = 0; i < setLen; i++)
            {
                for (int n = a.Length - 1; ;)
                {
                    a[n]++;                 // Increase the right most column on each iteration.
                    // Carry: a column that reaches its size wraps to zero and the column to its
                    // left is incremented.
                    if (a[n] == inComponentsPerDimension[n])
                    {
                        a[n] = 0;           // Column is full, set it to zero.
                        n--;              // Move to the next column to the left.
                		if (n < 0)      // Have we reached the last block?
						{
							break;        // If so, stop.
						}
                    }
                    else
                    {
                        break;
                    }
                }

                // Each row is stored as a separate array, so later increments of a do not alter
                // rows already added.
                newRow = Maps.Map(a);

                r.Add(newRow);
            }

            return r;
        }


        /// <summary>Return the number of components per dimension.</summary>
        public static int[] ComponentsPerDimension<T>(List<List<T>> grid)
        {
            return Maps.Map(grid, x => x.Count).ToArray();
        }


        /// <summary>
        /// Returns one row per element of the Cartesian product of the inner lists, taking the nth
        /// item from the nth list. An empty inner list gives no rows.
        /// </summary>
        public static List<List<T>> CombinatoricSets<T>(List<List<T>> inSets)
        {
            int[] compsPerDim = ComponentsPerDimension(inSets);
            List<int[]> idx = NBaseIndexes(compsPerDim);
            int size1 = inSets.Count;
            List<T> row;
            List<List<T>> r = new List<List<T>>();
            for (int x = 0; x < idx.Count; x++)
            {
                row = new List<T>();
                for (int n = 0; n < size1; n++)
                {
                    int fixedIndex = idx[x][n];
                    T member = inSets[n][fixedIndex];
                    row.Add(member);
                }
                r.Add(row);
            }

            return r;               
        }


        /// <summary>
        /// Product of the sizes; an empty array gives 1 and any zero gives 0. Large sizes can
        /// overflow int without warning.
        /// </summary>
        public static int TotalComponentsFromDimensionSizes(int[] inComponentsPerDimension)
        {
            int r = 1;
            for (int d = 0; d < inComponentsPerDimension.Length; d++)
            {
                r *= inComponentsPerDimension[d];
            }

            return r;
        }
    }
}
