/*
 * Builds a closed cylinder as an indexed triangle mesh once, in the constructor, and draws it by
 * walking the index list three entries at a time. Its axis is Z, running from 0 to height. It
 * takes its radius from the outerRadius field inherited from MADisk.
 */
using System;
using System.Collections.Generic;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace ValreNex
{
    public class MACylinder : MADisk
    {
        #region FIELDS

        protected const int slices = 32;
        protected double height;
        List<int> indices;
        List<Vector3> vertices;

        #endregion

        #region CONSTRUCTORS

        public MACylinder(double _outerRadius, double _height)
        {
            outerRadius = _outerRadius;
            height = _height;

            vertices = new List<Vector3>();

            // These are two rings of 32 points: indices 0 to 31 at z = 0 and 32 to 63 at z =
            // height. Theta divides by slices - 1, so point 31 lands on the same angle as point 0
            // and the ring closes without wrapping an index.
            for (double i = 0; i < 2; i++)
            {
                for (double j = 0; j < slices; j++)
                {
                    double theta = j / (slices - 1) * 2 * Math.PI;
                    vertices.Add(new Vector3() { X = (float)(outerRadius * Math.Cos(theta)), Y = (float)(outerRadius * Math.Sin(theta)), Z = (float)(height * i) });
                }
            }

            //points for caps:
            vertices.Add(new Vector3(0, 0, 0));
            // The two cap centres become index 64 (bottom) and index 65 (top), which is what
            // slices * 2 and slices * 2 + 1 refer to below.
            vertices.Add(new Vector3(0, 0, (float)height));

            indices = new List<int>();

            for (int i = 0; i < slices - 1; i++)
            {

                // Each step adds four triangles: the bottom cap, two side halves and the top cap.
                // So 31 steps give 372 indices, or 124 triangles.
                indices.Add(i);
                indices.Add(slices * 2);
                indices.Add(i + 1);

                indices.Add(i);
                indices.Add(i + slices + 1);
                indices.Add(i + slices);

                indices.Add(i + slices + 1);
                indices.Add(slices * 2 + 1);
                indices.Add(i + slices);

                indices.Add(i + slices + 1);
                indices.Add(i);
                indices.Add(i + 1);
            }

        }

        public MACylinder()
        {
        }
        #endregion

        #region PROPERTIES

        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        #endregion

        #region METHODS

        public override void Draw()
        {
            GL.PushMatrix();
            GL.Begin(PrimitiveType.Triangles);
            int x = 0;
            Vector3[] tempVertex = new Vector3[3];
            foreach (var i in indices)
            {
                tempVertex[x] = vertices[i];
                x = (x + 1) % 3;
                if (x == 0)
                {
                    // Face normal from the two edges of the completed triangle; its length scales
                    // with the triangle size and it is not normalised. It is set before the
                    // triangle's three vertices are sent.
                    GL.Normal3(Vector3.Cross(tempVertex[1] - tempVertex[0], tempVertex[2] - tempVertex[1]));
                    GL.Vertex3(tempVertex[0]);
                    GL.Vertex3(tempVertex[1]);
                    GL.Vertex3(tempVertex[2]);
                }
            }
            GL.End();
            GL.PopMatrix();
        }

        #endregion
    }
}
