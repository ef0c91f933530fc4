/*
 * Three-dimensional counterpart of Matrix. Voxels<T> wraps a tensor with sizes {X, Y, Z} and turns
 * (x, y, z) triples into index arrays. Voxels provides the same builders and element-wise maps,
 * handing the work to Tensor.Map or to a triple nested loop. InterpolateVoxels fills a grid whose
 * cells hold {u, v, w} coordinates taken from three interpolators.
 */
namespace Tensors
{
    using System;

    public class Voxels<T>
    {
        public Voxels(int inTotalX, int inTotalY, int inTotalZ)
        {
            tensor = new Tensor<T>(new int[] { inTotalX, inTotalY, inTotalZ });
        }
        public Voxels(Tensor<T> inTensor)
        {
            tensor = inTensor;
        }
        /// <summary>
        /// Leaves tensor null, so it must be assigned before any accessor or property is used.
        /// </summary>
        public Voxels()
        {
        }

        public T GetComponent(int xIndex, int yIndex, int zIndex)
        {
            return tensor.GetComponent(IndexesToArray(xIndex, yIndex, zIndex));
        }
        public int GetIndex(int xIndex, int yIndex, int zIndex)
        {
            // z varies fastest: in a 2 by 3 by 4 grid, (1, 2, 3) sits at (1*3 + 2)*4 + 3 = 23,
            // which is the last cell.
            return Tensor.ComponentIndex(new int[] { xIndex, yIndex, zIndex }, tensor.componentsPerDimension);
        }
        public void SetComponent(int xIndex, int yIndex, int zIndex, T component)
        {
            tensor.SetComponent(IndexesToArray(xIndex, yIndex, zIndex), component);
        }

        public int[] IndexesToArray(int xIndex, int yIndex, int zIndex)
        {
            return new int[] { xIndex, yIndex, zIndex };
        }

        // Convenience
        public T[] Components { get { return tensor.components;  } }
        /// <summary>
        /// The sizes come back in constructor order: x first, then y, then z.
        /// </summary>
        public int TotalX { get { return tensor.componentsPerDimension[0]; } }
        public int TotalY { get { return tensor.componentsPerDimension[1]; } }
        public int TotalZ { get { return tensor.componentsPerDimension[2]; } }

        public Tensor<T> tensor;
    }

    public class Voxels
    {
        /// <summary>
        /// w is the innermost loop, so cells are visited in the order they are stored.
        /// </summary>
        private static void Map(int totalU, int totalV, int totalW, Action<int, int, int> mapFunction)
        {
            for (int u = 0; u < totalU; ++u)
            {
                for (int v = 0; v < totalV; ++v)
                {
                    for (int w = 0; w < totalW; ++w)
                    {
                        mapFunction(u, v, w);
                    }
                }
            }
        }

        public static Voxels<T> Map<T>(int totalU, int totalV, int totalW, Func<int, int, int, T> mapFunction)
        {
            Voxels<T> lOut = new Voxels<T>(totalU, totalV, totalW);
            // u, v and w become x, y and z, and mapFunction runs once per cell.
            Map(totalU, totalV, totalW, (u, v, w) => lOut.SetComponent(u, v, w, mapFunction(u, v, w)));

            return lOut;
        }

        public static Voxels<TOut> Map<TIn, TOut>(Voxels<TIn> inputs, Func<TIn, TOut> mapFunction)
        {
            // not the most efficient
            Tensor<TOut> outTensor = Tensor.Map<TIn, TOut>(inputs.tensor, mapFunction);
            return new Voxels<TOut>(outTensor);
        }

        /// <summary>
        /// The same single input2 value is passed alongside every component.
        /// </summary>
        public static Voxels<TOut> Map<TIn1, TIn2, TOut>(Voxels<TIn1> inputs1, TIn2 input2, Func<TIn1, TIn2, TOut> mapFunction)
        {
            // not the most efficient
            Tensor<TOut> outTensor = Tensor.Map<TIn1, TIn2, TOut>(inputs1.tensor, input2, mapFunction);
            return new Voxels<TOut>(outTensor);
        }

        public static Voxels<TOut> Map<TIn1, TIn2, TOut>(Voxels<TIn1> inputs1, Voxels<TIn2> inputs2, Func<TIn1, TIn2, TOut> mapFunction)
        {
            // Components pair by flat position and the shape comes from inputs1 alone, so both
            // grids need the same size.
            Tensor<TOut> outTensor = Tensor.Map<TIn1, TIn2, TOut>(inputs1.tensor, inputs2.tensor, mapFunction);
            return new Voxels<TOut>(outTensor);
        }


        public static Voxels<double[]> InterpolateVoxels(Interpolator interpolatorU, Interpolator interpolatorV, Interpolator interpolatorW)
        {
            // Each cell holds a three-element array {u, v, w}, one value taken from each axis.
            Interpolator[] interpolators = { interpolatorU, interpolatorV, interpolatorW };

            Tensor<double[]> tensor = Interpolator.InterpolateTensor(interpolators);
            return new Voxels<double[]>(tensor);
        }
    }
}
