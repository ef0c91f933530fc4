// Stand-in for the outside math library (XnaGeometry in double, XNA in float): the members this
// project calls, doing the real math.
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
}
