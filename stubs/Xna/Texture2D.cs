// Stand-in for the XNA 4.0 texture: RGBA bytes a level, decoded with System.Drawing.
using System;
using System.Drawing;
using System.IO;

namespace Microsoft.Xna.Framework.Graphics
{
    public enum SurfaceFormat { Color }

    public class Texture2D : IDisposable
    {
        readonly byte[][] levels;

        /// <summary>With mipMap, every level down to 1x1, each half the one above.</summary>
        public Texture2D(GraphicsDevice graphicsDevice, int width, int height, bool mipMap, SurfaceFormat format)
        {
            GraphicsDevice = graphicsDevice;
            Width = width;
            Height = height;
            Format = format;
            int count = 1;
            while (mipMap && Math.Max(width, height) >> count > 0) count++;
            levels = new byte[count][];
            for (int i = 0; i < count; i++) levels[i] = new byte[LevelWidth(i) * LevelHeight(i) * 4];
        }

        public GraphicsDevice GraphicsDevice { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public SurfaceFormat Format { get; private set; }
        public int LevelCount { get { return levels.Length; } }

        int LevelWidth(int level) { return Math.Max(1, Width >> level); }

        int LevelHeight(int level) { return Math.Max(1, Height >> level); }

        /// <summary>Decodes an image into R, G, B, A bytes, row by row.</summary>
        public static Texture2D FromStream(GraphicsDevice graphicsDevice, Stream stream)
        {
            // Reads any image format that System.Drawing can decode, while XNA's FromStream
            // accepts PNG, JPEG and GIF.
            using (var bitmap = new Bitmap(stream))
            {
                var texture = new Texture2D(graphicsDevice, bitmap.Width, bitmap.Height, false, SurfaceFormat.Color);
                var data = texture.levels[0];
                for (int y = 0; y < bitmap.Height; y++)
                    for (int x = 0; x < bitmap.Width; x++)
                    {
                        var pixel = bitmap.GetPixel(x, y);
                        int i = (y * bitmap.Width + x) * 4;
                        data[i] = pixel.R; data[i + 1] = pixel.G; data[i + 2] = pixel.B; data[i + 3] = pixel.A;
                    }
                return texture;
            }
        }

        public void GetData<T>(T[] data) where T : struct
        {
            System.Buffer.BlockCopy(levels[0], 0, data, 0, Math.Min(levels[0].Length, System.Buffer.ByteLength(data)));
        }

        public void SetData<T>(T[] data) where T : struct
        {
            SetData(0, null, data, 0, data.Length);
        }

        /// <summary>The elements must fill the rectangle (the whole level when null) exactly.</summary>
        public void SetData<T>(int level, Rectangle? rect, T[] data, int startIndex, int elementCount) where T : struct
        {
            var area = rect ?? new Rectangle(0, 0, LevelWidth(level), LevelHeight(level));
            int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(T));
            if (elementCount * size != area.Width * area.Height * 4 || area.X + area.Width > LevelWidth(level) || area.Y + area.Height > LevelHeight(level))
                throw new ArgumentException("The data does not fit the rectangle.", "elementCount");
            for (int row = 0; row < area.Height; row++)
                System.Buffer.BlockCopy(data, startIndex * size + row * area.Width * 4, levels[level], ((area.Y + row) * LevelWidth(level) + area.X) * 4, area.Width * 4);
        }

        /// <summary>The levels live in managed memory, so there is nothing to release.</summary>
        public void Dispose() { }
    }
}
