/*
 * Splits flat arrays and lists into fixed-size chunks, joins chunked collections back into one
 * flat array or list, and takes strided copies. Chunking an array with UnConcatenate and joining
 * the result with Concatenate(List<T[]>) gives back the elements in their first order. Each method
 * builds a fresh list and copies elements in input order, and no state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace Logic
{
    /// <summary>
    /// Splits a long list of elements into subsets suitable for further processing in a separate array call.
    /// </summary>
    public class Concatenations
    {
        public static List<T[]> UnConcatenate<T>(T[] inputs, int subVectorLength)
        {
            List<T[]> r = new List<T[]>();
            T[] set;
            List<T> container;
            int totalValsCtr = 0;
            // Integer division counts only the full chunks, and a subVectorLength of zero throws
            // DivideByZeroException here.
            int equalSubSetsEndings = inputs.Length / subVectorLength;

            // When a remainder is left, the count is rounded up so that the leftover elements get
            // their own shorter chunk; for 7 inputs and length 3, 7 / 3 = 2 and 2 * 3 = 6, which
            // is not 7, so Ceiling(2.33) gives 3 chunks: [0..2], [3..5], [6].
            if (equalSubSetsEndings * subVectorLength != inputs.Length)
            {
                double eses = Convert.ToDouble(inputs.Length) / 
                    Convert.ToDouble(subVectorLength);
                eses = Math.Ceiling(eses);
                equalSubSetsEndings = Convert.ToInt32(eses);
            }

            for (int sresCtr = 0; sresCtr < equalSubSetsEndings; sresCtr++)
            {
                container = new List<T>();
                for (int intVecCtr = 0; intVecCtr < subVectorLength; intVecCtr++)
                {
                    // Only the last chunk can end early here; an empty input gives zero chunks and
                    // an empty list.
                    if (totalValsCtr >= inputs.Length)
                    {
                        break;
                    }
                    container.Add(inputs[totalValsCtr]);
                    totalValsCtr++;
                }
                set = container.ToArray();
                r.Add(set);
            }

            return r;
        }

        /// <summary>
        /// Reads inList row by row and uses only the first width * height elements; a shorter list
        /// makes the indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public static List<List<T>> UnConcatenate<T>(List<T> inList, int width, int height)
        {
            int ctr = 0;
            List<List<T>> r = new List<List<T>>();

            for (int h = 0; h < height; h++)
            {
                List<T> container = new List<T>();
                for (int w = 0; w < width; w++)
                {
                    container.Add(inList[ctr]);
                    ctr++;
                }
                r.Add(container);
            }

            return r;
        }


        /// <summary>
        /// Reforms a list of tensors into a single vector.
        /// </summary>
        public static T[] Concatenate<T>(List<T>[] input)
        {
            List<T> output = new List<T>();

            for (int ctr = 0; ctr < input.Length; ctr++)
            {
                output.AddRange(input[ctr]);
            }

            return output.ToArray();
        }

        public static T[] Concatenate<T>(List<T[]> input)
        {
            List<T> output = new List<T>();

            for (int ctr1 = 0; ctr1 < input.Count; ctr1++)
            {
                T[] container = input[ctr1];
                for (int ctr2 = 0; ctr2 < input[ctr1].Length; ctr2++)
                {
                    output.Add(container[ctr2]);
                }
            }

            return output.ToArray();
        }

        public static List<T> Concatenate<T>(List<List<T>> input)
        {
            List<T> output = new List<T>();

            for (int ctr = 0; ctr < input.Count; ctr++)
            {
                output.AddRange(input[ctr]);
            }

            return output;
        }


        /// <summary>
        /// Duplicates are kept, with set1's elements placed before set2's.
        /// </summary>
        public static T[] Concatenate<T>(T[] set1, T[] set2)
        {
            List<T> unionContainer = new List<T>();
            unionContainer.AddRange(set1.ToList());
            unionContainer.AddRange(set2.ToList());
            return unionContainer.ToArray();
        }

        /// <summary>Return a copy of an array that skips elements in the array.</summary>
        /// <param name="offset">The element at which copying begins.</param>
        /// <param name="stride">The interval between copying elements.</param>
        /// <param name="inArray">The array from which copying occurs.</param>
        public static T[] Skip<T>(T[] inArray, int offset, int stride)
        {
            List<T> out1 = new List<T>();
            // Starts at offset and steps by stride; for a length of 7, an offset of 1 and a stride
            // of 3, indices 1 and 4 are copied, and an offset at or past the end gives an empty
            // array.
            for (int n = offset; n < inArray.Length; n += stride)
            {
                out1.Add(inArray[n]);
            }

            return out1.ToArray();
        }
    }
}
