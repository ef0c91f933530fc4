/*
 * Serializable parameter sets for four primitive shapes, each subclass setting primitiveType in
 * every constructor so the base field always matches the concrete class. GetDefault turns an enum
 * value into a fresh subclass with default dimensions, and TessellationIsGood checks the segment
 * count of the curved shapes against that same enum. Each subclass overrides BoundingSphereRadius
 * to derive the radius of a sphere centred on the shape from its own dimensions. KnownTypes lists
 * the four concrete subclasses.
 */
using System;
using System.Collections.Generic;
using XnaGeometry;

namespace PrimitiveDefinitions
{
    /// <summary>
    /// GetDefault and TessellationIsGood branch on these four values; any other value makes them
    /// return null or false.
    /// </summary>
    public enum PrimitiveType { Cube, Cylinder, Sphere, Cone };
    
#pragma warning disable CS1587 // XML comment is not placed on a valid language element
    /// <summary>
    /// class used to create primitives. Each of these classes describe how to create primitives of each type
    /// </summary>
    [Serializable]
    public class PrimitiveDefinition
    {
        public PrimitiveType primitiveType;
        public String name = "";
        public Vector2 textureScale = new Vector2(1.0);
        double mBoundingSphereRadius;
        public PrimitiveDefinition()
        {
            textureScale.X = 1.0;
            textureScale.Y = 1.0;
        }

        /// <summary>
        /// The base class stores a settable value, but every subclass overrides only the getter and
        /// computes from its dimensions. A value set on a subclass goes into mBoundingSphereRadius,
        /// which those getters never read.
        /// </summary>
        public virtual double BoundingSphereRadius { get => mBoundingSphereRadius; set => mBoundingSphereRadius = value; }

        /// <summary>
        /// Builds a new list on each call, ordered cube, sphere, cylinder, cone, which differs from
        /// the enum's order.
        /// </summary>
        public static List<Type> KnownTypes()
        {
            List<Type> types = new List<Type>();
            types.Add(typeof(CubeDefinition));
            types.Add(typeof(SphereDefinition));
            types.Add(typeof(CylinderDefinition));
            types.Add(typeof(ConeDefinition));
            return types;
        }
        /// <summary>
        /// returns a default PrimitiveDefinition
        /// </summary>
        static public PrimitiveDefinition GetDefault(PrimitiveType inType)
        {
            // Each branch returns a new instance with field defaults, such as diameter 1.0 and
            // tessellation 64. An integer cast outside the four enum values falls through to null.
            if (inType == PrimitiveType.Cube)
            {
                return new CubeDefinition();
            }

            if (inType == PrimitiveType.Cylinder)
            {
                return new CylinderDefinition();
            }

            if (inType == PrimitiveType.Sphere)
            {
                return new SphereDefinition();
            }

            if (inType == PrimitiveType.Cone)
            {
                return new ConeDefinition();
            }

            return null;
        }
        /// <summary>
        /// The caller must pass a definition whose runtime type matches inType. A mismatch makes
        /// the cast throw, and a null definition fails on the field read. A cube always passes
        /// because it has no tessellation, and an unlisted type fails.
        /// </summary>
        static public bool TessellationIsGood(PrimitiveDefinition primitiveDefinition, PrimitiveType inType)
        {

            if (inType == PrimitiveType.Cube)
            {
                return true;
            }

            if (inType == PrimitiveType.Cylinder)
            {
                CylinderDefinition cylinder = (CylinderDefinition)primitiveDefinition;
                // The test is strict, so 3 fails and 4 passes; the same threshold applies to
                // spheres and cones.
                if (cylinder.tessellation > 3)
                {
                    return true;
                }

                return false;

            }

            if (inType == PrimitiveType.Sphere)
            {
                SphereDefinition sphere = (SphereDefinition)primitiveDefinition;
                if (sphere.tessellation > 3)
                {
                    return true;
                }

                return false;
            }

            if (inType == PrimitiveType.Cone)
            {
                ConeDefinition cone = (ConeDefinition)primitiveDefinition;
                if (cone.tessellation > 3)
                {
                    return true;
                }

                return false;
            }
            return false;
        }
    };
#pragma warning restore CS1587 // XML comment is not placed on a valid language element


#pragma warning disable CS1587 // XML comment is not placed on a valid language element
    /// <summary>
    /// definition of a cone
    /// </summary>
    [Serializable]
    public class ConeDefinition : PrimitiveDefinition
    {
        public double height = 1.0;
        public double diameter = 1.0;
        /// <summary>
        /// The default of 64 passes TessellationIsGood, and the two-argument constructor keeps it.
        /// </summary>
        public int tessellation = 64;
        public ConeDefinition()
        {
            primitiveType = PrimitiveType.Cone;
        }
        public ConeDefinition(double inHeight, double inDiameter)
        {
            height = inHeight;
            diameter = inDiameter;
            primitiveType = PrimitiveType.Cone;
        }
        public ConeDefinition(double inHeight, double inDiameter, int inTessellation)
        {
            tessellation = inTessellation;
            height = inHeight;
            diameter = inDiameter;
            primitiveType = PrimitiveType.Cone;
        }

