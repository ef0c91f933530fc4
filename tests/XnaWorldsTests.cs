/*
 * Creates a graphics device and checks the XNA side of the program: shape definitions become
 * meshes with matching vertex and index buffers, materials become effects holding a colour or a
 * mip-mapped texture, and a world's shapes and copies become drawable instances.
 */
using System;
using Bitmap = System.Drawing.Bitmap;
using System.IO;
using Geometry;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PrimitiveDefinitions;
using Primitives;
using Worlds;
using XnaWorlds;
using Xunit;
using G = XnaGeometry;

namespace Tests
{
    public class XnaWorldsTests
    {
        /// <summary>
        /// Creating the GraphicsDeviceManager with the HiDef profile and applying its changes makes
        /// the game's device without running the game loop.
        /// </summary>
        internal static GraphicsDevice Device()
        {
            var game = new Game();
            new GraphicsDeviceManager(game) { GraphicsProfile = GraphicsProfile.HiDef }.ApplyChanges();
            return game.GraphicsDevice;
        }

        [Theory]
        [InlineData(PrimitiveDefinitions.PrimitiveType.Cube)]
        [InlineData(PrimitiveDefinitions.PrimitiveType.Sphere)]
        [InlineData(PrimitiveDefinitions.PrimitiveType.Cylinder)]
        [InlineData(PrimitiveDefinitions.PrimitiveType.Cone)]
        public void ShapesBecomeClosedOutwardMeshesAndBuffers(PrimitiveDefinitions.PrimitiveType type)
        {
            // The 2 by 3 texture scale bounds the texture coordinates checked below.
            var definition = PrimitiveDefinition.GetDefault(type);
            definition.textureScale = new G.Vector2(2, 3);
            var mesh = GeometricPrimitive.Build(definition);
            var device = Device();
            var xnaPrimitive = XnaPrimitive.Build(definition, device);
            // The GPU buffers hold exactly the mesh's vertices and indices.
            Assert.Equal(mesh.vertices.Count, xnaPrimitive.vertexBuffer.VertexCount);
            Assert.Equal(mesh.indices.Count, xnaPrimitive.indexBuffer.IndexCount);
            Assert.Equal(0, mesh.indices.Count % 3);
            Assert.All(mesh.indices, i => Assert.InRange(i, 0, mesh.vertices.Count - 1));
            foreach (var v in mesh.vertices)
            {
                // Every vertex lies inside the bounding sphere, and its unit normal points away
                // from the origin.
                Assert.True(v.Item1.Length() <= definition.BoundingSphereRadius + 1e-9);
                Assert.Equal(1, v.Item2.Length(), 9);
                Assert.True(G.Vector3.Dot(v.Item1, v.Item2) > 0);
                Assert.InRange(v.Item3.X, 0, 2);
                Assert.InRange(v.Item3.Y, 0, 3);
            }
            for (int t = 0; t < mesh.indices.Count; t += 3)
            {
                var a = mesh.vertices[mesh.indices[t]].Item1;
                var b = mesh.vertices[mesh.indices[t + 1]].Item1;
                var c = mesh.vertices[mesh.indices[t + 2]].Item1;
                // Clockwise seen from outside: the right-handed normal points inward.
                Assert.True(G.Vector3.Dot(G.Vector3.Cross(b - a, c - a), a + b + c) < 1e-12);
            }
            // Drawing leaves the primitive's effect applied on the device.
            var effect = new BasicEffect(device);
            xnaPrimitive.Draw(effect, device);
            Assert.Same(effect, device.AppliedEffect);
        }

