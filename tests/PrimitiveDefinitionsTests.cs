/*
 * Exercises the shape definitions: the default definition made for each shape kind, the
 * tessellation check that rejects too few segments, and the bounding-sphere radius each kind
 * derives from its sizes.
 */
using System;
using PrimitiveDefinitions;
using Xunit;

namespace Tests
{
    public class PrimitiveDefinitionsTests
    {
        [Fact]
        public void DefaultsPerTypeAndNullOutsideTheEnum()
        {
            Assert.IsType<CubeDefinition>(PrimitiveDefinition.GetDefault(PrimitiveType.Cube));
            Assert.IsType<CylinderDefinition>(PrimitiveDefinition.GetDefault(PrimitiveType.Cylinder));
            Assert.IsType<SphereDefinition>(PrimitiveDefinition.GetDefault(PrimitiveType.Sphere));
            Assert.Equal(PrimitiveType.Cone, PrimitiveDefinition.GetDefault(PrimitiveType.Cone).primitiveType);
            // A value cast past the enum gives null rather than throwing.
            Assert.Null(PrimitiveDefinition.GetDefault((PrimitiveType)9));
            Assert.Equal(4, PrimitiveDefinition.KnownTypes().Count);
        }

        [Fact]
        public void TessellationNeedsMoreThanThreeSegments()
        {
            Assert.False(PrimitiveDefinition.TessellationIsGood(new SphereDefinition(1, 3), PrimitiveType.Sphere));
            Assert.True(PrimitiveDefinition.TessellationIsGood(new ConeDefinition(1, 1, 4), PrimitiveType.Cone));
            Assert.False(PrimitiveDefinition.TessellationIsGood(new CylinderDefinition(1, 1, 3), PrimitiveType.Cylinder));
            // The check goes by the kind argument: a cube kind passes even with a sphere
            // definition, while a sphere definition under the cone kind throws an
            // InvalidCastException.
            Assert.True(PrimitiveDefinition.TessellationIsGood(new SphereDefinition(), PrimitiveType.Cube));
            Assert.Throws<InvalidCastException>(() => PrimitiveDefinition.TessellationIsGood(new SphereDefinition(), PrimitiveType.Cone));
        }

        [Fact]
        public void BoundingSphereRadiusOfEachKind()
        {
            // A 2 by 2 by 1 box gives 1.5, which is half its diagonal, sqrt(4 + 4 + 1) / 2.
            Assert.Equal(1.5, new CubeDefinition(2, 2, 1).BoundingSphereRadius, 9);
            Assert.Equal(0.5, new SphereDefinition().BoundingSphereRadius, 9);
            Assert.Equal(Math.Sqrt(0.5), new CylinderDefinition().BoundingSphereRadius, 9);
            Assert.Equal(Math.Sqrt(2), new ConeDefinition(2, 2).BoundingSphereRadius, 9);
            // The base class keeps a radius that is set directly.
            Assert.Equal(3, new PrimitiveDefinition { BoundingSphereRadius = 3 }.BoundingSphereRadius);
        }
    }
}
