// Stand-in for the XNA 4.0 framework: MathHelper, Color and Rectangle as this project calls them.
using System;

namespace Microsoft.Xna.Framework
{
    public static class MathHelper
    {
        /// <summary>Wraps an angle into (-π, π].</summary>
        public static float WrapAngle(float angle)
        {
            double wrapped = Math.IEEERemainder(angle, 2 * Math.PI);
            if (wrapped <= -Math.PI) wrapped += 2 * Math.PI;
            return (float)wrapped;
        }

        /// <summary>Eases from value1 to value2 by 3t² - 2t³, with amount clamped to 0..1.</summary>
        public static float SmoothStep(float value1, float value2, float amount)
        {
            float t = Math.Max(0f, Math.Min(1f, amount));
            return value1 + (value2 - value1) * t * t * (3 - 2 * t);
        }
    }

    [Serializable]
    public struct Color
    {
        public Color(int r, int g, int b, int a) : this()
        {
            R = ToByte(r); G = ToByte(g); B = ToByte(b); A = ToByte(a);
        }

        public Color(float r, float g, float b) : this(r, g, b, 1f) { }

        /// <summary>Channels from 0 to 1, scaled to bytes.</summary>
        public Color(float r, float g, float b, float a)
            : this(Scale(r), Scale(g), Scale(b), Scale(a)) { }

        public byte R { get; private set; }
        public byte G { get; private set; }
        public byte B { get; private set; }
        public byte A { get; set; }

        public static Color CornflowerBlue { get { return new Color(100, 149, 237, 255); } }
        public static Color DarkGray { get { return new Color(169, 169, 169, 255); } }
        public static Color Gray { get { return new Color(128, 128, 128, 255); } }

        public Vector3 ToVector3() { return new Vector3(R / 255f, G / 255f, B / 255f); }

        public override string ToString() { return "{R:" + R + " G:" + G + " B:" + B + " A:" + A + "}"; }

        static int Scale(float channel) { return (int)Math.Round(channel * 255f); }

        static byte ToByte(int channel) { return (byte)Math.Max(0, Math.Min(255, channel)); }
    }

    public struct Rectangle
    {
        public int X, Y, Width, Height;

        public Rectangle(int x, int y, int width, int height) { X = x; Y = y; Width = width; Height = height; }
    }

    public struct Ray
    {
        public Vector3 Position, Direction;

        public Ray(Vector3 position, Vector3 direction) { Position = position; Direction = direction; }

        /// <summary>The distance, in lengths of Direction, to where the ray enters the sphere; 0 from inside, null when it misses.</summary>
        public float? Intersects(BoundingSphere sphere)
        {
            var offset = sphere.Center - Position;
            float a = Vector3.Dot(Direction, Direction), b = Vector3.Dot(offset, Direction);
            float c = Vector3.Dot(offset, offset) - sphere.Radius * sphere.Radius;
            if (c <= 0) return 0;
            float discriminant = b * b - a * c;
            if (discriminant < 0) return null;
            float distance = (b - (float)Math.Sqrt(discriminant)) / a;
            return distance < 0 ? (float?)null : distance;
        }
    }
}
