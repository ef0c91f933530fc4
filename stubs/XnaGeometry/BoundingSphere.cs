// Stand-in for the outside math library (XnaGeometry in double, XNA in float): the members this
// project calls.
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
    public struct BoundingSphere
    {
        public Vector3 Center;
        public Real Radius;

        public BoundingSphere(Vector3 center, Real radius) { Center = center; Radius = radius; }
    }
}
