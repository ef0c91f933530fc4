/*
 * Runs the real picker window, moves the system cursor onto one cube, and reads the colour it
 * reports while hovered; a second test calls the core's colour-changed delegate directly and
 * checks the label text and the WPF colour passed on.
 */
using System.Reflection;
using System.Windows.Forms;
using ColorPickerLibrary;
using ColorPickerXna;
using Microsoft.Xna.Framework;
using Xunit;

namespace Tests
{
    public class ColorPickerTests
    {
        /// <summary>Where a world point lands in the window's client area.</summary>
        static System.Drawing.Point Project(Vector3 point, ColorPickerCore core, System.Drawing.Size client)
        {
            // With row vectors, view * projection applies the view first.
            var m = core.camera.viewMatrix * core.camera.projectionMatrix;
            // Vector3.Transform drops the fourth column, so w is computed separately for the
            // perspective divide.
            float w = point.X * m.M14 + point.Y * m.M24 + point.Z * m.M34 + m.M44;
            var clip = Vector3.Transform(point, m) / w;
            // Clip X and Y run from -1 to 1; X maps to 0..Width, and Y is flipped because client Y
            // grows downward, so clip (0, 0) lands at the centre.
            return new System.Drawing.Point((int)((clip.X + 1) / 2 * client.Width), (int)((1 - clip.Y) / 2 * client.Height));
        }

        [Fact]
        public void HoveringACubeTakesItsColourUntilTheWindowCloses()
        {
            var picker = new ColorPicker();
            var core = picker.colorPickerCore;
            var form = ColorPicker.XnaWindowToForm(picker);
            int frames = 0, corner = -1;
            Color hovered = Color.CornflowerBlue;
            // Counted per frame: on frame 3 the cursor is placed over the voxel at (7, 0, 7), and
            // on frame 5, two frames later, the hovered colour is read and the window closed.
            core.UpdateEvent += () =>
            {
                frames++;
                if (frames == 3)
                {
                    corner = core.voxelCenters.GetIndex(7, 0, 7);
                    Cursor.Position = form.PointToScreen(Project(core.voxelCenters.Components[corner], core, form.ClientSize));
                }
                if (frames == 5)
                {
                    hovered = core.scrolledXnaColor;
                    // BeginInvoke posts Close to the form's message loop instead of closing inside
                    // the update callback; Run returns only once the window has closed.
                    form.BeginInvoke(new MethodInvoker(form.Close));
                }
            };

            picker.Run();

            Assert.NotNull(core.sphere);
            Assert.Equal(new Vector3(1, 0, 1), core.voxelColors.Components[corner]);
            Assert.Equal("{R:255 G:0 B:255 A:255}", hovered.ToString());
        }

        [Fact]
        public void ChosenColourGoesToTheBarAndOnAsAWpfColour()
        {
            var picker = new ColorPicker();
            System.Windows.Media.Color handedOn = new System.Windows.Media.Color();
            picker.ColorChanged += c => handedOn = c;
            // ColorChanged is a non-public instance field of the core, so its delegate value is
            // read and called to fire the event the way the core would.
            var raise = (ColorChangedDelegate)typeof(ColorPickerCore).GetField("ColorChanged", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(picker.colorPickerCore);

            raise(new Color(10, 20, 255, 128));

            Assert.Equal(new byte[] { 10, 20, 255, 128 }, new[] { handedOn.R, handedOn.G, handedOn.B, handedOn.A });
            Assert.Equal(picker.colorPickerCore.ColorToString(new Color(10, 20, 255, 128)), picker.label.Text);
            // The hex part comes from R, G and B alone: 10 is 0A, 20 is 14, 255 is FF, and alpha
            // 128 is left out.
            Assert.EndsWith("{R:10 G:20 B:255 A:128}          10,20,255,128          hex=0A14FF", picker.label.Text);
            Assert.StartsWith("Camera Keys=A,W,S,D,I,K", picker.label.Text);
            // This test never calls Run, so it disposes the window form itself.
            Control.FromHandle(picker.Window.Handle).Dispose();
        }
    }
}
