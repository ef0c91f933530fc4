/*
 * Gives a two-dimensional view over Tensor. Matrix<T> stores a tensor with sizes {rows, columns}
 * and turns (row, column) pairs into the index arrays Tensor expects. Matrix offers builders and
 * element-wise maps that hand the work to Tensor.Map or to a nested row-then-column loop.
 * InterpolateMatrix returns a grid whose cells hold {u, v} coordinates taken from two
 * interpolators.
 */
namespace Tensors
{
    using System;

    public class Matrix<T>
    {
        public Matrix(int inTotalRows, int inTotalColumns)
        {
            tensor = new Tensor<T>(new int[] { inTotalRows, inTotalColumns });
        }
        public Matrix(Tensor<T> inTensor)
        {
            tensor = inTensor;
        }
        /// <summary>
        /// Leaves tensor null, so it must be assigned before any accessor or property is used.
        /// </summary>
        public Matrix()
        {
        }

        public T GetComponent(int rowIndex, int colIndex)
        {
            return tensor.GetComponent(IndexesToArray(rowIndex, colIndex));
        }
        public int GetIndex(int rowIndex, int colIndex)
        {
            // Rows are stored one after another: in a 2 by 3 matrix, cell (1, 2) sits at 1*3 + 2 =
            // 5.
            return Tensor.ComponentIndex(new int[] { rowIndex, colIndex }, tensor.componentsPerDimension);
        }
        public void SetComponent(int rowIndex, int colIndex, T component)
        {
            tensor.SetComponent(IndexesToArray(rowIndex, colIndex), component);
        }

        public int[] IndexesToArray(int rowIndex, int colIndex)
        {
            return new int[] { rowIndex, colIndex };
        }

        // Convenience
        public T[] Components { get { return tensor.components; } }
        /// <summary>
        /// The row count is the first dimension size and the column count the second, matching the
        /// constructor's argument order.
        /// </summary>
        public int TotalRows { get { return tensor.componentsPerDimension[0]; } }
        public int TotalColumns { get { return tensor.componentsPerDimension[1]; } }

        public Tensor<T> tensor;
    }

    public class Matrix
    {
        /// <summary>
        /// Visits every (u, v) pair with v varying fastest, which is the same order the components
        /// are stored in.
        /// </summary>
        private static void Map(int totalU, int totalV, Action<int, int> mapFunction)
        {
            for (int u = 0; u < totalU; ++u)
            {
                for (int v = 0; v < totalV; ++v)
                {
                    mapFunction(u, v);
                }
            }
        }
        public static Matrix<T> Map<T>(int totalU, int totalV, Func<int, int, T> mapFunction)
        {
            Matrix<T> lOut = new Matrix<T>(totalU, totalV);
            // u is the row and v the column, so mapFunction runs once per cell, in storage order.
            Map(totalU, totalV, (u, v) => lOut.SetComponent(u, v, mapFunction(u, v)));

            return lOut;
        }

        public static Matrix<TOut> Map<TIn, TOut>(Matrix<TIn> inputs, Func<TIn, TOut> mapFunction)
        {
            // not the most efficient
            Tensor<TOut> outTensor = Tensor.Map<TIn, TOut>(inputs.tensor, mapFunction);
            return new Matrix<TOut>(outTensor);
        }

        public static Matrix<TOut> Map<TIn1, TIn2, TOut>(Matrix<TIn1> inputs1, TIn2 input2, Func<TIn1, TIn2, TOut> mapFunction)
        {
            // not the most efficient
            Tensor<TOut> outTensor = Tensor.Map<TIn1, TIn2, TOut>(inputs1.tensor, input2, mapFunction);
            return new Matrix<TOut>(outTensor);
        }

        public static Matrix<TOut> Map<TIn1, TIn2, TOut>(Matrix<TIn1> inputs1, Matrix<TIn2> inputs2, Func<TIn1, TIn2, TOut> mapFunction)
        {
            // Components are paired by flat position and the shape comes from inputs1 alone, so
            // both matrices need the same size.
            Tensor<TOut> outTensor = Tensor.Map<TIn1, TIn2, TOut>(inputs1.tensor, inputs2.tensor, mapFunction);
            return new Matrix<TOut>(outTensor);
        }


        public static Matrix<double[]> InterpolateMatrix(Interpolator interpolatorU, Interpolator interpolatorV)
        {
            // U becomes the row dimension and V the column dimension, and each cell holds a
            // two-element array {u, v}.
            Interpolator[] interpolators = { interpolatorU, interpolatorV };

            Tensor<double[]> tensor = Interpolator.InterpolateTensor(interpolators);
            return new Matrix<double[]>(tensor);
        }
    }
}
