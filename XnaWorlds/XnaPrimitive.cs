/*
 * Holds the vertex and index buffers for one mesh and draws them as an indexed triangle list. The
 * Build overloads turn a primitive definition into a GeometricPrimitive and take its vertex and
 * index lists as arrays. They then convert the XnaGeometry tuples to XNA types and upload both
 * arrays through BufferBuilder.
 */
using Functional;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;

namespace XnaWorlds
{
    public class XnaPrimitive
    {
        public VertexBuffer vertexBuffer;
        public IndexBuffer indexBuffer;

        public XnaPrimitive()
        {
        }

        public static XnaPrimitive Build(PrimitiveDefinitions.PrimitiveDefinition primitiveDefinition, GraphicsDevice graphicsDevice)
        {
            var primitive = Primitives.GeometricPrimitive.Build(primitiveDefinition);
            return Build(primitive, graphicsDevice);
        }

        public static XnaPrimitive Build(Primitives.GeometricPrimitive geometricPrimitive, GraphicsDevice graphicsDevice)
        {
            return Build(geometricPrimitive.vertices.ToArray(), geometricPrimitive.indices.ToArray(), graphicsDevice);
        }
        
        public static XnaPrimitive Build(Tuple<XnaGeometry.Vector3, XnaGeometry.Vector3, XnaGeometry.Vector2>[] positionNormalTextures, int[] indices, GraphicsDevice graphicsDevice)
        {
            var xnaPrimitive = new XnaPrimitive();
            xnaPrimitive.indexBuffer = BufferBuilder.BuildIndexBuffer(graphicsDevice, indices);
            xnaPrimitive.vertexBuffer = BufferBuilder.BuildVertexBuffer(graphicsDevice, Converters.XnaGeometryPositionNormalTextureTuplesToXna(positionNormalTextures));
            return xnaPrimitive;
        }

        public void Draw(Effect effect, GraphicsDevice graphicsDevice)
        {
            // Buffers are bound once, before the pass loop, so each pass only applies its effect
            // state and issues the draw.
            graphicsDevice.SetVertexBuffer(vertexBuffer);
            graphicsDevice.Indices = indexBuffer;

            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Apply();

                // Each three indices make one triangle, so 36 indices give 12 triangles. Integer
                // division drops any remainder of one or two indices.
                int primitiveCount = indexBuffer.IndexCount / 3;
                graphicsDevice.DrawIndexedPrimitives(
                    PrimitiveType.TriangleList, 0, 0, 
                    vertexBuffer.VertexCount, 0, primitiveCount);
            }
        }

        ~XnaPrimitive()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void Dispose(bool disposing)
        {
            // The finalizer passes false, so the buffers are released only through an explicit
            // Dispose().
            if (disposing)
            {
                if (vertexBuffer != null) vertexBuffer.Dispose();
                if (indexBuffer != null) indexBuffer.Dispose();
            }
        }
    }
}
