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
}
