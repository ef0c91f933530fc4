// Stand-in for the outside math library, compiled twice: as XnaGeometry in double, and inside
// the XNA stand-in in float (XNA defined). Only the members this project calls, doing the real
// math in XNA's conventions: row vectors, right-handed, and A * B applies A first.
using System;
#if XNA
using Real = System.Single;
namespace Microsoft.Xna.Framework
#else
using Real = System.Double;
namespace XnaGeometry
#endif
{
    [Serializable]
    public struct Vector2
    {
        public Real X, Y;

        public Vector2(Real x, Real y) { X = x; Y = y; }

#if XNA
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.X - b.X, a.Y - b.Y); }
#else
        public Vector2(Real value) { X = value; Y = value; }

        public Real Length() { return (Real)Math.Sqrt(X * X + Y * Y); }
#endif
    }

    [Serializable]
    public struct Vector3
    {
        public Real X, Y, Z;

        public Vector3(Real value) { X = value; Y = value; Z = value; }

        public Vector3(Real x, Real y, Real z) { X = x; Y = y; Z = z; }

#if XNA
        public static Vector3 Zero { get { return new Vector3(); } }
#endif

        public Real Length() { return (Real)Math.Sqrt(Dot(this, this)); }

        public void Normalize() { this = this / Length(); }

        public static Real Dot(Vector3 a, Vector3 b) { return a.X * b.X + a.Y * b.Y + a.Z * b.Z; }

        public static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

#if XNA
        /// <summary>Row vector times matrix, the translation row included.</summary>
        public static Vector3 Transform(Vector3 v, Matrix m)
        {
            return new Vector3(
                v.X * m.M11 + v.Y * m.M21 + v.Z * m.M31 + m.M41,
                v.X * m.M12 + v.Y * m.M22 + v.Z * m.M32 + m.M42,
                v.X * m.M13 + v.Y * m.M23 + v.Z * m.M33 + m.M43);
        }

        public static Vector3 SmoothStep(Vector3 a, Vector3 b, Real amount)
        {
            return new Vector3(MathHelper.SmoothStep(a.X, b.X, amount), MathHelper.SmoothStep(a.Y, b.Y, amount), MathHelper.SmoothStep(a.Z, b.Z, amount));
        }
#endif

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.X, -a.Y, -a.Z); }
        public static Vector3 operator *(Vector3 a, Real s) { return new Vector3(a.X * s, a.Y * s, a.Z * s); }
        public static Vector3 operator *(Real s, Vector3 a) { return a * s; }
        public static Vector3 operator /(Vector3 a, Real s) { return new Vector3(a.X / s, a.Y / s, a.Z / s); }
        public static bool operator ==(Vector3 a, Vector3 b) { return a.X == b.X && a.Y == b.Y && a.Z == b.Z; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

        public override bool Equals(object obj) { return obj is Vector3 && this == (Vector3)obj; }

        public override int GetHashCode() { return X.GetHashCode() ^ Y.GetHashCode() * 7 ^ Z.GetHashCode() * 13; }
    }

    [Serializable]
    public struct Matrix
    {
        public Real M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44;

        public static Matrix Identity { get { return new Matrix { M11 = 1, M22 = 1, M33 = 1, M44 = 1 }; } }

        public static Matrix CreateTranslation(Vector3 position)
        {
            Matrix m = Identity;
            m.M41 = position.X;
            m.M42 = position.Y;
            m.M43 = position.Z;
            return m;
        }

        public static Matrix CreateRotationX(Real angle)
        {
            Real c = (Real)Math.Cos(angle), s = (Real)Math.Sin(angle);
            return new Matrix { M11 = 1, M22 = c, M23 = s, M32 = -s, M33 = c, M44 = 1 };
        }

        public static Matrix CreateRotationY(Real angle)
        {
            Real c = (Real)Math.Cos(angle), s = (Real)Math.Sin(angle);
            return new Matrix { M11 = c, M13 = -s, M22 = 1, M31 = s, M33 = c, M44 = 1 };
        }

        /// <summary>Turns counter-clockwise looking down the axis, which must be of unit length.</summary>
        public static Matrix CreateFromAxisAngle(Vector3 axis, Real angle)
        {
            Real x = axis.X, y = axis.Y, z = axis.Z;
            Real c = (Real)Math.Cos(angle), s = (Real)Math.Sin(angle), t = 1 - c;
            return new Matrix
            {
                M11 = c + x * x * t, M12 = x * y * t + z * s, M13 = x * z * t - y * s,
                M21 = x * y * t - z * s, M22 = c + y * y * t, M23 = y * z * t + x * s,
                M31 = x * z * t + y * s, M32 = y * z * t - x * s, M33 = c + z * z * t,
                M44 = 1
            };
        }

        /// <summary>Roll about Z, then pitch about X, then yaw about Y.</summary>
        public static Matrix CreateFromYawPitchRoll(Real yaw, Real pitch, Real roll)
        {
            return CreateFromAxisAngle(new Vector3(0, 0, 1), roll) * CreateRotationX(pitch) * CreateRotationY(yaw);
        }

#if XNA
        public Vector3 Forward { get { return new Vector3(-M31, -M32, -M33); } }
        public Vector3 Up { get { return new Vector3(M21, M22, M23); } }
        public Vector3 Right { get { return new Vector3(M11, M12, M13); } }
        public Vector3 Translation { get { return new Vector3(M41, M42, M43); } }

        /// <summary>View from position toward target: the camera looks down its -Z.</summary>
        public static Matrix CreateLookAt(Vector3 position, Vector3 target, Vector3 up)
        {
            Vector3 z = position - target;
            z.Normalize();
            Vector3 x = Vector3.Cross(up, z);
            x.Normalize();
            Vector3 y = Vector3.Cross(z, x);
            return new Matrix
            {
                M11 = x.X, M12 = y.X, M13 = z.X,
                M21 = x.Y, M22 = y.Y, M23 = z.Y,
                M31 = x.Z, M32 = y.Z, M33 = z.Z,
                M41 = -Vector3.Dot(x, position), M42 = -Vector3.Dot(y, position), M43 = -Vector3.Dot(z, position), M44 = 1
            };
        }

        /// <summary>Depth runs from 0 at the near plane to 1 at the far one.</summary>
        public static Matrix CreatePerspectiveFieldOfView(float fieldOfView, float aspectRatio, float nearPlaneDistance, float farPlaneDistance)
        {
            float yScale = 1 / (float)Math.Tan(fieldOfView / 2);
            return new Matrix
            {
                M11 = yScale / aspectRatio, M22 = yScale,
                M33 = farPlaneDistance / (nearPlaneDistance - farPlaneDistance), M34 = -1,
                M43 = nearPlaneDistance * farPlaneDistance / (nearPlaneDistance - farPlaneDistance)
            };
        }

        /// <summary>Gauss-Jordan elimination with partial pivoting.</summary>
        public static Matrix Invert(Matrix matrix)
        {
            var m = matrix;
            double[,] a =
            {
                { m.M11, m.M12, m.M13, m.M14, 1, 0, 0, 0 },
                { m.M21, m.M22, m.M23, m.M24, 0, 1, 0, 0 },
                { m.M31, m.M32, m.M33, m.M34, 0, 0, 1, 0 },
                { m.M41, m.M42, m.M43, m.M44, 0, 0, 0, 1 }
            };
            for (int column = 0; column < 4; column++)
            {
                int pivot = column;
                for (int row = column + 1; row < 4; row++)
                    if (Math.Abs(a[row, column]) > Math.Abs(a[pivot, column])) pivot = row;
                for (int k = 0; k < 8; k++)
                {
                    double swap = a[column, k]; a[column, k] = a[pivot, k]; a[pivot, k] = swap;
                }
                double divisor = a[column, column];
                for (int k = 0; k < 8; k++) a[column, k] /= divisor;
                for (int row = 0; row < 4; row++)
                {
                    double factor = a[row, column];
                    if (row != column)
                        for (int k = 0; k < 8; k++) a[row, k] -= factor * a[column, k];
                }
            }
            return new Matrix
            {
                M11 = (Real)a[0, 4], M12 = (Real)a[0, 5], M13 = (Real)a[0, 6], M14 = (Real)a[0, 7],
                M21 = (Real)a[1, 4], M22 = (Real)a[1, 5], M23 = (Real)a[1, 6], M24 = (Real)a[1, 7],
                M31 = (Real)a[2, 4], M32 = (Real)a[2, 5], M33 = (Real)a[2, 6], M34 = (Real)a[2, 7],
                M41 = (Real)a[3, 4], M42 = (Real)a[3, 5], M43 = (Real)a[3, 6], M44 = (Real)a[3, 7]
            };
        }
#endif

        public static Matrix operator *(Matrix a, Matrix b)
        {
            return new Matrix
            {
                M11 = a.M11 * b.M11 + a.M12 * b.M21 + a.M13 * b.M31 + a.M14 * b.M41,
                M12 = a.M11 * b.M12 + a.M12 * b.M22 + a.M13 * b.M32 + a.M14 * b.M42,
                M13 = a.M11 * b.M13 + a.M12 * b.M23 + a.M13 * b.M33 + a.M14 * b.M43,
                M14 = a.M11 * b.M14 + a.M12 * b.M24 + a.M13 * b.M34 + a.M14 * b.M44,
                M21 = a.M21 * b.M11 + a.M22 * b.M21 + a.M23 * b.M31 + a.M24 * b.M41,
                M22 = a.M21 * b.M12 + a.M22 * b.M22 + a.M23 * b.M32 + a.M24 * b.M42,
                M23 = a.M21 * b.M13 + a.M22 * b.M23 + a.M23 * b.M33 + a.M24 * b.M43,
                M24 = a.M21 * b.M14 + a.M22 * b.M24 + a.M23 * b.M34 + a.M24 * b.M44,
                M31 = a.M31 * b.M11 + a.M32 * b.M21 + a.M33 * b.M31 + a.M34 * b.M41,
                M32 = a.M31 * b.M12 + a.M32 * b.M22 + a.M33 * b.M32 + a.M34 * b.M42,
                M33 = a.M31 * b.M13 + a.M32 * b.M23 + a.M33 * b.M33 + a.M34 * b.M43,
                M34 = a.M31 * b.M14 + a.M32 * b.M24 + a.M33 * b.M34 + a.M34 * b.M44,
                M41 = a.M41 * b.M11 + a.M42 * b.M21 + a.M43 * b.M31 + a.M44 * b.M41,
                M42 = a.M41 * b.M12 + a.M42 * b.M22 + a.M43 * b.M32 + a.M44 * b.M42,
                M43 = a.M41 * b.M13 + a.M42 * b.M23 + a.M43 * b.M33 + a.M44 * b.M43,
                M44 = a.M41 * b.M14 + a.M42 * b.M24 + a.M43 * b.M34 + a.M44 * b.M44
            };
        }
    }

    [Serializable]
    public struct BoundingSphere
    {
        public Vector3 Center;
        public Real Radius;

        public BoundingSphere(Vector3 center, Real radius) { Center = center; Radius = radius; }
    }
}
