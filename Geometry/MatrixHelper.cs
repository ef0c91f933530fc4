using System;
using XnaGeometry;

namespace Geometry
{
    public class MatrixHelper
    {
        /// <summary>
        /// Returns identity when either vector contains NaN or both have the same direction, so
        /// callers get no rotation rather than a NaN matrix.
        /// </summary>
        public static Matrix CreateRotateFromVector1ToVector2(Vector3 vector1, Vector3 vector2)
        {
            //get the unitVector around which vector1 should be rotateted, to have the direction of vector2
            if (VectorHelper.ContainsNan(vector1)) return Matrix.Identity;
            if (VectorHelper.ContainsNan(vector2)) return Matrix.Identity;
            if (vector1 == vector2) return Matrix.Identity;
            var crossVector = Vector3.Cross(vector1, vector2);
            // Parallel vectors: the same direction needs no rotation, the opposite one a half turn
            // about an axis square to vector1.
            if (crossVector.Length() == 0)
            {
                if (Vector3.Dot(vector1, vector2) > 0) return Matrix.Identity;
                crossVector = Vector3.Cross(vector1, Math.Abs(vector1.X) > Math.Abs(vector1.Z) ? new Vector3(0, 0, 1) : new Vector3(1, 0, 0));
            }
            crossVector.Normalize();
            //angle about which vector1 should be rotated
            var angleBetweenVectors = VectorHelper.AngleBetweenVectors(vector1, vector2);
            var matrix = Matrix.CreateFromAxisAngle(crossVector, angleBetweenVectors);
            return matrix;
        }

        /// <summary>
        /// Goes through a quaternion so the yaw, pitch and roll come from
        /// QuaternionToYawPitchRoll's formulas.
        /// </summary>
        public static YawPitchRoll MatrixToYawPitchRoll(Matrix matrix)
        {
            //convert matrix to quaternion
            Quaternion quaternion = Quaternion.CreateFromRotationMatrix(matrix);

            //convert to YawPitchRoll
            YawPitchRoll yawPitchRoll = YawPitchRoll.QuaternionToYawPitchRoll(quaternion);
            return yawPitchRoll;
        }
    }
}