        [Fact]
        public void MaterialsTakeAColourOrATextureWithMipMaps()
        {
            var device = Device();
            var colour = new Worlds.Material();
            colour.SetToColor(new System.Windows.Media.Color { R = 255, G = 0, B = 51, A = 255 });
            var colourMaterial = new XnaMaterial(colour, device);
            // Channels are divided by 255, so 255, 0, 51 gives 1, 0, 0.2.
            Assert.Equal(new Vector3(1, 0, 0.2f), colourMaterial.basicEffect.DiffuseColor);
            // Alpha 128 gives 128 / 255, about 0.502, which is checked to two places.
            Assert.Equal(0.5f, EffectBuilder.Build(new Color(0, 0, 0, 128), device).Alpha, 2);

            // A 4 by 2 bitmap with one coloured pixel is saved as a temporary file and loaded
            // back.
            var path = Path.Combine(Path.GetTempPath(), "xnaworlds-test.png");
            using (var bitmap = new Bitmap(4, 2))
            {
                bitmap.SetPixel(1, 0, System.Drawing.Color.FromArgb(255, 10, 20, 30));
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            var textured = new Worlds.Material();
            textured.SetToTexture(path);
            var textureMaterial = new XnaMaterial(textured, device);
            var texture = textureMaterial.texture;
            // Mip levels halve down to one pixel: 4 by 2, 2 by 1, then 1 by 1.
            Assert.Equal(3, texture.LevelCount);
            Assert.Same(texture, textureMaterial.basicEffect.Texture);
            // Loading also binds the texture to device texture slot 0.
            Assert.Same(texture, device.Textures[0]);
            var bytes = new byte[4 * 2 * 4];
            texture.GetData(bytes);
            // Pixel (1, 0) occupies bytes 4 to 7, in red, green, blue, alpha order.
            Assert.Equal(new byte[] { 10, 20, 30, 255 }, new[] { bytes[4], bytes[5], bytes[6], bytes[7] });
            // A 5 by 3 texture gives levels of 5 by 3, 2 by 1 and 1 by 1.
            Assert.Equal(3, XnaMaterial.AddMipMaps(new Texture2D(device, 5, 3, false, SurfaceFormat.Color)).LevelCount);
            Assert.Null(XnaMaterial.PathToTexture(path + ".missing", device));
        }

        [Fact]
        public void WorldShapesAndCopiesBecomeDrawableInstances()
        {
            var world = new World();
            world.AddPrimitive(new CubeDefinition(), new Worlds.Material());
            world.AddPrimitive(new SphereDefinition(), new Worlds.Material());
            var cube = world.primitiveInstances.instantiables[0];
            // A second copy of the cube is placed at (1, 2, 3), so the world holds two shapes and
            // three instances.
            world.primitiveInstances.AddInstance(new NamedPositionAttitude(new G.Vector3(1, 2, 3), new YawPitchRoll()), cube);
            var device = Device();

            var drawable = new MaterialedXnaPrimitiveInstances(world, device);

            Assert.Equal(2, drawable.instances.instantiables.Count);
            Assert.Equal(3, drawable.instances.instances.Count);
            Assert.Same(drawable.instances.instantiables[0], drawable.instances.instances[2].instantiable);
            Assert.Same(drawable.instances.instantiables[1], drawable.instances.instances[1].instantiable);
            Assert.Equal(new Vector3(1, 2, 3), drawable.instances.instances[2].instance.Translation);
            drawable.Draw(Matrix.Identity, Matrix.Identity, device);
            // Instance order puts a cube copy last, and the cube's effect is the one left applied.
            Assert.Same(drawable.instances.instantiables[0].material.basicEffect, device.AppliedEffect);

            // The world cube is turned red and transparent before the positioned copy is built
            // from it, so the copy takes those settings.
            cube.material.SetToColor(new System.Windows.Media.Color { R = 255, A = 255 });
            cube.material.IsTransparent = true;
            var positioned = new PositionedMaterialedXnaPrimitives();
            positioned.xnaPrimitives.Add(new PositionedMaterialedXnaPrimitive(G.Matrix.CreateTranslation(new G.Vector3(4, 5, 6)), cube, device));
            positioned.Draw(Matrix.Identity, Matrix.Identity, device);
            // The effect's world matrix takes the placement's translation, and drawing a
            // transparent material leaves AlphaBlend set on the device.
            Assert.Equal(new Vector3(4, 5, 6), positioned.xnaPrimitives[0].material.basicEffect.World.Translation);
            Assert.Equal(new Vector3(1, 0, 0), positioned.xnaPrimitives[0].material.basicEffect.DiffuseColor);
            Assert.Same(BlendState.AlphaBlend, device.BlendState);
        }
    }
}
