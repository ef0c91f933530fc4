/*
 * Checks the mapping, folding and action-mapping helpers on small arrays, lists and a 2D array,
 * including what they do on empty input.
 */
using System.Collections.Generic;
using Functional;
using Xunit;

namespace Tests
{
    public class FunctionalTests
    {
        [Fact]
        public void MapsFoldsAndActionMapsWork()
        {
            var input = new[] { 1, 2, 3 };
            Assert.Equal(new[] { 2, 4, 6 }, Maps.Map(input, x => x * 2));
            // Map must return a new array and leave its input unchanged.
            Assert.Equal(new[] { 1, 2, 3 }, input);
            Assert.Equal(new List<int> { 11, 12 }, Maps.Map(new List<int> { 1, 2 }, 10, (x, y) => x + y));
            Assert.Equal(6, Folds.Fold(input, (a, b) => a + b));
            // FoldToSegments folds each neighbouring pair: (1, 4) gives 3 and (4, 9) gives 5, so n
            // items give n-1 results.
            Assert.Equal(new[] { 3, 5 }, Folds.FoldToSegments(new[] { 1, 4, 9 }, (a, b) => b - a));
            var seen = new List<int>();
            ActionMaps.Map(new List<int> { 4, 5 }, x => seen.Add(x));
            Assert.Equal(new List<int> { 4, 5 }, seen);
            Assert.Equal(new[,] { { 2, 3 }, { 4, 5 } }, MatrixMaps.Map(new[,] { { 1, 2 }, { 3, 4 } }, 1, (x, y) => x + y));
        }

        [Fact]
        public void EmptyInputsFollowTheirRules()
        {
            // On an empty array, both AllTrue and AllFalse are expected to return false.
            Assert.False(Folds.AllTrue(new bool[0]));
            Assert.False(Folds.AllFalse(new bool[0]));
            Assert.True(Folds.AnyFalse(new[] { true, false }));
            // A single item has no neighbouring pair, so no segments come out.
            Assert.Empty(Folds.FoldToSegments<int, int>(new[] { 1 }, (a, b) => a + b));
            // Folding an empty array is expected to throw IndexOutOfRangeException rather than
            // return a default.
            Assert.Throws<System.IndexOutOfRangeException>(() => Folds.Fold(new int[0], (a, b) => a + b));
        }
    }
}
