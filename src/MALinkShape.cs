/*
 * Draws a link bar in OpenGL immediate mode as a box 16 wide (x from -8 to 8), length long (y from
 * 0 to length) and 10 deep (z from -5 to 5), with a radius-8 tube at each end so the ends look
 * rounded. Draw emits the six box faces, then builds one open tube mesh and places it at y = 0 and
 * at y = length, and finally caps both tubes with four discs. All transforms happen between the
 * outer PushMatrix and PopMatrix, so the caller's matrix comes back unchanged.
 */
using System;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace ValreNex
{

    public class MALinkShape : MAShape
    {
        /// <summary>
        /// Distance between the two end centres along Y, which is also the length of the box.
        /// </summary>
        public double length;

        public double Length
        {
            get { return length; }
            set { length = value; }
        }

        public MALinkShape(double _length)
        {
            length = _length;
        }
        public MALinkShape()
        {
        }

        public override void Draw()
        {
            GL.PushMatrix();
            // Each face is a QuadStrip of its own, so no quads join one face to the next.
            GL.Begin(PrimitiveType.QuadStrip);
            GL.Normal3(0.0, 0.0, -1.0);
            GL.Vertex3(-8, 0, -5);
            GL.Vertex3(8, 0, -5);
            GL.Vertex3(-8, length, -5);
            GL.Vertex3(8, length, -5);

            GL.End();
            GL.Begin(PrimitiveType.QuadStrip);
            GL.Normal3(0.0, 0.0, 1.0);
            GL.Vertex3(-8, 0, 5);
            GL.Vertex3(8, 0, 5);
            GL.Vertex3(-8, length, 5);
            GL.Vertex3(8, length, 5);

            GL.End();
            GL.Begin(PrimitiveType.QuadStrip);
            GL.Normal3(0.0, -1.0, 0.0);
            GL.Vertex3(-8, 0, -5);
            GL.Vertex3(8, 0, -5);
            GL.Vertex3(-8, 0, 5);
            GL.Vertex3(8, 0, 5);

            GL.End();
            GL.Begin(PrimitiveType.QuadStrip);
            GL.Normal3(0.0, 1.0, 0.0);
            GL.Vertex3(-8, length, -5);
            GL.Vertex3(8, length, -5);
            GL.Vertex3(-8, length, 5);
            GL.Vertex3(8, length, 5);


            GL.End();
            GL.Begin(PrimitiveType.QuadStrip);
            GL.Normal3(-1.0, 0.0, 0.0);
            GL.Vertex3(-8, 0, 5);
            GL.Vertex3(-8, 0, -5);
            GL.Vertex3(-8, length, 5);
            GL.Vertex3(-8, length, -5);

            GL.End();
            GL.Begin(PrimitiveType.QuadStrip);
            GL.Normal3(1.0, 0.0, 0.0);
            GL.Vertex3(8, 0, 5);
            GL.Vertex3(8, 0, -5);
            GL.Vertex3(8, length, 5);
            GL.Vertex3(8, length, -5);
            GL.Enable(EnableCap.PolygonStipple);
            GL.End();

            // Angle steps per ring of the tube mesh.
            int n = 20;

            // Two rings of n points with radius 8 in the XZ plane: indices 0 to n-1 lie at y = 0
            // and n to 2n-1 at y = 10. Dividing by n - 1 makes each ring's last point repeat its
            // first, which closes the wall.
            var unit_positions = new System.Collections.Generic.List<Vector3>();
            for (double ix = 0.0; ix < 2.0; ix++)
            {
                for (double phi = 0.0; phi < n; phi++)
                {
                    double angle = (phi / (n - 1)) * 2 * Math.PI;

                    unit_positions.Add(new Vector3
                    {
                        X = (float)(8 * Math.Cos(angle)),
                        Y = (float)(10 * ix),
                        Z = (float)(8 * Math.Sin(angle))
                    });
                }
            }

            // For each neighbouring pair ix and ix+1, two triangles span the gap between the
            // rings; with n = 20 that makes 19 quads and 114 indices. No normal is sent for these,
            // so they keep the last one set, (1, 0, 0).
            var indices = new System.Collections.Generic.List<int>();
            for (int ix = 0; ix < n - 1; ix++)
            {
                indices.Add(ix);
                indices.Add(ix + n);
                indices.Add(ix + n + 1);
                indices.Add(ix + n + 1);
                indices.Add(ix + 1);
                indices.Add(ix);
            }
            // Rotating 90 degrees about X maps local (x, y, z) to (x, -z, y), which turns the tube
            // axis onto Z. After the shift by -5 the tube spans z from -5 to 5, matching the box
            // depth, centred on (0, 0).
            GL.PushMatrix();
            GL.Translate(0, 0, -5);
            GL.Rotate(90.0, Vector3d.UnitX);
            GL.Begin(PrimitiveType.Triangles);
            foreach (int value in indices)
            {
                GL.Vertex3(unit_positions[value]);
            }
            GL.End();
            GL.PopMatrix();
            // The same tube centred on (0, length).
            GL.PushMatrix();
            GL.Translate(0, length, -5);
            GL.Rotate(90.0, Vector3d.UnitX);
            GL.Begin(PrimitiveType.Triangles);
            foreach (int value in indices)
            {
                GL.Vertex3(unit_positions[value]);
            }
            GL.End();
            GL.PopMatrix();
            // From here on the translations add up on the outer matrix, so the discs are centred
            // at (0, 0, -5), (0, length, -5), (0, length, 5) and (0, 0, 5), in that order, capping
            // both ends of both tubes.
            GL.Translate(0, 0, -5);
            GL.Begin(PrimitiveType.TriangleFan);
            // One rim point per degree from 0 to 359, radius 8 in the XY plane; the negated sine
            // runs the rim clockwise seen from +Z.
            for (int i = 0; i < 360; i++)
            {
                double theta = (i * 3.1416) / 180.0;

                GL.Vertex3(Math.Cos(theta) * 8, -Math.Sin(theta) * 8, 0);
            }
            GL.End();
            GL.Translate(0, length, 0);
            GL.Begin(PrimitiveType.TriangleFan);
            for (int i = 0; i < 360; i++)
            {
                double theta = (i * 3.1416) / 180.0;

                GL.Vertex3(Math.Cos(theta) * 8, -Math.Sin(theta) * 8, 0);
            }
            GL.End();

            GL.Translate(0, 0, 10);
            GL.Begin(PrimitiveType.TriangleFan);
            for (int i = 0; i < 360; i++)
            {
                double theta = (i * 3.1416) / 180.0;

                GL.Vertex3(Math.Cos(theta) * 8, -Math.Sin(theta) * 8, 0);
            }
            GL.End();

            GL.Translate(0, -length, 0);
            GL.Begin(PrimitiveType.TriangleFan);
            for (int i = 0; i < 360; i++)
            {
                double theta = (i * 3.1416) / 180.0;

                GL.Vertex3(Math.Cos(theta) * 8, -Math.Sin(theta) * 8, 0);
            }
            GL.End();
            // Also undoes the four accumulated disc translations.
            GL.PopMatrix();

        }
    }
}
