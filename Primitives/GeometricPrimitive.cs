/*
 * Turns a primitive definition into one vertex list and one index list. Build casts the definition
 * to its type's class and calls the Add methods for that shape, which append through AddVertex and
 * AddTriangle. Each Add method reads vertices.Count before adding, so its indices point past
 * earlier pieces, and a cylinder's side and two caps can share the lists. Round shapes take their
 * directions from Around in the XZ plane, so their axis is Y.
 */
using System;
using System.Collections.Generic;
using PrimitiveDefinitions;
using XnaGeometry;

namespace Primitives
{
    /// <summary>
    /// An indexed triangle list built from a definition, centred on the origin. Normals have unit
    /// length and point outward, and every triangle is clockwise seen from outside, as XNA's front
    /// faces are. Texture coordinates are scaled by the definition's textureScale.
    /// </summary>
    public class GeometricPrimitive
    {
        /// <summary>
        /// Position, normal and texture coordinate of each vertex.
        /// </summary>
        public List<Tuple<Vector3, Vector3, Vector2>> vertices = new List<Tuple<Vector3, Vector3, Vector2>>();
        public List<int> indices = new List<int>();

        Vector2 textureScale;

        public static GeometricPrimitive Build(PrimitiveDefinition primitiveDefinition)
        {
            var primitive = new GeometricPrimitive();
            // Set before any Add call because AddVertex multiplies it into every texture
            // coordinate; left at its default of zero, every coordinate would be (0, 0).
            primitive.textureScale = primitiveDefinition.textureScale;

            // A definition has a single type, so at most one of these ifs runs. A type none of
            // them names gives empty lists, and a definition of the wrong class throws
            // InvalidCastException.
            if (primitiveDefinition.primitiveType == PrimitiveType.Cube)
            {
                // Halving the size vector gives half extents per axis: size (2, 4, 6) puts the
                // faces at x = ±1, y = ±2 and z = ±3.
                primitive.AddCube(((CubeDefinition)primitiveDefinition).size / 2.0);
            }
            if (primitiveDefinition.primitiveType == PrimitiveType.Sphere)
            {
                var sphere = (SphereDefinition)primitiveDefinition;
                primitive.AddSphere(sphere.diameter / 2.0, sphere.tessellation);
            }
            if (primitiveDefinition.primitiveType == PrimitiveType.Cylinder)
            {
                var cylinder = (CylinderDefinition)primitiveDefinition;
                primitive.AddRoundSides(cylinder.diameter / 2.0, cylinder.diameter / 2.0, cylinder.height, cylinder.tessellation);
                primitive.AddCap(cylinder.diameter / 2.0, cylinder.height / 2.0, cylinder.tessellation);
                primitive.AddCap(cylinder.diameter / 2.0, -cylinder.height / 2.0, cylinder.tessellation);
            }
            if (primitiveDefinition.primitiveType == PrimitiveType.Cone)
            {
                var cone = (ConeDefinition)primitiveDefinition;
                // A top radius of 0 brings the side to a point at +height/2, so only the bottom at
                // -height/2 gets a cap.
                primitive.AddRoundSides(cone.diameter / 2.0, 0, cone.height, cone.tessellation);
                primitive.AddCap(cone.diameter / 2.0, -cone.height / 2.0, cone.tessellation);
            }
            return primitive;
        }

        void AddVertex(Vector3 position, Vector3 normal, double u, double v)
        {
            vertices.Add(new Tuple<Vector3, Vector3, Vector2>(position, normal, new Vector2(u * textureScale.X, v * textureScale.Y)));
        }

        void AddTriangle(int a, int b, int c)
        {
            indices.Add(a);
            indices.Add(b);
            indices.Add(c);
        }

        /// <summary>
        /// Six faces of four vertices each, every face with its own normal.
        /// </summary>
        void AddCube(Vector3 half)
        {
            Vector3[] normals = { new Vector3(1, 0, 0), new Vector3(-1, 0, 0), new Vector3(0, 1, 0), new Vector3(0, -1, 0), new Vector3(0, 0, 1), new Vector3(0, 0, -1) };
            foreach (var normal in normals)
            {
                // Shifting the normal's components gives another axis at right angles to it,
                // (1,0,0) to (0,0,1) for instance, and the cross product gives the third, (0,-1,0)
                // here.
                var side1 = new Vector3(normal.Y, normal.Z, normal.X);
                var side2 = Vector3.Cross(normal, side1);
                int first = vertices.Count;
                // Corners are normal ± side1 ± side2, with each coordinate ±1, and Scale stretches
                // them to the half extents; the +X face starts at (1, 1, -1).
                AddVertex(Scale(normal - side1 - side2, half), normal, 0, 0);
                AddVertex(Scale(normal - side1 + side2, half), normal, 0, 1);
                AddVertex(Scale(normal + side1 + side2, half), normal, 1, 1);
                AddVertex(Scale(normal + side1 - side2, half), normal, 1, 0);
                AddTriangle(first, first + 1, first + 2);
                AddTriangle(first, first + 2, first + 3);
            }
        }

