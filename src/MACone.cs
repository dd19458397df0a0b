/*
 * Builds a cone once from a radius and a height and draws it as triangles, with its base circle in
 * the XY plane at the origin and its apex on +Z.
 */
using System;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace ValreNex
{
    public class MACone : MAShape
    {
        #region FIELDS

        const int segments = 16;
        float height;
        Vector3[] basePoints;

        #endregion

        #region CONSTRUCTORS

        public MACone(float _radius, float _height)
        {
            height = _height;
            this.basePoints = new Vector3[segments];

            for(int i=0; i<basePoints.Length; i++)
            {
                // Ring point i lies at angle i·2π/16. For radius 2, point 4 is (0, 2, 0).
                basePoints[i] = new Vector3((float)(_radius * Math.Cos(i * 2 * Math.PI /segments)), (float)(_radius * Math.Sin(i * 2 * Math.PI / segments)), 0);

            }
        }

        #endregion

        #region METHODS

        public override void Draw()
        {
            GL.Begin(PrimitiveType.Triangles);

            for (int i = 0; i < segments- 1; i++)
            {
                // Each step emits one side triangle to the apex and one base triangle to the
                // centre, wound in opposite order.
                GL.Vertex3(basePoints[i]);
                GL.Vertex3(0, 0, height);
                GL.Vertex3(basePoints[i+1]);

                GL.Vertex3(basePoints[i + 1]);
                GL.Vertex3(0, 0, 0);
                GL.Vertex3(basePoints[i]);
            }
            // The last pair of triangles joins point 15 back to point 0, closing the ring that the
            // loop leaves open.
            GL.Vertex3(basePoints[0]);
            GL.Vertex3(0, 0, height);
            GL.Vertex3(basePoints[segments-1]);

            GL.Vertex3(basePoints[segments - 1]);
            GL.Vertex3(0, 0, 0);
            GL.Vertex3(basePoints[0]);

            GL.End();
        }

        #endregion
    }
}
