/*
 * Checks the double-precision helpers that turn yaw, pitch and roll, positions and pairs of
 * vectors into matrices and back. Points are applied through a translation matrix so the results
 * can be compared against hand-worked values within 1e-9.
 */
using System;
using Geometry;
using XnaGeometry;
using Xunit;

namespace Tests
{
    public class GeometryTests
    {
        static Vector3 Apply(Matrix m, Vector3 point)
        {
            // With row vectors, translation * m applies the translation first, so the product's
            // fourth row is the point carried through m's rotation plus m's own translation.
            var moved = Matrix.CreateTranslation(point) * m;
            return new Vector3(moved.M41, moved.M42, moved.M43);
        }

        static void Near(Vector3 expected, Vector3 actual)
        {
            Assert.True((expected - actual).Length() < 1e-9, actual.X + "," + actual.Y + "," + actual.Z);
        }

        [Fact]
        public void PositionAttitudeRotatesFirstAndMovesSecond()
        {
            var placement = new PositionAttitude(new Vector3(10, 0, 0), new YawPitchRoll(Math.PI / 2, 0, 0));
            // Yaw π/2 about Y sends (1, 0, 0) to (0, 0, -1), and adding the position (10, 0, 0)
            // gives (10, 0, -1), so the rotation comes before the move.
            Near(new Vector3(10, 0, -1), Apply(PositionAttitude.PositionAttitudeToMatrix(placement), new Vector3(1, 0, 0)));
            var named = new NamedPositionAttitude("n", placement);
            Near(new Vector3(10, 0, -1), Apply(NamedPositionAttitude.NamedPositionAttitudeToMatrix(named), new Vector3(1, 0, 0)));
        }

        [Fact]
        public void MatrixToYawPitchRollGivesBackCombinedAngles()
        {
            var back = MatrixHelper.MatrixToYawPitchRoll(YawPitchRoll.YawPitchRollToMatrix(new YawPitchRoll(-1, 0.6, 2)));
            // The Close comparer allows each recovered angle to differ from yaw -1, pitch 0.6 and
            // roll 2 by under 1e-9.
            Assert.Equal(new[] { -1, 0.6, 2 }, new[] { back.Yaw, back.Pitch, back.Roll }, new Close());
        }

        [Fact]
        public void YawPitchRollFromVectorAndUnits()
        {
            var left = YawPitchRoll.FromVector(new Vector3(-1, 0, 0));
            Assert.Equal(Math.PI / 2, left.Yaw, 9);
            // (1, 1, 0) rises one unit for each unit across, which is 45 degrees of pitch.
            Assert.Equal(Math.PI / 4, YawPitchRoll.FromVector(new Vector3(1, 1, 0)).Pitch, 9);
            Assert.Equal(Math.PI, YawPitchRoll.DegreesToRadians(180.0), 9);
            Assert.Equal(90, YawPitchRoll.RadiansToDegrees(new YawPitchRoll(0, Math.PI / 2, 0)).Pitch, 9);
        }

        [Fact]
        public void RotationBetweenVectorsTurnsTheFirstOntoTheSecond()
        {
            var m = MatrixHelper.CreateRotateFromVector1ToVector2(new Vector3(2, 0, 0), new Vector3(0, 3, 3));
            var turned = Apply(m, new Vector3(2, 0, 0));
            // Only the direction of (0, 3, 3) is used: the length-2 vector turns onto it unscaled,
            // giving 2/√2 = √2 in Y and in Z.
            Near(new Vector3(0, Math.Sqrt(2), Math.Sqrt(2)), turned);
            // Equal vectors, parallel vectors of another length, and a NaN input are all expected
            // to give Identity.
            Assert.Equal(Matrix.Identity, MatrixHelper.CreateRotateFromVector1ToVector2(new Vector3(1, 2, 3), new Vector3(1, 2, 3)));
            Assert.Equal(Matrix.Identity, MatrixHelper.CreateRotateFromVector1ToVector2(new Vector3(1, 0, 0), new Vector3(3, 0, 0)));
            // Opposite vectors are expected to give a half turn that still maps (0, 1, 0) onto (0,
            // -1, 0).
            Near(new Vector3(0, -1, 0), Apply(MatrixHelper.CreateRotateFromVector1ToVector2(new Vector3(0, 1, 0), new Vector3(0, -1, 0)), new Vector3(0, 1, 0)));
            Assert.Equal(Matrix.Identity, MatrixHelper.CreateRotateFromVector1ToVector2(new Vector3(double.NaN, 0, 0), new Vector3(0, 1, 0)));
            var text = new PositionedString { text = "t", position = new Vector3(1, 2, 3) };
            var copy = PositionedString.Clone(text);
            Assert.Equal("t", copy.text);
            Assert.True(copy.position == text.position);
        }

        class Close : System.Collections.Generic.IEqualityComparer<double>
        {
            /// <summary>
            /// GetHashCode returns a constant so every value hashes alike and the tolerance in
            /// Equals decides each comparison.
            /// </summary>
            public bool Equals(double a, double b) { return Math.Abs(a - b) < 1e-9; }
            public int GetHashCode(double a) { return 0; }
        }
    }
}
