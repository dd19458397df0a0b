/*
 * Draws a straight prism whose base is the quadrilateral (x1, y1) to (x4, y4) in the XY plane,
 * extruded from z = 0 up to height. Draw emits all six faces in one Quads batch: top, bottom, and
 * one wall for each base edge, with the edges taken in corner order 1-2, 2-3, 3-4, 4-1.
 */
using OpenTK;                   // GL-Elemente
using OpenTK.Graphics.OpenGL;

namespace ValreNex
{
    public class MAParallelopipe : MAShape
    {
        public double height;
        /// <summary>
        /// Reads and writes the height field; Draw uses only H.
        /// </summary>
        public double H
        {
            get { return height; }
            set { height = value; }
        }
        /// <summary>
        /// Base corners in order around the quadrilateral; that order sets which way the wall
        /// normals face.
        /// </summary>
        public double x1, y1, x2, y2, x3, y3, x4, y4;
        public MAParallelopipe()
        {
        }
        public MAParallelopipe(double _x1, double _y1, double _x2, double _y2, double _x3, double _y3, double _x4, double _y4,double _height)
        {
            x1 = _x1;
            x2 = _x2;
            x3 = _x3;
            x4 = _x4;
            y1 = _y1;
            y2 = _y2;
            y3 = _y3;
            y4 = _y4;

            H = _height;
        }

        public override void Draw()
        {
            GL.Begin(PrimitiveType.Quads);
            // Top and bottom face along +Z and -Z. Each side wall takes the normal of its edge,
            // which points outwards when the corners run counter-clockwise.
            GL.Normal3(0.0f, 0.0f, 1.0f);
            GL.Vertex3(x1, y1, H);
            GL.Vertex3(x2, y2, H);
            GL.Vertex3(x3, y3, H);
            GL.Vertex3(x4, y4, H);

            GL.Normal3(0.0f, 0.0f, -1.0f);
            GL.Vertex3(x1, y1, 0.0);
            GL.Vertex3(x2, y2, 0.0);
            GL.Vertex3(x3, y3, 0.0);
            GL.Vertex3(x4, y4,0.0);

            // An edge (dx, dy) gives the normal (dy, -dx). For corners (0, 0), (1, 0), (1, 1), (0,
            // 1) the first edge gives (0, -1), which points away from the square.
            GL.Normal3(new Vector3d(y2 - y1, x1 - x2, 0.0).Normalized());
            GL.Vertex3(x1, y1, 0.0);
            GL.Vertex3(x2, y2, 0.0);
            GL.Vertex3(x2, y2, H);
            GL.Vertex3(x1, y1, H);

            GL.Normal3(new Vector3d(y3 - y2, x2 - x3, 0.0).Normalized());
            GL.Vertex3(x2, y2, 0.0);
            GL.Vertex3(x3, y3, 0.0);
            GL.Vertex3(x3, y3, H);
            GL.Vertex3(x2, y2, H);

            GL.Normal3(new Vector3d(y4 - y3, x3 - x4, 0.0).Normalized());
            GL.Vertex3(x3, y3, 0.0);
            GL.Vertex3(x4, y4, 0.0);
            GL.Vertex3(x4, y4, H);
            GL.Vertex3(x3, y3, H);

            GL.Normal3(new Vector3d(y1 - y4, x4 - x1, 0.0).Normalized());
            GL.Vertex3(x4, y4, 0.0);
            GL.Vertex3(x1, y1, 0.0);
            GL.Vertex3(x1, y1, H);
            GL.Vertex3(x4, y4, H);

            GL.End();
        }

    }
}
