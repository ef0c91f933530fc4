/*
 * Checks that a cursor ray built from the camera's matrices hits the nearest bounding sphere on
 * its path, and hits none of them when cast from a screen corner.
 */
using Microsoft.Xna.Framework;
using Pick;
using XnaCamera;
using Xunit;

namespace Tests
{
    public class PickTests
    {
        [Fact]
        public void CursorRayPicksTheNearestSphereOrNone()
        {
            var device = XnaWorldsTests.Device();
            var camera = new Camera { startDistanceToOrigin = 3.5f };
            camera.ResetCamera();
            camera.SetProjectionMatrix(device.Viewport.AspectRatio);
            camera.Update();
            var centre = new Vector2(device.Viewport.Width / 2f, device.Viewport.Height / 2f);

            var ray = Picking.CalculateCursorRay(camera.projectionMatrix, camera.viewMatrix, device, centre);

            // The centre ray starts at z 3.4 and points down negative z.
            Assert.True((ray.Position - new Vector3(0, 0, 3.4f)).Length() < 1e-3);
            Assert.True((ray.Direction - new Vector3(0, 0, -1)).Length() < 1e-4);
            var spheres = new[] { new BoundingSphere(new Vector3(0, 0, -1), 0.1f), new BoundingSphere(new Vector3(5, 0, 0), 0.1f), new BoundingSphere(new Vector3(0, 0, 1), 0.1f) };
            // Spheres at z 1 and z -1 both lie on the ray; the one at z 1 is nearer the start, so
            // index 2 wins.
            Assert.Equal(2, PickBoundingSpheres.SelectBoundingSphereIndex(spheres, ray));
            var corner = Picking.CalculateCursorRay(camera.projectionMatrix, camera.viewMatrix, device, new Vector2(0, 0));
            Assert.Equal(-1, PickBoundingSpheres.SelectBoundingSphereIndex(spheres, corner));
        }
    }
}
