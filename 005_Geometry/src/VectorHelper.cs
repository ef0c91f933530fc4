using System;
using XnaGeometry;

namespace Geometry
{
    public class VectorHelper
    {
        /// <summary>
        /// Zero-length input divides by zero and returns NaN. Rounding can push the ratio slightly
        /// outside [-1, 1], which also makes Acos return NaN.
        /// </summary>
        public static double AngleBetweenVectors(Vector3 vector1, Vector3 vector2)
        {
            return Math.Acos(Vector3.Dot(vector1, vector2) / (vector1.Length() * vector2.Length()));
        }

        public static bool ContainsNan(Vector3 inVector)
        {
            if (Double.IsNaN(inVector.X)) return true;
            if (Double.IsNaN(inVector.Y)) return true;
            if (Double.IsNaN(inVector.Z)) return true;
            return false;
        }
    }

}
