/*
 * Draws a capped cylinder, rebuilding its side mesh from the current height and radius each time
 * Draw runs. The side is an indexed triangle list between two rings, and each cap is a triangle
 * fan of 360 points. Everything is placed by a translate and a rotate inside a push and pop, so
 * the caller's matrix is restored afterwards.
 */
using System;
using System.Collections.Generic;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System.Drawing;

namespace ValreNex
{
    public class MAPinShape : MAShape
    {
        #region FIELDS

        double height;
        double radius;

        #endregion

        #region CONSTRUCTORS
        public MAPinShape(double _height, double _radius)
        {
            height = _height;
            radius = _radius;
        }

        public MAPinShape()
        {

        }
        #endregion

        #region PROPERTIES

        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        public double Radius
        {
            get { return radius; }
            set { radius = value; }
        }

        #endregion

        #region METHODS

        public override void Draw()
        {
            GL.PushMatrix();

            int segments = 20;
            List<Vector3> vertices = new List<Vector3>();

            // The loop runs only for i = -0.55 and i = 0.55, giving rings at y = ±0.55 × height.
            // The shape therefore spans 1.1 × height centred on the origin; for height 10, y runs
            // from -5.5 to 5.5.
            for (double i = -0.55; i < 0.56; i += 1.1)
            {
                for (double j = 0; j < segments; j++)
                {
                    double theta = j / (segments - 1) * 2 * Math.PI;
                    vertices.Add(new Vector3() { X = (float)(radius * Math.Cos(theta)), Y = (float)(height*i), Z = (float)(radius * Math.Sin(theta)) });
                }
            }

            List<int> indices = new List<int>();
            // Vertices 0 to 19 form the lower ring and 20 to 39 the upper one. Each step joins
            // points i and i + 1 of both rings with two triangles.
            for (int i = 0; i < segments - 1; i++)
            {
                indices.Add(i);
                indices.Add(i + segments);
                indices.Add(i + segments + 1);
                indices.Add(i + segments + 1);
                indices.Add(i + 1);
                indices.Add(i);
            }

            GL.Translate(1, 0, 0);
            GL.Rotate(90, Vector3d.UnitX);  // cylinder aligned with Z
            GL.Begin(PrimitiveType.Triangles);
            GL.Color3(Color.Black);
            

            foreach (var x in indices)
            {
                // Each side vertex takes the radial normal of its point on the ring.
                GL.Normal3(vertices[x].X / radius, 0.0, vertices[x].Z / radius);
                GL.Vertex3(vertices[x]);
            }
            GL.End();



            GL.Begin(PrimitiveType.TriangleFan);
            {
                for (int i = 0; i < 360; i++)
                {
                    // Converts degrees to radians with π taken as 3.1416. No centre vertex is
                    // sent, so the fan pivots on its first rim point.
                    double rad = i * 3.1416 / 180d;
                    GL.Normal3(0.0, -1.0, 0.0);
                    GL.Vertex3(Math.Cos(rad) * radius, -0.55*height, -Math.Sin(rad) * radius);
                }
            }
            GL.End();




            GL.Begin(PrimitiveType.TriangleFan);
            
            
            {
                for (int i = 0; i < 360; i++)
                {
                    double rad = i * 3.1416 / 180d;
                    GL.Normal3(0.0, 1.0, 0.0);
                    GL.Vertex3(Math.Cos(rad) * radius, height * 0.55, Math.Sin(rad) * radius);
                }
            }
            GL.End();
             


            GL.PopMatrix();
        }

        #endregion
    }
}
