/*
 * Converts between the XnaGeometry math types and their XNA Framework counterparts, and turns WPF
 * media colours into XNA colours. The tuple-array methods apply the single-tuple converters to
 * each element through Map. Those in turn convert each vector component with Convert.ToSingle, so
 * BufferBuilder and XnaPrimitive can take geometry built with XnaGeometry types.
 */
using Functional;
using Microsoft.Xna.Framework;
using System;

namespace XnaWorlds
{
    public class Converters
    {

        /// <summary>
        /// Each 0–255 byte channel is scaled to the 0–1 range the float Color constructor expects.
        /// For example, R = 128 becomes 128/255 ≈ 0.502, and A = 255 becomes 1.
        /// </summary>
        public static Color UIColorToXnaColor(System.Windows.Media.Color inColor)
        {
            return new Color(
                System.Convert.ToSingle(inColor.R)/255f, 
                System.Convert.ToSingle(inColor.G) / 255f, 
                System.Convert.ToSingle(inColor.B) / 255f, 
                System.Convert.ToSingle(inColor.A) / 255f);
        }
        
        public static Tuple<Vector3, Vector3>[] XnaGeometryPositionNormalTuplesToXna(System.Tuple<XnaGeometry.Vector3, XnaGeometry.Vector3>[] inPNs)
        {
            return inPNs.Map(x => XnaGeometryPositionNormalTupleToXna(x));
        }

        public static Tuple<Vector3, Vector3, Vector2>[] XnaGeometryPositionNormalTextureTuplesToXna(System.Tuple<XnaGeometry.Vector3, XnaGeometry.Vector3, XnaGeometry.Vector2>[] inPNTs)
        {
            return inPNTs.Map(x => XnaGeometryPositionNormalTextureTupleToXna(x));
        }

        public static Tuple<Vector3, Vector3> XnaGeometryPositionNormalTupleToXna(System.Tuple<XnaGeometry.Vector3, XnaGeometry.Vector3> inPN)
        {
            return new Tuple<Vector3, Vector3>(XnaGeometryVector3ToVector3(inPN.Item1), XnaGeometryVector3ToVector3(inPN.Item2));
        }

        /// <summary>
        /// Item1 and Item2 are converted as 3D vectors and Item3 as a 2D vector. This keeps the
        /// position, normal, texture-coordinate order that VertexPositionNormalTexture is built
        /// from.
        /// </summary>
        public static Tuple<Vector3, Vector3, Vector2> XnaGeometryPositionNormalTextureTupleToXna(System.Tuple<XnaGeometry.Vector3, XnaGeometry.Vector3, XnaGeometry.Vector2> inPNT)
        {
            return new Tuple<Vector3, Vector3, Vector2>(
                XnaGeometryVector3ToVector3(inPNT.Item1),
                XnaGeometryVector3ToVector3(inPNT.Item2),
                XnaGeometryVector2ToVector2(inPNT.Item3));
        }

        public static Vector3 XnaGeometryVector3ToVector3(XnaGeometry.Vector3 inV)
        {
            return new Vector3(Convert.ToSingle(inV.X), Convert.ToSingle(inV.Y), Convert.ToSingle(inV.Z));
        }

        public static Vector2 XnaGeometryVector2ToVector2(XnaGeometry.Vector2 inV)
        {
            return new Vector2(Convert.ToSingle(inV.X), Convert.ToSingle(inV.Y));
        }

        /// <summary>
        /// Copies all sixteen elements one for one with a float cast, so the row and column layout
        /// is unchanged. MatrixToXnaGeometryMatrix below does the reverse copy.
        /// </summary>
        public static Matrix XnaGeometryMatrixToMatrix(XnaGeometry.Matrix inMatrix)
        {
            return new Matrix { M11 = (float)inMatrix.M11, M12 = (float)inMatrix.M12, M13 = (float)inMatrix.M13, M14 = (float)inMatrix.M14, M21 = (float)inMatrix.M21, M22 = (float)inMatrix.M22, M23 = (float)inMatrix.M23, M24 = (float)inMatrix.M24, M31 = (float)inMatrix.M31, M32 = (float)inMatrix.M32, M33 = (float)inMatrix.M33, M34 = (float)inMatrix.M34, M41 = (float)inMatrix.M41, M42 = (float)inMatrix.M42, M43 = (float)inMatrix.M43, M44 = (float)inMatrix.M44 };
        }

        public static XnaGeometry.Matrix MatrixToXnaGeometryMatrix(Matrix inMatrix)
        {
            return new XnaGeometry.Matrix { M11 = inMatrix.M11, M12 = inMatrix.M12, M13 = inMatrix.M13, M14 = inMatrix.M14, M21 = inMatrix.M21, M22 = inMatrix.M22, M23 = inMatrix.M23, M24 = inMatrix.M24, M31 = inMatrix.M31, M32 = inMatrix.M32, M33 = inMatrix.M33, M34 = inMatrix.M34, M41 = inMatrix.M41, M42 = inMatrix.M42, M43 = inMatrix.M43, M44 = inMatrix.M44 };
        }
    }
}
