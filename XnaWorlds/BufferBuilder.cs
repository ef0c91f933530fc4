/*
 * Uploads vertex and index data to the graphics device as XNA buffers. The tuple overloads first
 * map each tuple to a vertex struct: position–normal pairs become VertexPositionNormal, and
 * triples become VertexPositionNormalTexture. They then hand the array to the matching struct
 * overload, which sizes the buffer to the array length and copies the data in. The XnaGeometry
 * overloads add one more step in front, converting through Converters into XNA tuples before
 * taking the same path.
 */
using Functional;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace XnaWorlds
{
    public class BufferBuilder
    {
        public static VertexBuffer BuildVertexBuffer(GraphicsDevice graphicsDevice, Tuple<Vector3, Vector3>[] positionNormals)
        {
            return BuildVertexBuffer(graphicsDevice, positionNormals.Map(x => new VertexPositionNormal(x.Item1, x.Item2)));
        }

        public static VertexBuffer BuildVertexBuffer(GraphicsDevice graphicsDevice, VertexPositionNormal[] vertices)
        {
            // The buffer holds exactly vertices.Length elements, so a single SetData call fills
            // it. XNA learns the element layout from the struct's IVertexType declaration.
            VertexBuffer vertexBuffer = new VertexBuffer(graphicsDevice, typeof(VertexPositionNormal), vertices.Length, BufferUsage.None);
            vertexBuffer.SetData(vertices);
            return vertexBuffer;
        }

        public static VertexBuffer BuildVertexBuffer(GraphicsDevice graphicsDevice, Tuple<Vector3, Vector3, Vector2>[] positionNormalTextures)
        {
            VertexPositionNormalTexture[] ps = positionNormalTextures.Map(x => new VertexPositionNormalTexture(x.Item1, x.Item2, x.Item3));
            return BuildVertexBuffer(graphicsDevice, ps);
        }

        public static VertexBuffer BuildVertexBuffer(GraphicsDevice graphicsDevice, VertexPositionNormalTexture[] vertices)
        {
            VertexBuffer vertexBuffer = new VertexBuffer(graphicsDevice, typeof(VertexPositionNormalTexture), vertices.Length, BufferUsage.None);
            vertexBuffer.SetData(vertices);
            return vertexBuffer;
        }

        public static IndexBuffer BuildIndexBuffer(GraphicsDevice graphicsDevice, int[] indices)
        {
            // typeof(int) gives 32-bit indices. XnaPrimitive.Draw later treats each three of them
            // as one triangle.
            IndexBuffer indexBuffer = new IndexBuffer(graphicsDevice, typeof(int), indices.Length, BufferUsage.None);
            indexBuffer.SetData(indices);
            return indexBuffer;
        }

        public static VertexBuffer BuildVertexBuffer(GraphicsDevice graphicsDevice, System.Tuple<XnaGeometry.Vector3, XnaGeometry.Vector3>[] positionNormals)
        {
            return BuildVertexBuffer(graphicsDevice, Converters.XnaGeometryPositionNormalTuplesToXna(positionNormals));
        }

        public static VertexBuffer BuildVertexBuffer(GraphicsDevice graphicsDevice, System.Tuple<XnaGeometry.Vector3, XnaGeometry.Vector3, XnaGeometry.Vector2>[] positionNormalTextures)
        {
            return BuildVertexBuffer(graphicsDevice, Converters.XnaGeometryPositionNormalTextureTuplesToXna(positionNormalTextures));
        }

    }
}
