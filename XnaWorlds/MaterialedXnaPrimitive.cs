/*
 * Pairs a material with GPU mesh buffers and draws them. Each MaterialedXnaPrimitive loads its
 * XnaMaterial's BasicEffect with world, view and projection, then hands it to XnaPrimitive.Draw.
 * The positioned subclass carries its own world matrix, and PositionedMaterialedXnaPrimitives
 * draws a list of these with a shared view and projection.
 */
using Functional;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace XnaWorlds
{
    public class PositionedMaterialedXnaPrimitives
    {
        public List<PositionedMaterialedXnaPrimitive> xnaPrimitives = new List<PositionedMaterialedXnaPrimitive>();

        
        public void Draw(Matrix view, Matrix projection, GraphicsDevice device)
        {
            // Each primitive's own position field is passed as its world matrix, while view and
            // projection are shared by all of them.
            Functional.ActionMaps.Map(xnaPrimitives, x => x.Draw(x.position, view, projection, device));
        }
    }

    public class MaterialedXnaPrimitive
    {
        public XnaMaterial material;
        public XnaPrimitive meshPart;

        public MaterialedXnaPrimitive(Worlds.Primitive primitive, GraphicsDevice graphicsDevice)
        {
            material = new XnaMaterial(primitive.material, graphicsDevice);

            // mesh part
            meshPart = XnaPrimitive.Build(primitive.primitiveDefinition, graphicsDevice);
        }

        public MaterialedXnaPrimitive(PrimitiveDefinitions.PrimitiveDefinition primitiveDefinition, GraphicsDevice graphicsDevice)
        {
            // Without a Worlds.Material, the primitive gets the default gray colour material.
            material = new XnaMaterial(graphicsDevice);
            meshPart = XnaPrimitive.Build(primitiveDefinition, graphicsDevice);
        }

        public void Draw(Matrix world, Matrix view, Matrix projection, GraphicsDevice device)
        {
            //set world, view, projection
            material.basicEffect.World = world;
            material.basicEffect.View = view;
            material.basicEffect.Projection = projection;

            // TextureEnabled is re-derived from materialType on each draw, rather than relying on
            // whatever value was left in the effect.
            if (material.materialType == MaterialType.Texture)
            {
                material.basicEffect.TextureEnabled = true;
            }
            else
            {
                material.basicEffect.TextureEnabled = false;
            }

            // draw geometry
            device.DepthStencilState = DepthStencilState.Default;
            // Alpha blending is chosen when the effect's alpha is below 1 or the material is
            // flagged transparent. Blend and depth states are both set on each draw, so one
            // primitive's state does not carry into the next.
            if (material.basicEffect.Alpha < 1 | material.IsTransparent)
            {
                device.BlendState = BlendState.AlphaBlend;
            }
            else
            {
                device.BlendState = BlendState.Opaque;
            }

            meshPart.Draw(material.basicEffect, device);
        }
    }

    public class PositionedMaterialedXnaPrimitive : MaterialedXnaPrimitive
    {
        public Matrix position = Matrix.Identity;
        
        public PositionedMaterialedXnaPrimitive(XnaGeometry.Matrix inPosition, Worlds.Primitive primitive, GraphicsDevice graphicsDevice) : base(primitive, graphicsDevice)
        {
            position = Converters.XnaGeometryMatrixToMatrix(inPosition);
            
        }
    }
}
