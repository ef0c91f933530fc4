/*
 * Holds an n-dimensional array of values in one flat array, with the last index varying fastest.
 * Tensor<T> keeps that flat array together with the size of each dimension. The static Tensor
 * class works out the index arithmetic, counts components, maps functions over components, and
 * builds tensors whose cells hold their own index tuples. Interpolator, Matrix and Voxels rely on
 * IndexTensor producing tuples in the same order that ComponentIndex lays cells out.
 */
namespace Tensors
{
    using System;
    using System.Linq;

    public class Tensor<T>
    {
        public Tensor()
        {
        }

        public Tensor(int[] inComponentsPerDimension)
        {
            // makes the assumption that dimensionality will not change after construction
            // and changing the size ones created is an invalid operation for now
            componentsPerDimension = Functional.Maps.Map<int> (inComponentsPerDimension);
            // The count is the product of the sizes: {2,3} gives 6, an empty size array gives 1,
            // and any zero size gives 0.
            components = new T[Tensor.TotalComponentsFromDimensionSizes (componentsPerDimension)];
        }
        public int TotalComponents
        {
            // Recomputed from the sizes on every call rather than read from components.Length.
            get{ return Tensor.TotalComponentsFromDimensionSizes (componentsPerDimension); }
        }

        public int Dimensions { get { return componentsPerDimension.Length;  } }

        public T GetComponent(int[] indexes)
        {
            return Tensor.GetComponent(indexes, components, componentsPerDimension);
        }

        public void SetComponent(int[] indexes, T value)
        {
            Tensor.SetComponent(indexes, value, ref components, componentsPerDimension);
        }

        // Member variables
        public T[] components;

        // Support Tensors
        public int[] componentsPerDimension; // For parameter {U,V} = {2,3} would be {2,3} for (U,V)
    }

    public class Tensor
    {
        // Functional programming
        public static Tensor<TOut> Map<TIn, TOut>(Tensor<TIn> inputValues, Func<TIn, TOut> mapFunction)
        {
            // The shape comes from the input, and each output component is the mapped input
            // component at the same flat position.
            return new Tensor<TOut>() { componentsPerDimension = Functional.Maps.Map<int>(inputValues.componentsPerDimension), components = Functional.Maps.Map<TIn, TOut>(inputValues.components, mapFunction) };
        }
        public static Tensor<TOut> Map<TIn1, TIn2, TOut>(Tensor<TIn1> inputValues1, TIn2 inputValue2, Func<TIn1, TIn2, TOut> mapFunction)
        {
            return new Tensor<TOut>() { componentsPerDimension = Functional.Maps.Map<int>(inputValues1.componentsPerDimension), components = Functional.Maps.Map<TIn1, TIn2, TOut>(inputValues1.components, inputValue2, mapFunction) };
        }
        public static Tensor<TOut> Map<TIn1, TIn2, TOut>(Tensor<TIn1> inputValues1, Tensor<TIn2> inputValues2, Func<TIn1, TIn2, TOut> mapFunction)
        {
            // Components are combined by flat position and the shape comes from inputValues1
            // alone, so both inputs need matching sizes.
            return new Tensor<TOut>() { componentsPerDimension = Functional.Maps.Map<int>(inputValues1.componentsPerDimension), components = Functional.Maps.Map<TIn1, TIn2, TOut>(inputValues1.components, inputValues2.components, mapFunction) };
        }

        // Convenience
        public static int TotalComponentsFromDimensionSizes(int[] inComponentsPerDimension)
        {
            int totalComponents = 1;
            for(int i = 0; i < inComponentsPerDimension.Length; ++i)
            {
                totalComponents *= inComponentsPerDimension[i];
            }
            return totalComponents;
        }

        public static T GetComponent<T>(int[] indexes, T[] components, int[] inComponentsPerDimension)
        {
            return components[ComponentIndex(indexes, inComponentsPerDimension)];
        }

        public static void SetComponent<T>(int[] indexes, T value, ref T[] components, int[] inComponentsPerDimension)
        {
            components[ComponentIndex(indexes, inComponentsPerDimension)] = value;
        }

        /// <summary>
        /// Each index must lie below its own dimension size. This is not checked here, so an
        /// out-of-range index lands on another cell or beyond the array.
        /// </summary>
        public static int ComponentIndex(int[] indexes, int[] inComponentsPerDimension)
        {
            int componentIndex = 0;
            int mulTerm = 1;
            // Walks from the last dimension, with mulTerm as the current stride. Sizes {2,3} and
            // indexes {1,2}: i = 1 adds 1*2 and sets mulTerm to 3, then i = 0 adds 3*1, giving 5.
            for(int i = indexes.Length - 1; i >= 0; --i)
            {
                componentIndex += mulTerm * indexes[i];
                mulTerm *= inComponentsPerDimension[i];
            }
            return componentIndex;
        }

        public static Tensor<int[]> IndexTensor(int[] inComponentsPerDimension)
        {
            int[] curIndexes = new int[inComponentsPerDimension.Length];
            int totalComponents = TotalComponentsFromDimensionSizes(inComponentsPerDimension);

            var outputIndexes = new Tensor<int[]>();
            // The caller's size array is stored as is, so the result shares that array with the
            // caller.
            outputIndexes.componentsPerDimension = inComponentsPerDimension;
            outputIndexes.components = new int[totalComponents][];

            // Starting the last index at -1 lets the first increment yield all zeros. With no
            // dimensions, curIndexes is empty and setting that index throws.
            int componentIndex = 0;
            // increment first value, start from the back
            curIndexes[curIndexes.Length - 1] = -1;
            // then call the for loop for the rest
            for (componentIndex = 0; componentIndex < totalComponents; ++componentIndex)
            {
                // Works like an odometer: it bumps the last index, and when that reaches its size
                // it resets it to 0 and carries left. Sizes {2,3} yield {0,0}, {0,1}, {0,2},
                // {1,0}, {1,1}, {1,2}.
                for (int DimensionDepth = inComponentsPerDimension.Length - 1; DimensionDepth >= 0; --DimensionDepth)
                {
                    curIndexes[DimensionDepth]++;
                    if (curIndexes[DimensionDepth] == inComponentsPerDimension[DimensionDepth])
                    {
                        curIndexes[DimensionDepth] = 0;
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }
                // curIndexes keeps changing on later passes, so each cell takes the result of Map
                // on it rather than curIndexes itself.
                outputIndexes.components[componentIndex] = Functional.Maps.Map<int>(curIndexes);
            }

            // iterate: for x in array, going down, array[d].count > currentIndex[d], currentIndex[d]++, break, else continue setting to zero, until end.

            return outputIndexes;
        }
    }
}