        /// <summary>
        /// The sphere is centred at mid-height and reaches the base rim. For height 1 and diameter
        /// 1, r = 0.5 and h = 0.5, giving sqrt(0.5) ≈ 0.707.
        /// </summary>
        public override double BoundingSphereRadius
        {
            get
            {
                double r = diameter / 2.0;
                double h = height / 2.0;
                return Math.Sqrt(h * h + r * r);
            }
        }
    }
    /// <summary>
    /// describes a cube, and how to construct one
    /// </summary>
    [Serializable]
    public class CubeDefinition : PrimitiveDefinition
    {
        /// <summary>
        /// Full edge lengths along X, Y and Z, not half extents.
        /// </summary>
        public Vector3 size = new Vector3(1.0);
        public CubeDefinition()
        {
            primitiveType = PrimitiveType.Cube;
        }
        /// <summary>
        /// Uses the same length for all three axes.
        /// </summary>
        public CubeDefinition(double inSize)
        {
            primitiveType = PrimitiveType.Cube;
            size = new Vector3(inSize);
        }
        public CubeDefinition(Vector3 inSize)
        {
            primitiveType = PrimitiveType.Cube;
            size = inSize;
        }
        public CubeDefinition(double inX, double inY, double inZ)
        {
            primitiveType = PrimitiveType.Cube;
            size = new Vector3(inX, inY, inZ);
        }

        public override double BoundingSphereRadius
        {
            get
            {
                // Half the size vector reaches a corner from the centre. For size (2,2,2) the half
                // vector is (1,1,1), whose length is sqrt(3) ≈ 1.732.
                return (size / 2.0).Length();
            }
        }
    }
    /// <summary>
    /// definition of a cylinder
    /// </summary>
    [Serializable]
    public class CylinderDefinition : PrimitiveDefinition
    {
        public double height = 1.0;
        public double diameter = 1.0;

        public int tessellation = 64;
        public CylinderDefinition()
        {
            primitiveType = PrimitiveType.Cylinder;
        }
        public CylinderDefinition(double inHeight, double inDiameter)
        {
            height = inHeight;
            diameter = inDiameter;
            primitiveType = PrimitiveType.Cylinder;
        }
        public CylinderDefinition(double inHeight, double inDiameter, int inTesselation)
        {
            height = inHeight;
            diameter = inDiameter;
            tessellation = inTesselation;
            primitiveType = PrimitiveType.Cylinder;
        }

        /// <summary>
        /// Reaches a rim corner from the centre. For height 2 and diameter 2, sqrt(1 + 1) ≈ 1.414.
        /// </summary>
        public override double BoundingSphereRadius
        {
            get
            {
                double r = diameter / 2.0;
                double h = height / 2.0;
                return Math.Sqrt(h * h + r * r);
            }
        }
    }
    /// <summary>
    /// definition of a sphere
    /// </summary>
    [Serializable]
    public class SphereDefinition : PrimitiveDefinition
    {
        public double diameter = 1.0;

        public int tessellation = 64;
        public SphereDefinition()
        {
            primitiveType = PrimitiveType.Sphere;
        }
        public SphereDefinition(double inDiameter)
        {
            primitiveType = PrimitiveType.Sphere;
            diameter = inDiameter;
        }
        public SphereDefinition(double inDiameter, int inTessellation)
        {
            tessellation = inTessellation;
            primitiveType = PrimitiveType.Sphere;
            diameter = inDiameter;
        }

        public override double BoundingSphereRadius
        {
            get
            {
                // The radius is exactly half the diameter, so a diameter of 1.0 gives 0.5.
                return diameter / 2.0;
            }
        }
    }
#pragma warning restore CS1587 // XML comment is not placed on a valid language element
}
