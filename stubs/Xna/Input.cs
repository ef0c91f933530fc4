// Stand-in for XNA 4.0 input: the keyboard and mouse as the game window receives them.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.Xna.Framework.Input
{
    /// <summary>Key codes as Windows gives them, so a window's key maps by a cast.</summary>
    public enum Keys { A = 65, D = 68, E = 69, I = 73, K = 75, Q = 81, S = 83, W = 87 }

    public enum ButtonState { Released, Pressed }

    public struct KeyboardState
    {
        readonly HashSet<Keys> down;

        internal KeyboardState(HashSet<Keys> keys) { down = keys; }

        public bool IsKeyDown(Keys key) { return down.Contains(key); }
    }

    public static class Keyboard
    {
        static readonly HashSet<Keys> down = new HashSet<Keys>();

        /// <summary>Follows a game window's key events.</summary>
        internal static void Listen(Form window)
        {
            window.KeyPreview = true;
            window.KeyDown += (sender, e) => down.Add((Keys)e.KeyCode);
            window.KeyUp += (sender, e) => down.Remove((Keys)e.KeyCode);
        }

        public static KeyboardState GetState() { return new KeyboardState(new HashSet<Keys>(down)); }
    }

    public struct MouseState
    {
        public int X { get; internal set; }
        public int Y { get; internal set; }
        public ButtonState LeftButton { get; internal set; }
    }

    public static class Mouse
    {
        internal static Form window;

        /// <summary>The cursor in the game window's client coordinates.</summary>
        public static MouseState GetState()
        {
            var cursor = window.PointToClient(Control.MousePosition);
            bool pressed = (Control.MouseButtons & MouseButtons.Left) != 0;
            return new MouseState { X = cursor.X, Y = cursor.Y, LeftButton = pressed ? ButtonState.Pressed : ButtonState.Released };
        }
    }
}
