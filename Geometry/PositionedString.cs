/*
 * Pairs a text with a position and attitude.
 */
using XnaGeometry;

namespace Geometry
{
    public class PositionedString : PositionAttitude
    {
        public string text;

        /// <summary>
        /// Returns a new object rather than the same reference, copying each field, so reassigning
        /// fields on the copy leaves the source unchanged.
        /// </summary>
        public static PositionedString Clone(PositionedString inPositionedString)
        {
            PositionedString newPositionedString = new PositionedString();
            newPositionedString.attitude = inPositionedString.attitude;
            newPositionedString.position = inPositionedString.position;
            newPositionedString.text = inPositionedString.text;
            return newPositionedString;
        }
    }
}
