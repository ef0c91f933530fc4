// Stand-in for XnaGeometry, an outside double-precision math library: the members this project
// calls, doing the real math.
using System;

namespace XnaGeometry
{
    [Serializable]
    public struct Quaternion
    {
        public double X, Y, Z, W;

        /// <summary>The rotation of a row-vector matrix; axis-angle (a, t) gives (a sin(t/2), cos(t/2)).</summary>
        public static Quaternion CreateFromRotationMatrix(Matrix m)
        {
            var q = new Quaternion();
            double trace = m.M11 + m.M22 + m.M33, s;
            if (trace > 0)
            {
                s = Math.Sqrt(trace + 1) * 2;
                q.W = s / 4; q.X = (m.M23 - m.M32) / s; q.Y = (m.M31 - m.M13) / s; q.Z = (m.M12 - m.M21) / s;
            }
            else if (m.M11 >= m.M22 && m.M11 >= m.M33)
            {
                s = Math.Sqrt(1 + m.M11 - m.M22 - m.M33) * 2;
                q.W = (m.M23 - m.M32) / s; q.X = s / 4; q.Y = (m.M12 + m.M21) / s; q.Z = (m.M13 + m.M31) / s;
            }
            else if (m.M22 > m.M33)
            {
                s = Math.Sqrt(1 + m.M22 - m.M11 - m.M33) * 2;
                q.W = (m.M31 - m.M13) / s; q.X = (m.M21 + m.M12) / s; q.Y = s / 4; q.Z = (m.M32 + m.M23) / s;
            }
            else
            {
                s = Math.Sqrt(1 + m.M33 - m.M11 - m.M22) * 2;
                q.W = (m.M12 - m.M21) / s; q.X = (m.M31 + m.M13) / s; q.Y = (m.M32 + m.M23) / s; q.Z = s / 4;
            }
            return q;
        }
    }
}
