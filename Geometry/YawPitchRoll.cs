using System;
using XnaGeometry;

namespace Geometry
{
    [Serializable]
    public struct YawPitchRoll
    {
        public double Yaw;
        public double Pitch;
        public double Roll;

        public YawPitchRoll(double inYaw, double inPitch, double inRoll)
        {
            Yaw = inYaw;
            Pitch = inPitch;
            Roll = inRoll;
        }

        public static YawPitchRoll FromVector(Vector3 inVector)
        {
            YawPitchRoll yawPitchRoll = new YawPitchRoll();
            // Heading measured from -Z; (0,0,-1) gives yaw 0 and (-1,0,0) gives π/2. Roll stays 0
            // because a direction alone fixes no roll.
            yawPitchRoll.Yaw = Math.Atan2(-inVector.X, -inVector.Z);
            Vector2 v2 = new Vector2(inVector.X, inVector.Z);
            // Elevation over the XZ plane, in [-π/2, π/2]; (1,1,0) gives π/4.
            yawPitchRoll.Pitch = Math.Atan2(inVector.Y, v2.Length());
            return yawPitchRoll;
        }

        public static YawPitchRoll DegreesToRadians(YawPitchRoll inYawPitchRoll)
        {
            return new YawPitchRoll() { Yaw = DegreesToRadians(inYawPitchRoll.Yaw), Pitch = DegreesToRadians(inYawPitchRoll.Pitch), Roll = DegreesToRadians(inYawPitchRoll.Roll) };
        }
        public static Double DegreesToRadians(Double inDegrees)
        {
            // Multiplies by 2π/360; 180 gives π.
            return inDegrees / (360)* 2 * Math.PI;
        }

        public static YawPitchRoll RadiansToDegrees(YawPitchRoll inYawPitchRoll)
        {
            return new YawPitchRoll() { Yaw = RadiansToDegrees(inYawPitchRoll.Yaw), Pitch = RadiansToDegrees(inYawPitchRoll.Pitch), Roll = RadiansToDegrees(inYawPitchRoll.Roll) };
        }
        public static Double RadiansToDegrees(Double inRadians)
        {
            // Multiplies by 360/2π; π gives 180.
            return inRadians/ (2*Math.PI) * 360;
        }

        public static Matrix YawPitchRollToMatrix(YawPitchRoll inYawPitchRoll)
        {
            return Matrix.CreateFromYawPitchRoll(inYawPitchRoll.Yaw, inYawPitchRoll.Pitch, inYawPitchRoll.Roll);
        }

        //normal yawPitchRoll sequence: YawPitchRoll is always called as Yaw, Pitch, Roll. This may seem backward - 
        //surely it would make more sense to do it the other way round? - but in fact it's correct. 
        //You'll need to read up on Quaternions to fully understand why.
        public static Double GetPitch(Double x, Double y, Double z, Double w)
        {
            // Asin's argument is kept inside [-1, 1]: near ±90° a rounded quaternion can push it
            // past ±1, where Asin would return NaN.
            return Math.Asin(Math.Max(-1, Math.Min(1, 2 * (w * x - y * z))));
        }
        public static Double GetYaw(Double x, Double y, Double z, Double w)
        {
            return Math.Atan2(2 * (x * z + w * y), w * w - x * x - y * y + z * z);
        }
        public static Double GetRoll(Double x, Double y, Double z, Double w)
        {
            return Math.Atan2(2 * (x * y + w * z), w * w - x * x + y * y - z * z);
        }

        /// <summary>
        /// Pitch is limited to [-π/2, π/2], while yaw and roll span (-π, π].
        /// </summary>
        public static YawPitchRoll QuaternionToYawPitchRoll(Quaternion quaternion)
        {
            YawPitchRoll yawPitchRoll = new YawPitchRoll();
            yawPitchRoll.Yaw = GetYaw(quaternion.X, quaternion.Y, quaternion.Z, quaternion.W);
            yawPitchRoll.Pitch = GetPitch(quaternion.X, quaternion.Y, quaternion.Z, quaternion.W);
            yawPitchRoll.Roll = GetRoll(quaternion.X, quaternion.Y, quaternion.Z, quaternion.W);
            return yawPitchRoll;
        }
    }
}
