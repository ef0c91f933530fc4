/*
 * Builds new arrays and lists by calling a function for each element or each slot and storing what
 * it returns; the inputs are not changed. Generator overloads fill a requested count of slots, and
 * one-to-one overloads transform each element. Two-input overloads either pair elements by index
 * or repeat one fixed second argument, and their results have the length of the first input.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Functional
{
    public static class Maps
    {

        // Zero input mappings
        public static T[] Map<T>(int totalGenerations) where T : new()
        {
            // Each slot gets its own new T(), so reference-type elements are distinct objects, and
            // a negative count makes the allocation throw.
            T[] results = new T[totalGenerations];
            for (int i = 0; i < totalGenerations; i++)
            {
                results[i] = new T();
            }
            return results;
        }

        public static T[] Map<T>(int totalGenerations, Func<T> generationFunction)
        {
            T[] results = new T[totalGenerations];
            for (int i = 0; i < totalGenerations; i++)
            {
                // The generator is invoked once per slot rather than once overall, so a generator
                // that returns different values on each call fills the slots with different
                // values.
                results[i] = generationFunction.Invoke();
            }
            return results;
        }

        // One input mapping
        public static T2[] Map<T1, T2>(T1 in1, int totalGenerations, Func<T1, T2> generationFunction)
        {
            T2[] results = new T2[totalGenerations];
            for (int i = 0; i < totalGenerations; i++)
            {
                // in1 is passed unchanged to every call, so with three slots the function runs
                // three times on the same input.
                results[i] = generationFunction.Invoke(in1);
            }
            return results;
        }

        //Two input Mappings
        public static T3[] Map<T1, T2, T3>(T1 in1, T2 in2, int totalGenerations, Func<T1, T2, T3> generationFunction)
        {
            T3[] results = new T3[totalGenerations];
            for (int i = 0; i < totalGenerations; i++)
            {
                results[i] = generationFunction.Invoke(in1, in2);
            }
            return results;
        }

        public static T[] Map<T>(T input)
        {
            T[] results = { input };
            return results;
        }

        public static T[] Map<T>(T[] inputs)
        {
            T[] results = new T[inputs.Length];
            // CopyTo gives a new array of the same length, but reference-type elements are shared
            // with the input, not cloned.
            inputs.CopyTo(results, 0);
            return results;
        }

        //One-to-one mapping:

        public static TOut[] Map<TIn, TOut>(this TIn[] inputs, Func<TIn, TOut> mapFunction)
        {

            // This is an extension on arrays, so arr.Map(f) works, and output slot i holds f
            // applied to input slot i.
            TOut[] results = new TOut[inputs.Length];

            for (int i = 0; i < inputs.Length; i++)
            {
                results[i] = mapFunction(inputs[i]);
            }

            return results;
        }
        
        // One input, where one is scalar (mapping from set of inputs / single input)
        public static TOut[] Map<TIn1, TIn2, TOut>(TIn1[] inputs, TIn2 input, Func<TIn1, TIn2, TOut> mapFunction)
        {

            TOut[] results = new TOut[inputs.Length];

            for (int i = 0; i < inputs.Length; i++)
            {
                results[i] = mapFunction(inputs[i], input);
            }

            return results;
        }

        //Two-to-one mapping

        public static TOut[] Map<TIn1, TIn2, TOut>(TIn1[] inputs1, TIn2[] inputs2, Func<TIn1, TIn2, TOut> mapFunction)
        {
            // The length is taken from inputs1, so inputs2 needs at least as many elements. For
            // [1, 2] and [10, 20, 30] with addition the result is [11, 22].
            TOut[] results = new TOut[inputs1.Length];

            for (int i = 0; i < inputs1.Length; i++)
            {
                results[i] = mapFunction(inputs1[i], inputs2[i]);
            }

            return results;


        }

        //Symmetric version of the above

        public static TOut[] MapTwoArrays<TIn1, TIn2, TOut>(TIn1[] inputs1, TIn2[] inputs2, Func<TIn1, TIn2, TOut> mapFunction)
        {

            // Gives the same result as the two-array Map above; the separate name selects pairwise
            // behaviour explicitly.
            TOut[] results = new TOut[inputs1.Length];

            for (int i = 0; i < inputs1.Length; i++)
            {
                results[i] = mapFunction(inputs1[i], inputs2[i]);
            }

            return results;

        }


        public static List<T2> Map<T1, T2>(this List<T1> inList, Func<T1, T2> function)
        {
 
            // The output list is filled by appending, so it has inList.Count elements in the same
            // order, and inList is left as it is.
            List<T2> outList = new List<T2>();

            T2 temp;

            for (int j = 0; j < inList.Count; j++)
            {
                    temp = function(inList[j]);

                    outList.Add(temp);
            }


            return outList;

        }

        public static List<T3> Map<T1, T2, T3>(List<T1> inList1, T2 inScalar, Func<T1, T2, T3> function)
        {
            
            List<T3> outList = new List<T3>();

            T3 temp;

            for (int i = 0; i < inList1.Count; i++)
            {
                    temp = function(inList1[i], inScalar);
                    outList.Add(temp);
            }

            return outList;

        }

        // WARNING: IDENTICAL TO MapTwoArrays - get over it!
        public static List<T3> Map<T1, T2, T3>(List<T1> inList1, List<T2> inList2, Func<T1, T2, T3> function)
        {

            List<T3> outList = new List<T3>();

            T3 temp;

            // Pairs items by index up to inList1.Count, so inList2 must be at least that long.
            for (int i = 0; i < inList1.Count; i++)
            {
                    temp = function(inList1[i], inList2[i]);

                    outList.Add(temp);

            }


            return outList;
        }

        public static List<T3> MapTwoArrays<T1, T2, T3>(List<T1> inList1, List<T2> inList2, Func<T1, T2, T3> function)
        {

            List<T3> outList = new List<T3>();

            T3 temp;

            for (int i = 0; i < inList1.Count; i++)
            {
                temp = function(inList1[i], inList2[i]);

                outList.Add(temp);

            }


            return outList;
        }


    }
}
