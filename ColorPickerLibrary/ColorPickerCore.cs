/*
 * Renders a grid of small cubes whose colors span the RGB unit cube and lets the mouse pick one of
 * those colors. LoadContent builds two index-aligned voxel grids, one of positions from -1 to 1
 * and one of colors from 0 to 1, plus a bounding sphere around each position. Draw spins each cube
 * in place, casts a ray from the cursor into the bounding spheres and marks the hit cube with a
 * sphere. A fresh left click then raises ColorChanged. Draw performs its own first-time setup, and
 * Update advances the camera and raises UpdateEvent.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Functional;
using PrimitiveDefinitions;
using Tensors;
using XnaCamera;
using XnaWorlds;
using Pick;
using Matrix = Microsoft.Xna.Framework.Matrix;

namespace ColorPickerLibrary
{
    public delegate void ColorChangedDelegate(Color color);

    public class ColorPickerCore
    {
        public event Action UpdateEvent;
        public event ColorChangedDelegate ColorChanged;
        public Camera camera = new Camera();
        public double cubeSize = 0.075;
        public int cubesPerSide = 8;
        public XnaPrimitive cube;
        public Voxels<Vector3> voxelCenters;
        public Voxels<Vector3> voxelColors;
        public XnaPrimitive sphere;
        public BoundingSphere[] boundingSpheres;
        public Vector3 selectedVectorColor;
        public Vector3 scrolledVectorColor;
        public Rotator rotator = new Rotator();
        public Color selectedXnaColor = Color.CornflowerBlue;
        public Color scrolledXnaColor = Color.CornflowerBlue;
        private BasicEffect effect;

        public string ColorToString(Color inColor)
        {
            // Byte values in R,G,B,A order, for example "100,149,237,255".
            string decimalString = inColor.R.ToString() + "," + inColor.G.ToString() + "," + inColor.B.ToString() + "," + inColor.A.ToString();

            string rh = inColor.R.ToString("X");
            string gh = inColor.G.ToString("X");
            string bh = inColor.B.ToString("X");

            if (rh == "") { rh = "00"; }
            if (gh == "") { gh = "00"; }
            if (bh == "") { bh = "00"; }

            // The "X" format adds no leading zero, so a byte under 16 such as 10 becomes "A" and
            // is padded here to "0A", keeping six hex digits.
            if (rh.Length == 1) { rh = "0" + rh; }
            if (gh.Length == 1) { gh = "0" + gh; }
            if (bh.Length == 1) { bh = "0" + bh; }

            return cameraKeys + tenSpaces + inColor.ToString() + tenSpaces + decimalString + tenSpaces + "hex=" + rh + gh + bh;
        }

        public string cameraKeys = "Camera Keys=A,W,S,D,I,K";
        public string tenSpaces = "          ";

        private ButtonState oldButtonState = ButtonState.Released;

        public void Initialize(GraphicsDevice graphicsDevice)
        {
            rotator.speed = 3f;

            camera.startDistanceToOrigin = 3.5f;
            camera.ResetCamera();
            camera.SetProjectionMatrix(graphicsDevice.Viewport.AspectRatio);
        }

        public void LoadContent(GraphicsDevice graphicsDevice)
        {
            cube = XnaPrimitive.Build(new CubeDefinition(cubeSize), graphicsDevice);

            // Both grids use the same step count on every axis, so index i in voxelCenters and
            // index i in voxelColors refer to the same cell. Draw relies on this pairing.
            var centerInterpolator = new Interpolator(-1.0, 1.0, cubesPerSide - 1);
            var centerDoubles = Voxels.InterpolateVoxels(centerInterpolator, centerInterpolator, centerInterpolator);
            voxelCenters = Voxels.Map(centerDoubles, DoublesToVector3);

            var colorInterpolator = new Interpolator(0.0, 1.0, cubesPerSide - 1);
            var colorDoubles = Voxels.InterpolateVoxels(colorInterpolator, colorInterpolator, colorInterpolator);
            voxelColors = Voxels.Map(colorDoubles, DoublesToVector3);

            // Half of the cube's diagonal: 0.0375 × √3 ≈ 0.065 for the default size. A sphere this
            // large encloses the cube at any rotation.
            var halfCube = (float)cubeSize / 2f;
            var extrema = new Vector3(halfCube, halfCube, halfCube);
            var radius = extrema.Length();

            var sphereDefinition = new SphereDefinition(radius * 2.0);
            var xnaColor = Color.DarkGray;
            xnaColor.A = 128;

            sphere = XnaPrimitive.Build(sphereDefinition, graphicsDevice);
            // One sphere per voxel, in the same index order, so a picked sphere index also indexes
            // voxelColors.
            boundingSpheres = Maps.Map<Vector3, BoundingSphere>(voxelCenters.Components, x => new BoundingSphere(x, radius));
            effect = new BasicEffect(graphicsDevice);
            effect.EnableDefaultLighting();
        }

        public Vector3 DoublesToVector3(double[] inDoubles)
        {
            return new Vector3((float)inDoubles[0], (float)inDoubles[1], (float)inDoubles[2]);
        }

        public void Update()
        {
            camera.Update();

            if (UpdateEvent != null) { UpdateEvent(); }
        }

        public Vector2 windowPosition = new Vector2();

        public void Draw(GameTime gameTime, GraphicsDevice graphicsDevice)
        {
            // Under the Reach profile nothing is drawn and no picking happens.
            if (graphicsDevice.GraphicsProfile == GraphicsProfile.Reach) { return; }

            // The first call only sets up the camera, meshes and effect, then returns, so that
            // frame draws no cubes.
            if (effect == null)
            {
                Initialize(graphicsDevice);
                LoadContent(graphicsDevice);
                return;
            }

            // Milliseconds converted to seconds, for example 16 ms gives 0.016.
            var rotationMatrix = rotator.Rotate(gameTime.ElapsedGameTime.Milliseconds / 1000f);
            // The background previews the color currently under the cursor.
            graphicsDevice.Clear(scrolledXnaColor);
            camera.SetProjectionMatrix(graphicsDevice.Viewport.AspectRatio);

            effect.View = camera.viewMatrix;
            effect.Projection = camera.projectionMatrix;

            for (int i = 0; i < voxelCenters.tensor.TotalComponents; i++)
            {
                var translationMatrix = Matrix.CreateTranslation(voxelCenters.Components[i]);
                // Rotation is applied before translation, so each cube spins about its own center.
                // The bounding spheres stay at fixed centers and still fit.
                var worldMatrix = rotationMatrix * translationMatrix;
                effect.World = worldMatrix;
                effect.DiffuseColor = voxelColors.Components[i];
                cube.Draw(effect, graphicsDevice);
            }

            var mouseState = Mouse.GetState();
            var buttonState = mouseState.LeftButton;
            var mousePosition = new Vector2(mouseState.X, mouseState.Y);
            // The mouse position is made relative to the drawing area by subtracting
            // windowPosition.
            var ray = Picking.CalculateCursorRay(camera.projectionMatrix, camera.viewMatrix, graphicsDevice, mousePosition - windowPosition);
            var activeIndex = PickBoundingSpheres.SelectBoundingSphereIndex(boundingSpheres, ray);

            if (activeIndex > -1)
            {
                scrolledVectorColor = voxelColors.Components[activeIndex];
                effect.DiffuseColor = scrolledVectorColor;
                effect.SpecularColor = scrolledVectorColor;

                var translationMatrix = Matrix.CreateTranslation(boundingSpheres[activeIndex].Center);
                effect.World = translationMatrix;

                sphere.Draw(effect, graphicsDevice);
                // The Color constructor takes floats from 0 to 1 here.
                scrolledXnaColor = new Color(scrolledVectorColor.X, scrolledVectorColor.Y, scrolledVectorColor.Z);

                // Fires only on the frame the button goes from released to pressed, so holding the
                // button does not repeat the event.
                if (buttonState == ButtonState.Pressed && oldButtonState == ButtonState.Released)
                {
                    selectedVectorColor = scrolledVectorColor;
                    selectedXnaColor = scrolledXnaColor;
                    if (ColorChanged != null) { ColorChanged(selectedXnaColor); }
                }
            }

            // Stored every frame, even when nothing is hit, so a press that starts off the grid
            // does not select a color later while still held.
            oldButtonState = buttonState;
        }
    }
}
