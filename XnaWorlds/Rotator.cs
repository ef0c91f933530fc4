using Microsoft.Xna.Framework;

namespace XnaWorlds
{
    /// <summary>
    /// Keeps accumulated angles between calls, so each call continues the spin.
    /// </summary>
    public class Rotator
    {
        public float speed = 1f;

        float yaw, pitch, roll;

        /// <summary>
        /// Each axis turns at a different rate. For example, elapsedTime 1 with speed 1 adds 0.05,
        /// 0.1 and 0.2 radians.
        /// </summary>
        public Matrix Rotate(float elapsedTime)
        {
            // Add to the yaw, pitch and roll with time.
            yaw += elapsedTime * 0.05f * speed;
            pitch += elapsedTime * 0.1f * speed;
            roll += elapsedTime * 0.2f * speed;

            // Make sure the angles don't exceed pi radians.
            yaw = MathHelper.WrapAngle(yaw);
            // Wrapping into [-π, π] stops the sums from growing without bound over long runs.
            pitch = MathHelper.WrapAngle(pitch);
            roll = MathHelper.WrapAngle(roll);

            // Create the spin rotation matrix.
            return Matrix.CreateFromYawPitchRoll(yaw, pitch, roll);
        }
    }
}
