/*
 * Adds a text name to a position and attitude. One constructor copies an existing
 * PositionAttitude, the others pass raw values to the base, and the matrix conversion defers to
 * the base one.
 */
using System;
using XnaGeometry;

namespace Geometry
{
    [Serializable]
    public class NamedPositionAttitude : PositionAttitude
    {
        public string name = "";

        public NamedPositionAttitude()
        {
            
        }
        /// <summary>
        /// The base default constructor runs first and sets a zero position and zero attitude,
        /// which are then overwritten with those of inPositionAttitude.
        /// </summary>
        public NamedPositionAttitude(string inName, PositionAttitude inPositionAttitude)
        {
            position = inPositionAttitude.position;
            attitude = inPositionAttitude.attitude;
            name = inName;
        }
        /// <summary>
        /// Leaves name as the empty string from its field initializer.
        /// </summary>
        public NamedPositionAttitude(Vector3 inPosition, YawPitchRoll inAttitude)
            : base(inPosition, inAttitude)
        {
            
        }
        public NamedPositionAttitude(Vector3 inPosition, YawPitchRoll inAttitude, string inName)
            : base(inPosition, inAttitude)
        {
            name = inName;
        }

        /// <summary>
        /// Reuses the base conversion, because the name does not affect the matrix.
        /// </summary>
        public static Matrix NamedPositionAttitudeToMatrix(NamedPositionAttitude positionAttitude)
        {
            return PositionAttitude.PositionAttitudeToMatrix(positionAttitude);
        }
    }
}
