/*
 * Covers the general helpers: a serialization-based deep clone, mixed-radix counting and cartesian
 * products, splitting and joining arrays, strided picks and interleaving, set operations, ties and
 * midpoints over doubles, name-to-index lookups, and pair enumeration.
 */
using System;
using System.Collections.Generic;
using Logic;
using Xunit;

namespace Tests
{
    public class LogicTests
    {
        /// <summary>
        /// Clone needs the Serializable attribute; NotSerializable lacks it, and Clone is expected
        /// to throw ArgumentException for it.
        /// </summary>
        [Serializable]
        public class Holder { public List<int> values = new List<int>(); }

        public class NotSerializable { }

        [Fact]
        public void CloneGivesAnIndependentCopyAndRejectsUnserializableTypes()
        {
            var source = new Holder();
            source.values.Add(1);
            var copy = Cloners.Clone(source);
            // Adding to the copy's list must leave the source's list unchanged, so the list itself
            // is copied.
            copy.values.Add(2);
            Assert.Equal(new List<int> { 1 }, source.values);
            Assert.Equal(new List<int> { 1, 2 }, copy.values);
            Assert.Throws<ArgumentException>(() => Cloners.Clone(new NotSerializable()));
        }

        [Fact]
        public void CombinatoricsCountLastColumnFastest()
        {
            var rows = Combinatorics.NBaseIndexes(new[] { 2, 3 });
            // Counting with radices 2 and 3 moves the last digit fastest and gives 2 × 3 = 6 rows.
            Assert.Equal(new[] { new[] { 0, 0 }, new[] { 0, 1 }, new[] { 0, 2 }, new[] { 1, 0 }, new[] { 1, 1 }, new[] { 1, 2 } }, rows);
            var sets = Combinatorics.CombinatoricSets(new List<List<string>> { new List<string> { "a", "b" }, new List<string> { "x" } });
            Assert.Equal(new[] { new List<string> { "a", "x" }, new List<string> { "b", "x" } }, sets);
            // An empty inner list leaves no combination at all.
            Assert.Empty(Combinatorics.CombinatoricSets(new List<List<string>> { new List<string> { "a" }, new List<string>() }));
        }

        [Fact]
        public void ConcatenationsSplitAndJoin()
        {
            var chunks = Concatenations.UnConcatenate(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 }, 4);
            // Chunks of 4 from 10 items leave a final chunk of 2, and Concatenate puts them back
            // in order.
            Assert.Equal(new[] { new[] { 1, 2, 3, 4 }, new[] { 5, 6, 7, 8 }, new[] { 9, 10 } }, chunks);
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 }, Concatenations.Concatenate(chunks));
            var grid = Concatenations.UnConcatenate(new List<int> { 1, 2, 3, 4, 5, 6 }, 3, 2);
            Assert.Equal(new List<int> { 4, 5, 6 }, grid[1]);
            // The pick starts at index 1 and steps by 2, giving 2, 4, 6.
            Assert.Equal(new[] { 2, 4, 6 }, Concatenations.Skip(new[] { 1, 2, 3, 4, 5, 6 }, 1, 2));
            // Merge interleaves the two arrays item by item.
            Assert.Equal(new[] { 1, 4, 2, 5 }, Merges.Merge(new[] { 1, 2 }, new[] { 4, 5 }));
        }

        [Fact]
        public void SetsDoublesIndexingAndPairs()
        {
            // The order is that of binary counting with the first element as the high bit: 00, 01,
            // 10, 11.
            Assert.Equal(new[] { new int[0], new[] { 2 }, new[] { 1 }, new[] { 1, 2 } }, Set.PowerSet(new[] { 1, 2 }));
            Assert.Equal(new[] { 1, 2, 3 }, Set.Union(new[] { 1, 2 }, new[] { 2, 3 }));
            Assert.Equal(new[] { 1, 3 }, Set.SymmetricDifference(new[] { 1, 2 }, new[] { 2, 3 }));
            Assert.True(Set.IsSubSet(new[] { 2 }, new[] { 1, 2 }));
            Assert.True(Set.IsSubSet(new int[0], new[] { 1 }));
            // Of two equal maxima, the first index is expected.
            Assert.Equal(1, Doubles.MaxIndex(new List<double> { 1, 5, 5 }));
            Assert.Equal(4, Doubles.Mid(2, 6));
            // Each name gets its index in the first list, or -1 when the name is not found.
            Assert.Equal(new List<int> { 1, -1 }, Indexing.NamesToIndexes(new List<string> { "a", "b" }, new List<string> { "b", "z" }));
            Assert.Equal(new List<string> { "c", "a" }, Indexing.IndicesToArray(new List<string> { "a", "b", "c" }, new List<int> { 2, 0 }));
            Assert.Equal(3, NBody.Pairs(new[] { 1, 2, 3 }).Length);
            Assert.Equal(6, NBody.OrderedPairs(new[] { 1, 2, 3 }).Length);
            // Unordered pairs (1, 2), (1, 3) and (2, 3) sum to 3, 4 and 5; ordered pairs count
            // both directions, giving 6.
            Assert.Equal(new[] { 3, 4, 5 }, NBody.PairResults(new[] { 1, 2, 3 }, (a, b) => a + b));
            var detector = new PairDetector<int>();
            detector.Add(1, 2);
            detector.Add(2, 1);
            // Both (1, 2) and (2, 1) are expected to be kept as separate entries.
            Assert.Equal(2, detector.list.Count);
        }
    }
}
