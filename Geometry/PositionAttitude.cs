/*
 * Holds a position and a yaw-pitch-roll attitude, and combines them into one matrix that rotates
 * and then places a point.
 */
using System;
using XnaGeometry;

namespace Geometry
{
    [Serializable]
    public class PositionAttitude
    {
        public Vector3 position;
        public YawPitchRoll attitude;

        public PositionAttitude()
        {
            position = new Vector3();
            // All-zero angles give the identity rotation in PositionAttitudeToMatrix.
            attitude = new YawPitchRoll();
        }
        public PositionAttitude(Vector3 inPosition, YawPitchRoll inAttitude)
        {
            position = inPosition;
            attitude = inAttitude;
        }

        public static Matrix PositionAttitudeToMatrix(PositionAttitude positionAttitude)
        {
            Matrix translation = Matrix.CreateTranslation(positionAttitude.position);
            Matrix rotation = Matrix.CreateFromYawPitchRoll(positionAttitude.attitude.Yaw, positionAttitude.attitude.Pitch, positionAttitude.attitude.Roll);
            // With rotation on the left, the rotation is applied before the translation, so the
            // offset to position is not itself rotated.
            Matrix combination = rotation * translation;
            return combination;
        }

    }
}
