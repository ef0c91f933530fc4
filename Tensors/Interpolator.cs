/*
 * Samples evenly spaced values over a range and spreads them across several axes. Interpolate
 * turns one interpolator into segments+1 points from start to end, with both ends included.
 * InterpolateTensor builds a shape from each axis's TotalPoints and pairs it with
 * Tensor.IndexTensor. It then looks each index tuple up in the per-axis point arrays, so every
 * cell holds its coordinate on each axis.
 */
namespace Tensors
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class Interpolator
    {
        public Interpolator(double inStart, double inEnd, int inSegments)
        {
            this.start = inStart;
            this.end = inEnd;
            this.segments = inSegments;
        }

        public Interpolator()
        {
        }

        public static double[] Interpolate(Interpolator interpolator)
        {
            // With no segments there is no step, so the single point is the midpoint: start -0.5
            // and end 0.5 give {0}, which agrees with TotalPoints being 1.
            if (interpolator.segments == 0)
            {
                return new double[] { (interpolator.end - interpolator.start) / 2.0 + interpolator.start };
            }
            else
            {
                // Example: start 0, end 1 and segments 4 give step 0.25 and the points {0, 0.25,
                // 0.5, 0.75, 1}.
                double stepSize = (interpolator.end - interpolator.start) / (interpolator.segments);
                int[] indexes = InterpolateIndexes(interpolator);
                double[] output = Functional.Maps.Map<int, double>(indexes, x => interpolator.start + Convert.ToDouble(x) * stepSize);
                return output;
            }
        }

        public static int[] InterpolateIndexes(Interpolator interpolator)
        {
            return Enumerable.Range(0, interpolator.segments + 1).ToArray();
        }

        public int TotalPoints { get { return segments + 1; } }


        public static List<double[]> Interpolate(Interpolator[] interpolators)
        {
            var vectorList = interpolators.ToList();
            var vectors = Functional.Maps.Map<Interpolator, double[]>(vectorList, (Interpolator x) => Interpolate(x));
            return vectors;
        }


        public static Tensor<double[]> InterpolateTensor(int totalDimensions, Interpolator interpolator)
        {
            // Every axis gets this same instance, so all dimensions share one range and point
            // count.
            Interpolator[] interpolators = Functional.Maps.Map<Interpolator>(totalDimensions, () => interpolator);
            return InterpolateTensor(interpolators);
        }

        public static Tensor<double[]> InterpolateTensor(Interpolator[] interpolators)
        {
            int[] dimensionSizes = Functional.Maps.Map<Interpolator, int>(interpolators, (Interpolator x) => x.TotalPoints);
            Tensor<int[]> indexTensor = Tensor.IndexTensor(dimensionSizes);

            List<double[]> interpolatedVectors = Interpolate(interpolators);

            var outputTensor = new Tensor<double[]>(dimensionSizes);

            // Both tensors share the sizes, and IndexTensor emits tuples in ComponentIndex order,
            // so position i is the same cell in each. With U over [0,1] in 2 segments and V over
            // [0,2] in 1, cell {1,1} gets {0.5, 2}.
            for (int i = 0; i < indexTensor.TotalComponents; ++i)
            {
                outputTensor.components[i] = IndexesToDoubles(indexTensor.components[i], interpolatedVectors);
            }

            return outputTensor;
        }

        static double[] IndexesToDoubles(int[] inIndexes, List<double[]> interpolatedVectors)
        {
            var output = new double[inIndexes.Length];
            for (int i = 0; i < inIndexes.Length; ++i)
            {
                int index = inIndexes[i];
                double[] interpolation = interpolatedVectors[i];
                output[i] = interpolation[index];
            }
            return output;
        }

        // Fields
        public double start = -0.5;
        /// <summary>
        /// These defaults serve the parameterless constructor: -0.5 to 0.5 in 10 segments gives 11
        /// points spaced 0.1.
        /// </summary>
        public double end = 0.5;
        public int segments = 10;
    }
}