        static Vector3 Scale(Vector3 v, Vector3 scale)
        {
            return new Vector3(v.X * scale.X, v.Y * scale.Y, v.Z * scale.Z);
        }

        static Vector3 Around(double angle)
        {
            return new Vector3(Math.Cos(angle), 0, Math.Sin(angle));
        }

        /// <summary>
        /// Rings from the south pole to the north, tessellation segments around and half as many
        /// from pole to pole.
        /// </summary>
        void AddSphere(double radius, int tessellation)
        {
            // Pole to pole takes half as many bands as there are segments, but at least 2:
            // tessellation 16 gives 8, and tessellation 3 gives 2.
            int rings = Math.Max(2, tessellation / 2);
            int first = vertices.Count;
            for (int i = 0; i <= rings; i++)
            {
                double latitude = Math.PI * i / rings - Math.PI / 2;
                // Each row has tessellation + 1 vertices, and the last repeats the first's
                // position with u = 1 instead of 0. Tessellation 16 gives 9 rows of 17, which is
                // 153 vertices.
                for (int j = 0; j <= tessellation; j++)
                {
                    var normal = Around(2 * Math.PI * j / tessellation) * Math.Cos(latitude) + new Vector3(0, Math.Sin(latitude), 0);
                    AddVertex(normal * radius, normal, (double)j / tessellation, 1 - (double)i / rings);
                }
            }
            for (int i = 0; i < rings; i++)
            {
                for (int j = 0; j < tessellation; j++)
                {
                    // Rows are tessellation + 1 apart, so above is the same column one row up. a +
                    // 1 exists even for the last column because of the repeated seam vertex.
                    int a = first + i * (tessellation + 1) + j, above = a + tessellation + 1;
                    AddTriangle(a, a + 1, above);
                    AddTriangle(a + 1, above + 1, above);
                }
            }
        }

        /// <summary>
        /// The round side from a bottom ring to a top ring; a top radius of 0 closes it at an apex.
        /// </summary>
        void AddRoundSides(double bottomRadius, double topRadius, double height, int tessellation)
        {
            int first = vertices.Count;
            for (int j = 0; j <= tessellation; j++)
            {
                var around = Around(2 * Math.PI * j / tessellation);
                // The normal turns the side's slope by a right angle. For equal radii it is
                // horizontal; for bottom radius 1, top 0 and height 1 it tilts 45° upward.
                var normal = around * height + new Vector3(0, bottomRadius - topRadius, 0);
                normal.Normalize();
                AddVertex(around * topRadius + new Vector3(0, height / 2, 0), normal, (double)j / tessellation, 0);
                AddVertex(around * bottomRadius - new Vector3(0, height / 2, 0), normal, (double)j / tessellation, 1);
            }
            for (int j = 0; j < tessellation; j++)
            {
                int top = first + 2 * j, bottom = top + 1;
                // With top radius 0 all top vertices sit at the apex, where this triangle would
                // have no area. A cone's side therefore gets tessellation triangles and a
                // cylinder's twice that.
                if (topRadius > 0)
                {
                    AddTriangle(top, bottom, top + 2);
                }
                AddTriangle(top + 2, bottom, bottom + 2);
            }
        }

        /// <summary>
        /// A flat disc at height y, facing up when y is above the centre and down below it.
        /// </summary>
        void AddCap(double radius, double y, int tessellation)
        {
            var normal = new Vector3(0, Math.Sign(y), 0);
            int centre = vertices.Count;
            AddVertex(normal * Math.Abs(y), normal, 0.5, 0.5);
            // The rim needs no repeated seam vertex, because its texture coordinates come from x
            // and z, which lays the disc flat on the unit square.
            for (int j = 0; j < tessellation; j++)
            {
                var around = Around(2 * Math.PI * j / tessellation);
                AddVertex(around * radius + normal * Math.Abs(y), normal, around.X / 2 + 0.5, around.Z / 2 + 0.5);
            }
            for (int j = 0; j < tessellation; j++)
            {
                int ring = centre + 1 + j, next = centre + 1 + (j + 1) % tessellation;
                // Below the centre the rim order is reversed, since that disc is seen from
                // beneath.
                if (y > 0)
                {
                    AddTriangle(centre, ring, next);
                }
                else
                {
                    AddTriangle(centre, next, ring);
                }
            }
        }
    }
}
