// Stand-in for XNA 4.0 graphics: a device, effects and buffers that hold what they are given and
// check it as XNA does, with no rasterizer behind them. Clear shows its colour in the window.
using System;
using System.Windows.Forms;

namespace Microsoft.Xna.Framework.Graphics
{
    public enum GraphicsProfile { Reach, HiDef }

    public enum PrimitiveType { TriangleList }

    public enum BufferUsage { None }

    public enum VertexElementFormat { Vector2, Vector3 }

    public enum VertexElementUsage { Position, Normal, TextureCoordinate }

    public struct Viewport
    {
        public int X, Y, Width, Height;

        public float AspectRatio { get { return Width / (float)Height; } }

        /// <summary>From a screen point and a depth of 0 (near plane) to 1 (far plane) back to the world.</summary>
        public Vector3 Unproject(Vector3 source, Matrix projection, Matrix view, Matrix world)
        {
            // Depth is taken as 0 to 1 here, since this Viewport has no MinDepth or MaxDepth,
            // while XNA maps source.Z through them.
            var clip = new Vector3((source.X - X) / Width * 2 - 1, 1 - (source.Y - Y) / Height * 2, source.Z);
            var inverse = Matrix.Invert(world * view * projection);
            float w = clip.X * inverse.M14 + clip.Y * inverse.M24 + clip.Z * inverse.M34 + inverse.M44;
            return Vector3.Transform(clip, inverse) / w;
        }
    }

    public class GraphicsDevice
    {
        readonly Form window;
        Color cleared;

        internal GraphicsDevice(Form window) { this.window = window; }

        public GraphicsProfile GraphicsProfile { get; internal set; }

        /// <summary>The window's client area.</summary>
        public Viewport Viewport { get { return new Viewport { Width = window.ClientSize.Width, Height = window.ClientSize.Height }; } }

        public DepthStencilState DepthStencilState { get; set; }

        public BlendState BlendState { get; set; }

        public Texture2D[] Textures { get; } = new Texture2D[16];

        public IndexBuffer Indices { get; set; }

        VertexBuffer vertexBuffer;

        /// <summary>The effect whose pass was applied last.</summary>
        public Effect AppliedEffect { get; internal set; }

        public void SetVertexBuffer(VertexBuffer vertexBuffer) { this.vertexBuffer = vertexBuffer; }

        public void Clear(Color color) { cleared = color; }

        /// <summary>Checks the call against the bound buffers and applied effect, as XNA does.</summary>
        public void DrawIndexedPrimitives(PrimitiveType primitiveType, int baseVertex, int minVertexIndex, int numVertices, int startIndex, int primitiveCount)
        {
            if (vertexBuffer == null || Indices == null || AppliedEffect == null)
                throw new InvalidOperationException("A vertex buffer, an index buffer and an applied effect are needed before drawing.");
            if (startIndex + primitiveCount * 3 > Indices.IndexCount || baseVertex + numVertices > vertexBuffer.VertexCount)
                throw new ArgumentOutOfRangeException("primitiveCount");
        }

        /// <summary>Shows the last cleared colour in the window.</summary>
        internal void Present()
        {
            var shown = System.Drawing.Color.FromArgb(cleared.R, cleared.G, cleared.B);
            if (window.BackColor != shown) window.BackColor = shown;
        }
    }

    public class DepthStencilState
    {
        public static readonly DepthStencilState Default = new DepthStencilState();
    }

    public class BlendState
    {
        public static readonly BlendState AlphaBlend = new BlendState();
        public static readonly BlendState Opaque = new BlendState();
    }

    public class EffectPass
    {
        readonly Effect effect;

        internal EffectPass(Effect effect) { this.effect = effect; }

        /// <summary>
        /// Apply only records this effect as the device's applied one; XNA's Apply also sets the
        /// shader and its parameters on the device.
        /// </summary>
        public void Apply() { effect.GraphicsDevice.AppliedEffect = effect; }
    }

    public class EffectTechnique
    {
        public EffectPass[] Passes { get; internal set; }
    }

