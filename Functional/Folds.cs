/*
 * Reduces arrays to one value or to a shorter array. Fold combines elements left to right into one
 * result, and FoldToSegments applies a function to each neighbouring pair. Four boolean tests
 * check an array for true or false entries, stopping at the first element that decides the answer.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Functional
{
    public class Folds
    {
        /// <summary>
        /// Starts from the first element, so an empty array throws. For [1, 2, 3] with addition the
        /// result is (1 + 2) + 3 = 6, and a one-element array returns that element untouched.
        /// </summary>
        public static T Fold<T>(T[] inputs, Func<T, T, T> foldFunction)
        {
            T result = inputs[0];
            for (int i = 1; i < inputs.Length; i++)
            {
                result = foldFunction(result, inputs[i]);
            }
                
            return result;

        }

        public static T2[] FoldToSegments<T1, T2>(T1[] inputs, Func<T1, T1, T2> foldFunction)
        {

            List<T2> holder = new List<T2>();

            // The loop stops one short of the end so that inputs[i + 1] stays in range. n inputs
            // give n - 1 results, so [1, 4, 9] with (a, b) => b - a gives [3, 5], and zero or one
            // input gives an empty array.
            for (int i = 0; i < inputs.Length - 1; i++)
            {
                T2 temp = foldFunction(inputs[i], inputs[i + 1]);
                holder.Add(temp);
            }

            return holder.ToArray();
        }

        public static bool AnyTrue(bool[] inList)
        {
            // Each of the four tests returns false for an empty array, so an empty array counts as
            // neither all true nor all false.
            if (inList.Length == 0)
            {
                return false;
            }


            for (int i = 0; i < inList.Length; i++)
            {
                if (inList[i])
                { 
                return true;
                }
            }

            return false;
        }

        public static bool AllTrue(bool[] inList)
        {
            if (inList.Length == 0)
            {
                return false;
            }

            for (int i = 0; i < inList.Length; i++)
            {
                if (!(inList[i]))
                { 
                return false;
                }
            }

            return true;
        }

        public static bool AnyFalse(bool[] inList)
        {
            if (inList.Length == 0)
            {
                return false;
            }

            for (int i = 0; i < inList.Length; i++)
            {
                if (false == inList[i])
                {
                    return true;
                }
            }

            return false;
        }

        public static bool AllFalse(bool[] inList)
        {
            if (inList.Length == 0)
            {
                return false;
            }

            for (int i = 0; i < inList.Length; i++)
            {
                if (inList[i])
                {
                    return false;
                }
            }

            return true;
        }


    }

}
