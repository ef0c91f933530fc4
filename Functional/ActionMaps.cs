/*
 * Runs an action on each element of an array or list, in index order, and builds no result.
 * Overloads pass each element alone, with one fixed second argument, or paired by index with the
 * element at the same position of a second array or list.
 */
using System.Collections.Generic;
using System;

namespace Functional
{
    public static class ActionMaps
    {

        public static void Map<T>(T[] passMe1, Action<T> mapFunction)
        {

            for (int i = 0; i < passMe1.Length; i++)
            {
                mapFunction(passMe1[i]);
            }

        }

        public static void Map<T1, T2>(T1[] passMe1, T2 passMe2, Action<T1, T2> mapFunction)
        {

            for (int i = 0; i < passMe1.Length; i++)
            {
                mapFunction(passMe1[i], passMe2);
            }

        }

        /// <summary>
        /// The count comes from passMe1 only, so passMe2 needs at least as many elements, and any
        /// extra ones are never visited.
        /// </summary>
        public static void MapTwoArrays<T1, T2>(T1[] passMe1, T2[] passMe2, Action<T1, T2> mapFunction)
        {
            for (int i = 0; i < passMe1.Length; i++)
            {
                mapFunction(passMe1[i], passMe2[i]);
            }
        }

        /// <summary>
        /// This is declared as an extension method, so it can be called as list.Map(action).
        /// </summary>
        public static void Map<T>(this List<T> modifyMe, Action<T> function)
        {
            for (int i = 0; i < modifyMe.Count; i++)
            {
                function(modifyMe[i]);
            }
        }

        //Symmetric Version of Map with a scalar in the second position (T2).

        public static void Map<T1, T2>(List<T1> passMe1, T2 passMe2, Action<T1, T2> function)
        {
            for (int i = 0; i < passMe1.Count; i++)
            {
                function(passMe1[i], passMe2);
            }
        }
        
        /// <summary>
        /// Pairing follows the same rule as the array version above: inList passMe2 must hold at
        /// least passMe1.Count items.
        /// </summary>
        public static void MapTwoArrays<T1, T2>(List<T1> passMe1, List<T2> passMe2, Action<T1, T2> function)
        {
            for (int i = 0; i < passMe1.Count; i++)
            {
                function(passMe1[i], passMe2[i]);
            }

        }

    }


}
