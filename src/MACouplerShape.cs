/*
 * Draws a triangular plate as a prism in OpenGL immediate mode: a triangle with sides length1,
 * length2 and length3, extruded along Z by width and centred on z = 0. Draw first finds the angle
 * at the origin from the three sides, then emits both caps, two edge lines in the mid-plane and
 * the three side walls with outward unit normals. A blue disc of radius 4 is then drawn over the
 * apex, just in front of the front cap.
 */
using System;
using OpenTK;

using OpenTK.Graphics.OpenGL;
namespace ValreNex
{
    public class MACouplerShape : MAShape
    {
        /// <summary>
        /// Side laid along +Y from the origin to (0, length1).
        /// </summary>
        public double length1;
        public double Length1
        {
            get { return length1; }
            set { length1 = value; }
        }
        /// <summary>
        /// Side from the origin to the apex, turned by alpha from +Y towards -X.
        /// </summary>
        public double length2;
        public double Length2
        {
            get { return length2; }
            set { length2 = value; }
        }
        /// <summary>
        /// Side closing the triangle; Draw uses it only through alpha and one wall normal.
        /// </summary>
        public double length3;
        public double Length3
        {
            get { return length3; }
            set { length3 = value; }
        }
        public double width;
        public double Width
        {
            get { return width; }
            set { width = value; }
        }
        public MACouplerShape(double _length1, double _length2, double _length3, double _width)
        {
            length1 = _length1;
            length2 = _length2;
            length3 = _length3;
            width = _width;
        }
        /// <summary>
        /// Leaves all sizes at zero, so they must be set before Draw, whose alpha divides by
        /// length1 times length2.
        /// </summary>
        public MACouplerShape ()
        {
        }
        public override void Draw()
        {
            // Law of cosines gives the angle between the length1 and length2 sides. With 3, 4, 5
            // the cosine is (-25 + 16 + 9) / 24 = 0, so alpha is 90 degrees and the apex lands at
            // (-4, 0). Sides that cannot form a triangle push the cosine outside [-1, 1], and
            // Math.Acos then returns NaN.
            double alpha = Math.Acos((-Math.Pow(length3, 2) + Math.Pow(length2, 2) + Math.Pow(length1, 2)) / (2.0 * length1 * length2));

            GL.PushMatrix();
            GL.Begin(PrimitiveType.Triangles);
            GL.Normal3(0.0, 0.0, 1.0);
            GL.Vertex3(0, length1, width / 2.0);
            GL.Vertex3(0, 0, width / 2.0);
            GL.Vertex3(-length2 * Math.Sin(alpha), length2 * Math.Cos(alpha), width / 2.0);
            GL.End();
            GL.Begin(PrimitiveType.Triangles);
            GL.Normal3(0.0, 0.0, -1.0);
            GL.Vertex3(0, length1, -width / 2.0);
            GL.Vertex3(0, 0, -width / 2.0);
            GL.Vertex3(-length2 * Math.Sin(alpha), length2 * Math.Cos(alpha), -width / 2.0);
            GL.End();
            GL.Begin (PrimitiveType.Lines);
            GL.Normal3(0.0, 0.0, 1.0);
            GL.Vertex3(0, 0, 0);
            GL.Vertex3(-length2 * Math.Sin(alpha), length2 * Math.Cos(alpha), 0);
            GL.End();
            GL.Begin(PrimitiveType.Lines);
            GL.Normal3(0.0, 0.0, 1.0);
            GL.Vertex3(0, length1, 0);
            GL.Vertex3(-length2 * Math.Sin(alpha), length2 * Math.Cos(alpha), 0);
            GL.End();
            GL.Begin(PrimitiveType.Quads);
            GL.Normal3(1.0, 0.0, 0.0);
            GL.Vertex3(0, length1, width / 2.0);
            GL.Vertex3(0, length1, -width / 2.0);
            GL.Vertex3(0, 0, -width / 2.0);
            GL.Vertex3(0, 0, width / 2.0);
            GL.End();
            GL.Begin(PrimitiveType.Quads);
            // The edge from (0, length1) to the apex turned by 90 degrees and divided by its
            // length, length3; in the 3, 4, 5 case this gives (-0.6, 0.8).
            GL.Normal3((length2 * Math.Cos(alpha) - length1) / length3, length2 * Math.Sin(alpha) / length3, 0.0);
            GL.Vertex3(0, length1, width / 2.0);
            GL.Vertex3(0, length1, -width / 2.0);
            GL.Vertex3(-length2 * Math.Sin(alpha), length2 * Math.Cos(alpha), -width / 2.0);
            GL.Vertex3(-length2 * Math.Sin(alpha), length2 * Math.Cos(alpha), width / 2.0);
            GL.End();
            GL.Begin(PrimitiveType.Quads);
            GL.Normal3(-Math.Cos(alpha), -Math.Sin(alpha), 0.0);
            GL.Vertex3(-length2 * Math.Sin(alpha), length2 * Math.Cos(alpha), width / 2.0);
            GL.Vertex3(-length2 * Math.Sin(alpha), length2 * Math.Cos(alpha), -width / 2.0);
            GL.Vertex3(0, 0, -width / 2.0);
            GL.Vertex3(0, 0, width / 2.0);
            GL.End();
            // Set after the faces, so they use whatever colour was current; PopMatrix does not
            // restore colour.
            GL.Color3(System.Drawing.Color.DarkSlateBlue);
            // Rotating 90 degrees about X maps local (x, y, z) to (x, -z, y), so the translation
            // puts the disc centre at the apex with z = 1 + width / 2, and its local normal (0, 1,
            // 0) becomes +Z.
            GL.Rotate(90f, Vector3.UnitX);
            GL.Translate(-length2 * Math.Sin(alpha), 1, -length2 * Math.Cos(alpha));

            GL.Begin(PrimitiveType.TriangleFan);
            for (int i = 0; i < 360; i++)
            {
                double theta = (i * 3.1416) / 180.0;
                GL.Normal3(0.0, 1.0, 0.0);
                GL.Vertex3(Math.Cos(theta) * 4, width / 2, Math.Sin(theta) * 4);
            }
            GL.End();
            GL.PopMatrix();
        }
    }
}
