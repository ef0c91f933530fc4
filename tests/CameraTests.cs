/*
 * Drives the camera through simulated key presses on the game window and checks where the world
 * origin and chosen points land in eye space, which modes it cycles through, and how the
 * projection follows the aspect ratio. The assembly attribute runs all test collections one after
 * another. Each test gets a new Game, because xUnit builds a fresh class instance per test, and
 * Dispose closes that game's window form.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using XnaCamera;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class CameraTests : IDisposable
    {
        readonly Game game = new Game();

        /// <summary>Raises a key event on the game window, as a user's key press does.</summary>
        internal static void Key(Game game, Keys key, bool down)
        {
            // OnKeyDown and OnKeyUp are protected on Control, so reflection calls them on the form
            // behind the window handle; the form's KeyDown and KeyUp subscribers then see the key
            // as if it were typed.
            var form = Control.FromHandle(game.Window.Handle);
            var name = down ? "OnKeyDown" : "OnKeyUp";
            typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new KeyEventArgs(key) });
        }

        static void Near(Vector3 expected, Vector3 actual)
        {
            // Vector3 here is the float type, so the tolerance is 1e-4; the message prints the
            // actual components when the check fails.
            Assert.True((expected - actual).Length() < 1e-4, actual.X + "," + actual.Y + "," + actual.Z);
        }

        /// <summary>
        /// The key is down for exactly the given number of Update calls, then released, so the
        /// camera's movement is proportional to the frame count.
        /// </summary>
        void Hold(Keys key, Camera camera, int frames)
        {
            Key(game, key, true);
            for (int i = 0; i < frames; i++) camera.Update();
            Key(game, key, false);
        }

        public void Dispose() { Control.FromHandle(game.Window.Handle).Dispose(); }

        [Fact]
        public void OrbitStartsOnZZoomsToALimitAndTurns()
        {
            var camera = new Camera();
            camera.Update();
            // Transforming the world origin by the view gives its eye-space position; (0, 0, -2)
            // means the origin sits 2 units straight ahead.
            Near(new Vector3(0, 0, -2), Vector3.Transform(Vector3.Zero, camera.viewMatrix));
            Hold(Keys.I, camera, 15);
            Near(new Vector3(0, 0, -0.1f), Vector3.Transform(Vector3.Zero, camera.viewMatrix));
            camera.ResetCamera();
            Hold(Keys.D, camera, 100);
            // After 100 frames of D the eye is expected to have turned 0.5 rad about Y at radius
            // 2, at about (0.959, 0, 1.755); it must map to the eye-space origin while the world
            // origin stays 2 units ahead.
            var eye = new Vector3(2 * (float)Math.Sin(0.5), 0, 2 * (float)Math.Cos(0.5));
            Near(Vector3.Zero, Vector3.Transform(eye, camera.viewMatrix));
            Near(new Vector3(0, 0, -2), Vector3.Transform(Vector3.Zero, camera.viewMatrix));
        }

        [Fact]
        public void FreeModeMovesForwardChaseKeysShiftTheLookAndModesCycle()
        {
            var camera = new Camera();
            Hold(Keys.S, camera, 10);
            camera.SwitchCameraMode();
            Assert.Equal(Camera.CameraMode.free, camera.currentCameraMode);
            camera.Update();
            Near(new Vector3(0, 0, -2), Vector3.Transform(Vector3.Zero, camera.viewMatrix));
            Hold(Keys.I, camera, 1);
            Near(new Vector3(0, 0, -1.9f), Vector3.Transform(Vector3.Zero, camera.viewMatrix));
            camera.SwitchCameraMode();
            Assert.Equal(Camera.CameraMode.chase, camera.currentCameraMode);
            Hold(Keys.D, camera, 1);
            // One frame of D in chase mode is expected to shift the look by 0.2 sideways, so the
            // point at X 0.2 lands on the view axis, checked to 4 decimals.
            Assert.Equal(0, Vector3.Transform(new Vector3(0.2f, 0, 0), camera.viewMatrix).X, 4);
            camera.SwitchCameraMode();
            Assert.Equal(Camera.CameraMode.orbit, camera.currentCameraMode);
            camera.SwitchCameraMode();
            Assert.Equal(Camera.CameraMode.free, camera.currentCameraMode);
            camera.SetProjectionMatrix(2f);
            // CreatePerspectiveFieldOfView sets M11 to M22 divided by the aspect ratio, so an
            // aspect of 2 gives half of M22.
            Assert.Equal(camera.projectionMatrix.M22 / 2, camera.projectionMatrix.M11, 5);
        }
    }
}