    public class Effect : IDisposable
    {
        public Effect(GraphicsDevice graphicsDevice)
        {
            GraphicsDevice = graphicsDevice;
            CurrentTechnique = new EffectTechnique { Passes = new[] { new EffectPass(this) } };
        }

        public GraphicsDevice GraphicsDevice { get; private set; }

        public EffectTechnique CurrentTechnique { get; private set; }

        public void Dispose() { }
    }

    public class BasicEffect : Effect
    {
        public BasicEffect(GraphicsDevice graphicsDevice) : base(graphicsDevice) { }

        public Matrix World { get; set; } = Matrix.Identity;
        public Matrix View { get; set; } = Matrix.Identity;
        public Matrix Projection { get; set; } = Matrix.Identity;
        public Vector3 DiffuseColor { get; set; } = new Vector3(1, 1, 1);
        public Vector3 SpecularColor { get; set; } = new Vector3(1, 1, 1);
        public float Alpha { get; set; } = 1;
        public Texture2D Texture { get; set; }
        public bool TextureEnabled { get; set; }

        /// <summary>No lights are rendered by this stand-in.</summary>
        public void EnableDefaultLighting() { }
    }

    public struct VertexElement
    {
        public int Offset;
        public VertexElementFormat Format;
        public VertexElementUsage Usage;
        public int UsageIndex;

        public VertexElement(int offset, VertexElementFormat format, VertexElementUsage usage, int usageIndex)
        {
            Offset = offset; Format = format; Usage = usage; UsageIndex = usageIndex;
        }
    }

    public class VertexDeclaration
    {
        readonly VertexElement[] elements;

        public VertexDeclaration(params VertexElement[] elements) { this.elements = elements; }
    }

    public interface IVertexType
    {
        VertexDeclaration VertexDeclaration { get; }
    }

    public struct VertexPositionNormalTexture : IVertexType
    {
        public Vector3 Position;
        public Vector3 Normal;
        public Vector2 TextureCoordinate;

        public VertexPositionNormalTexture(Vector3 position, Vector3 normal, Vector2 textureCoordinate)
        {
            Position = position; Normal = normal; TextureCoordinate = textureCoordinate;
        }

        public static readonly VertexDeclaration VertexDeclaration = new VertexDeclaration(
            new VertexElement(0, VertexElementFormat.Vector3, VertexElementUsage.Position, 0),
            new VertexElement(12, VertexElementFormat.Vector3, VertexElementUsage.Normal, 0),
            new VertexElement(24, VertexElementFormat.Vector2, VertexElementUsage.TextureCoordinate, 0));

        VertexDeclaration IVertexType.VertexDeclaration { get { return VertexDeclaration; } }
    }

    /// <summary>Holds its elements; SetData takes at most the buffer's count.</summary>
    public abstract class Buffer : IDisposable
    {
        internal Array data;

        protected Buffer(int count) { Count = count; }

        internal int Count { get; private set; }

        public void SetData<T>(T[] data) where T : struct
        {
            if (data.Length > Count) throw new ArgumentException("More elements than the buffer holds.", "data");
            this.data = (T[])data.Clone();
        }

        /// <summary>
        /// Dispose only drops the data, so the buffer can be filled again afterwards, whereas XNA
        /// marks it disposed and later calls throw.
        /// </summary>
        public void Dispose() { data = null; }
    }

    public class VertexBuffer : Buffer
    {
        /// <summary>
        /// Only the count is kept here. The device, vertex type and usage are ignored, while XNA
        /// takes the vertex layout from the type.
        /// </summary>
        public VertexBuffer(GraphicsDevice graphicsDevice, Type vertexType, int vertexCount, BufferUsage usage) : base(vertexCount) { }

        public int VertexCount { get { return Count; } }
    }

    public class IndexBuffer : Buffer
    {
        /// <summary>
        /// The index type is ignored here, whereas XNA uses it to choose 16- or 32-bit indices.
        /// </summary>
        public IndexBuffer(GraphicsDevice graphicsDevice, Type indexType, int indexCount, BufferUsage usage) : base(indexCount) { }

        public int IndexCount { get { return Count; } }
    }
}
