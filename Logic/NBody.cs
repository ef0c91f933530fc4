/*
 * Builds pairs of array elements and applies a two-argument function to each unordered pair. For n
 * elements, OrderedPairs gives n * (n - 1) pairs, both directions, and Pairs gives n * (n - 1) / 2
 * pairs with i < j. PairResults calls Pairs, so the function runs once for each unordered pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Functional;

namespace Logic
{
    public class NBody
    {
        public static Tuple<T, T>[] OrderedPairs<T>(T[] particles)
        {
            List<Tuple<T, T>> pairs = new List<Tuple<T, T>>();
            for (int i = 0; i < particles.Length; i++)
            {
                for (int j = 0; j < particles.Length; j++)
                {
                    // Pairs are skipped by position, not by value, so equal values at different
                    // positions are still paired.
                    if (i != j)
                    {
                        Tuple<T, T> newTuple = new Tuple<T, T>(
                            particles[i],
                            particles[j]);
                        pairs.Add(newTuple);
                    }
                }
            }

            return pairs.ToArray();
        }

        public static Tuple<T, T>[] Pairs<T>(T[] particles)
        {
            List<Tuple<T, T>> pairs = new List<Tuple<T, T>>();
            // For n = 3 this yields (0,1), (0,2) and (1,2); an empty or single-element array gives
            // no pairs because the outer loop never runs.
            for (int i = 0; i < particles.Length - 1; i++)
            {
                for (int j = i + 1; j < particles.Length; j++)
                {
                    Tuple<T, T> newTuple = new Tuple<T, T>(
                        particles[i],
                        particles[j]);
                    pairs.Add(newTuple);
                }
            }
        
            return pairs.ToArray();
        }


        /// <summary>
        /// Apply a function to every pair of particles in a system and return
        /// the result as an array.
        /// </summary>
        public static TResult[] PairResults<
            TParticle, 
            TResult>(
            TParticle[] particles, 
            Func<TParticle, TParticle, TResult> action)
        {
            // The action gets Item1 as the earlier element and Item2 as the later one.
            Tuple<TParticle, TParticle>[] pairs = Pairs(particles);
            TResult[] res = Maps.Map(
                pairs,
                x => action(x.Item1, x.Item2));
            return res;
        }
    }
}
