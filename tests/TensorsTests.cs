/*
 * Checks row-major indexing of tensors and the evenly spaced grids that interpolators fill into
 * one, two and three dimensional tensors.
 */
using Tensors;
using Xunit;

namespace Tests
{
    public class TensorsTests
    {
        [Fact]
        public void TensorIndexesAreRowMajor()
        {
            // Index (1, 2) in shape 2 by 3 maps to 1 × 3 + 2 = 5.
            Assert.Equal(5, Tensor.ComponentIndex(new[] { 1, 2 }, new[] { 2, 3 }));
            var indexes = Tensor.IndexTensor(new[] { 2, 3 });
            Assert.Equal(new[] { 1, 0 }, indexes.components[3]);
            var tensor = new Tensor<int>(new[] { 2, 3 });
            tensor.SetComponent(new[] { 1, 2 }, 7);
            Assert.Equal(7, tensor.components[5]);
            // A tensor with no dimensions still holds one component.
            Assert.Equal(1, new Tensor<int>(new int[0]).TotalComponents);
        }

        [Fact]
        public void InterpolatorsBuildGrids()
        {
            // Step counts of 2 and 0 give three points and the single midpoint.
            Assert.Equal(new[] { 0.0, 0.5, 1.0 }, Interpolator.Interpolate(new Interpolator(0, 1, 2)));
            Assert.Equal(new[] { 2.0 }, Interpolator.Interpolate(new Interpolator(1, 3, 0)));
            var matrix = Matrix.InterpolateMatrix(new Interpolator(0, 1, 1), new Interpolator(0, 2, 2));
            Assert.Equal(new[] { 1.0, 2.0 }, matrix.GetComponent(1, 2));
            var voxels = Voxels.InterpolateVoxels(new Interpolator(0, 1, 1), new Interpolator(0, 1, 1), new Interpolator(0, 2, 2));
            // A grid of 2 by 2 by 3 points gives 12 voxels, each holding its own coordinates.
            Assert.Equal(12, voxels.tensor.TotalComponents);
            Assert.Equal(new[] { 1.0, 0.0, 2.0 }, voxels.GetComponent(1, 0, 2));
            Assert.Equal(voxels.GetComponent(1, 0, 2), voxels.Components[voxels.GetIndex(1, 0, 2)]);
            // Summing the coordinates at (1, 0, 2) gives 3.
            var sums = Voxels.Map(voxels, x => x[0] + x[1] + x[2]);
            Assert.Equal(3.0, sums.GetComponent(1, 0, 2));
        }
    }
}
