using System.Windows.Forms;

namespace ColorPickerXna
{
    /// <summary>
    /// The status bar docked under the drawing area: one line of text.
    /// </summary>
    public class BottomBar : Label
    {
    }
}
