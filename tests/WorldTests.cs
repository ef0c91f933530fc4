/*
 * Checks that adding a shape to a world registers it with its material, selects and names the new
 * instance, and yields one bounding sphere per instance at that instance's position.
 */
using PrimitiveDefinitions;
using Worlds;
using XnaGeometry;
using Xunit;

namespace Tests
{
    public class WorldTests
    {
        [Fact]
        public void AddPrimitiveRegistersPlacesSelectsAndNames()
        {
            var world = new World();
            var material = new Material();
            world.AddPrimitive(new CubeDefinition(2, 2, 1) { name = "box" }, material);
            var first = world.primitiveInstances.SelectedInstantiable;
            Assert.Same(first, world.primitiveInstances.instantiables[0]);
            Assert.Same(material, first.material);
            Assert.Equal("box", world.primitiveInstances.SelectedInstance.name);

            world.AddPrimitive(new SphereDefinition(4) { name = "ball" }, new Material());
            // Each add moves the selection to the newest instance.
            Assert.Equal(1, world.primitiveInstances.selectedInstanceIndex);
            Assert.Equal("ball", world.primitiveInstances.SelectedInstance.name);
            world.primitiveInstances.SelectedInstance.position = new Vector3(1, 2, 3);

            var spheres = world.BoundingSpheres();
            Assert.Equal(2, spheres.Length);
            // Radii come from the definitions: 1.5 for the 2 by 2 by 1 box and 2 for
            // SphereDefinition(4); the moved instance's centre follows its new position.
            Assert.Equal(1.5, spheres[0].Radius, 6);
            Assert.True(spheres[1].Center == new Vector3(1, 2, 3));
            Assert.Equal(2, spheres[1].Radius, 6);
        }
    }
}
