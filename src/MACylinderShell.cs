/*
 * Builds a hollow tube, with its wall between innerRadius and outerRadius and running from z = 0
 * to height, as a triangle mesh once in the constructor, and replays that mesh in Draw. The
 * constructor fills a vertex list with four points per angle step and an index list in which every
 * three entries form one triangle. Draw walks the indices in threes and sends each triangle with a
 * face normal, reading only the stored mesh.
 */
using System;
using System.Collections.Generic;
using OpenTK;                   // GL-Elemente
using OpenTK.Graphics.OpenGL;

namespace ValreNex
{
    public class MACylinderShell : MACylinder
    {
        /// <summary>
        /// Every three entries name one triangle in vertices.
        /// </summary>
        private List<int> indices;
        /// <summary>
        /// Four points per angle step k: 4k inner bottom, 4k+1 inner top, 4k+2 outer top, 4k+3
        /// outer bottom.
        /// </summary>
        private List<Vector3> vertices;
        //                           innerRadius, outerRadius, height
        public MACylinderShell(double _innerRadius, double _outerRadius, float _height)
        {
            innerRadius = _innerRadius;
            outerRadius = _outerRadius;
            height = _height;

            vertices = new List<Vector3>();

            for (double phi = 0.0; phi < slices; phi++)
            {
                // Dividing by slices - 1 makes the last step land on 2π and repeat the first ring,
                // which closes the seam. With slices = 5 the angles are 0, 90, 180, 270 and 360
                // degrees, giving 20 vertices.
                double angle = (phi / (slices - 1)) * 2.0 * Math.PI;
                double xunitC = Math.Cos(angle);
                double yunitC = Math.Sin(angle);
                float xinnerC = (float)(innerRadius * xunitC);
                float yinnerC = (float)(innerRadius * yunitC);
                float xouterC = (float)(outerRadius * xunitC);
                float youterC = (float)(outerRadius * yunitC);


                vertices.Add(new Vector3(xinnerC, yinnerC, 0));
                vertices.Add(new Vector3(xinnerC, yinnerC, (float)height));
                vertices.Add(new Vector3(xouterC, youterC, (float)height));
                vertices.Add(new Vector3(xouterC, youterC, 0));
            }

            indices = new List<int>();
            // Each pass joins ring k (base i) to ring k+1 (base i + 4) with four quads split into
            // eight triangles. The bound keeps i + 7 inside the list, so slices = 5 gives 4 passes
            // and 96 indices.
            for (int i = 0; i < 4 * (slices - 1); i += 4)
            {
                // Inner wall.
                indices.Add(i);
                indices.Add(i + 5);
                indices.Add(i + 4);
                indices.Add(i + 5);
                indices.Add(i);
                indices.Add(i + 1);

                // Top ring between the inner and outer top points.
                indices.Add(i + 5);
                indices.Add(i + 1);
                indices.Add(i + 2);
                indices.Add(i + 2);
                indices.Add(i + 6);
                indices.Add(i + 5);

                // Outer wall.
                indices.Add(i + 2);
                indices.Add(i + 3);
                indices.Add(i + 7);
                indices.Add(i + 7);
                indices.Add(i + 6);
                indices.Add(i + 2);

                // Bottom ring.
                indices.Add(i + 7);
                indices.Add(i);
                indices.Add(i + 4);
                indices.Add(i);
                indices.Add(i + 7);
                indices.Add(i + 3);
            }

        }
        /// <summary>
        /// Builds no mesh: indices and vertices stay null, and Draw reads both.
        /// </summary>
        public MACylinderShell()
        {
        }
        public override void Draw()
        {
            GL.Begin(PrimitiveType.Triangles);
            int count = 0;
            Vector3[] tri = new Vector3[3];
            foreach (int i in indices)
            {
                tri[count] = vertices[i];
                if (++count >= 3)
                {
                    // Face normal from the two edges of the completed triangle, as in MACylinder,
                    // set before the triangle's three vertices are sent.
                    GL.Normal3(Vector3.Cross(tri[1] - tri[0], tri[2] - tri[1]));
                    GL.Vertex3(tri[0]);
                    GL.Vertex3(tri[1]);
                    GL.Vertex3(tri[2]);
                    count = 0;
                }
            }
            GL.End();
        }
    }
}
