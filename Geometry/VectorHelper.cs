using System;
using XnaGeometry;

namespace Geometry
{
    public class VectorHelper
    {
        /// <summary>
        /// Zero-length input divides by zero and returns NaN. The ratio is kept inside [-1, 1],
        /// where rounding could push it slightly outside and make Acos return NaN.
        /// </summary>
        public static double AngleBetweenVectors(Vector3 vector1, Vector3 vector2)
        {
            return Math.Acos(Math.Max(-1, Math.Min(1, Vector3.Dot(vector1, vector2) / (vector1.Length() * vector2.Length()))));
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
