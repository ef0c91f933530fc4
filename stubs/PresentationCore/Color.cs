// Stand-in for WPF's System.Windows.Media.Color and Colors, for Mono, which has no WPF.
namespace System.Windows.Media
{
    public struct Color
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
    }

    public static class Colors
    {
        public static Color Gray { get { return new Color { A = 255, R = 128, G = 128, B = 128 }; } }
    }
}
