/*
 * Draws a flat ring lying in the XZ plane at y = 0, or a filled disk when innerRadius is 0. The
 * constructor fixes the triangle indices, which depend only on the segment count. Draw rebuilds
 * the vertex positions from the current radii each time before sending the triangles. MACylinder
 * derives from this class.
 */
using System;
using System.Collections.Generic;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace ValreNex
{
    public class MADisk : MAShape
    {
        #region FIELDS

        const int segments = 64;
        protected double outerRadius;
        protected double innerRadius;
        List<int> indices;
        List<Vector3> vertices;

        #endregion

        #region CONSTRUCTORS

        public MADisk()
        {
            indices = new List<int>();
            // Vertices come in pairs, inner at even indices and outer at odd ones. So the quad
            // between angle steps k and k+1 is i, i+1, i+3, i+2 with i = 2k, split into two
            // triangles. The last step has i = 124 and reaches vertex 127, the final outer point
            // of the 128 that Draw builds.
            for (int i = 0; i < segments * 2 - 2; i += 2)
            {
                indices.Add(i);
                indices.Add(i + 1);
                indices.Add(i + 3);

                indices.Add(i + 3);
                indices.Add(i + 2);
                indices.Add(i);
            }
        }

        #endregion

        #region PROPERTIES

        public double OuterRadius
        {
            get { return outerRadius; }
            set { outerRadius = value; }
        }

        public double InnerRadius
        {
            get { return innerRadius; }
            set { innerRadius = value; }
        }

        #endregion

        #region METHODS

        public override void Draw()
        {
            // The ring is built here, from the radii as they are now, since they are set after
            // the constructor.
            vertices = new List<Vector3>();

            for (double j = 0; j < segments; j++)
            {
                // Dividing by segments - 1 puts the last pair back at angle 2π, on top of the
                // first pair, so the ring closes.
                double theta = j / (segments - 1) * 2 * Math.PI;
                vertices.Add(new Vector3() { X = (float)(innerRadius * Math.Cos(theta)), Z = (float)(innerRadius * Math.Sin(theta)) });
                vertices.Add(new Vector3() { X = (float)(outerRadius * Math.Cos(theta)), Z = (float)(outerRadius * Math.Sin(theta)) });
            }

            GL.Begin(PrimitiveType.Triangles);
            int x = 0;
            Vector3[] tempVertex = new Vector3[3];
            foreach (var i in indices)
            {
                tempVertex[x] = vertices[i];
                x = (x + 1) % 3;
                if (x == 0)
                {
                    // One constant normal for the whole disk, the normal of its XZ plane, set
                    // before the triangle's three vertices are sent.
                    GL.Normal3(0.0, -1.0, 0.0);
                    GL.Vertex3(tempVertex[0]);
                    GL.Vertex3(tempVertex[1]);
                    GL.Vertex3(tempVertex[2]);
                }
            }
            GL.End();
        }

        #endregion
    }
}
