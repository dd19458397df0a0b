/*
 * Draws a rectangular frame: a box with a rectangular hole through it. It is made of the outer
 * walls, the inner walls of the hole, and flat rims at the bottom and top that fill the band
 * between them. It inherits MACube's lengthMax, widthMax and height and adds lengthMin and
 * widthMin as the hole's half sizes, all measured from the Z axis, with Z running from 0 to
 * height. The rims cover the band between the two outlines only when lengthMin is below lengthMax
 * and widthMin is below widthMax.
 */
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace ValreNex
{
    public class MACubeShell : MACube
    {
        #region FIELDS
            /// <summary>
            /// These are the half sizes of the hole in X and Y. With the parameterless constructor
            /// they stay 0, while the outer sizes keep MACube's defaults of 60, 40 and 50.
            /// </summary>
            double lengthMin;
            double widthMin;
        #endregion

        #region CONSTRUCTORS
        public MACubeShell(double _lengthMin, double _lengthMax, double _widthMin, double  _widthMax, double _height)
        {
            lengthMin = _lengthMin;
            lengthMax = _lengthMax;
            widthMin = _widthMin;
            widthMax = _widthMax;
            height = _height;
        }

        public MACubeShell()
        {

        }
        #endregion

        #region PROPERTIES

        public double LengthMin
        {
            get { return lengthMin; }
            set { lengthMin = value; }
        }

        public double WidthMin
        {
            get { return widthMin; }
            set { widthMin = value; }
        }

        #endregion

        #region METHODS

        public override void Draw()
        {
            GL.PushMatrix();
            GL.Begin(PrimitiveType.Quads);

            //Leva strana kocke
            GL.Normal3(-1.0, 0.0, 0.0);
            // The inner walls come first. Their normals point toward the Z axis, opposite to the
            // outer walls below, so that they face into the hole.
            GL.Vertex3(lengthMin, widthMin, 0);
            GL.Vertex3(lengthMin, widthMin, height);
            GL.Vertex3(lengthMin, -widthMin, height);
            GL.Vertex3(lengthMin, -widthMin, 0);

            GL.Normal3(0.0, -1.0, 0.0);
            GL.Vertex3(lengthMin, widthMin, 0);
            GL.Vertex3(lengthMin, widthMin, height);
            GL.Vertex3(-lengthMin, widthMin, height);
            GL.Vertex3(-lengthMin, widthMin, 0);

            GL.Normal3(1.0, 0.0, 0.0);
            GL.Vertex3(-lengthMin, widthMin, 0);
            GL.Vertex3(-lengthMin, widthMin, height);
            GL.Vertex3(-lengthMin, -widthMin, height);
            GL.Vertex3(-lengthMin, -widthMin, 0);

            GL.Normal3(0.0, 1.0, 0.0);
            GL.Vertex3(lengthMin, -widthMin, 0);
            GL.Vertex3(lengthMin, -widthMin, height);
            GL.Vertex3(-lengthMin, -widthMin, height);
            GL.Vertex3(-lengthMin, -widthMin, 0);
            
            //Desna strana kocke
            GL.Normal3(1.0, 0.0, 0.0);
            // The outer walls use the same vertices and normals as MACube's side faces.
            GL.Vertex3(lengthMax, widthMax, 0);
            GL.Vertex3(lengthMax, widthMax, height);
            GL.Vertex3(lengthMax, -widthMax, height);
            GL.Vertex3(lengthMax, -widthMax, 0);

            GL.Normal3(0.0, 1.0, 0.0);
            GL.Vertex3(lengthMax, widthMax, 0);
            GL.Vertex3(lengthMax, widthMax, height);
            GL.Vertex3(-lengthMax, widthMax, height);
            GL.Vertex3(-lengthMax, widthMax, 0);

            GL.Normal3(-1.0, 0.0, 0.0);
            GL.Vertex3(-lengthMax, widthMax, 0);
            GL.Vertex3(-lengthMax, widthMax, height);
            GL.Vertex3(-lengthMax, -widthMax, height);
            GL.Vertex3(-lengthMax, -widthMax, 0);

            GL.Normal3(0.0, -1.0, 0.0);
            GL.Vertex3(lengthMax, -widthMax, 0);
            GL.Vertex3(lengthMax, -widthMax, height);
            GL.Vertex3(-lengthMax, -widthMax, height);
            GL.Vertex3(-lengthMax, -widthMax, 0);
            
            //Prednja strana
            GL.Normal3(0.0, 0.0, -1.0);
            // The bottom rim at z = 0 is drawn in four strips. The two strips at the X ends span
            // the full outer width, and the two strips along Y fit between them, from x =
            // -lengthMin to lengthMin, so no area is covered twice. For example, with lengthMin
            // 40, lengthMax 60, widthMin 20 and widthMax 40, the end strips are 20 by 80 and the
            // side strips are 80 by 20.
            GL.Vertex3(lengthMax, widthMax, 0);
            GL.Vertex3(lengthMin, widthMax, 0);
            GL.Vertex3(lengthMin, -widthMax, 0);
            GL.Vertex3(lengthMax, -widthMax, 0);
            
            //Leva strana
            GL.Normal3(0.0, 0.0, -1.0);
            GL.Vertex3(lengthMin, widthMax, 0);
            GL.Vertex3(lengthMin, widthMin, 0);
            GL.Vertex3(-lengthMin, widthMin, 0);
            GL.Vertex3(-lengthMin, widthMax, 0);

            //zadnja strana
            GL.Normal3(0.0, 0.0, -1.0);
            GL.Vertex3(-lengthMax, widthMax, 0);
            GL.Vertex3(-lengthMin, widthMax, 0);
            GL.Vertex3(-lengthMin, -widthMax, 0);
            GL.Vertex3(-lengthMax, -widthMax, 0);

            //desna strana 
            GL.Normal3(0.0, 0.0, -1.0);
            GL.Vertex3(-lengthMin, -widthMax, 0);
            GL.Vertex3(-lengthMin, -widthMin, 0);
            GL.Vertex3(lengthMin, -widthMin, 0);
            GL.Vertex3(lengthMin, -widthMax, 0);

            //gore
            //prednja strana
            GL.Normal3(0.0, 0.0, 1.0);
            // The top rim repeats the bottom rim's four strips at z = height, with the normal
            // flipped to +Z.
            GL.Vertex3(lengthMax, widthMax, height);
            GL.Vertex3(lengthMin, widthMax, height);
            GL.Vertex3(lengthMin, -widthMax, height);
            GL.Vertex3(lengthMax, -widthMax, height);

            //Leva strana
            GL.Normal3(0.0, 0.0, 1.0);
            GL.Vertex3(lengthMin, widthMax, height);
            GL.Vertex3(lengthMin, widthMin, height);
            GL.Vertex3(-lengthMin, widthMin, height);
            GL.Vertex3(-lengthMin, widthMax, height);

            //zadnja strana
            GL.Normal3(0.0, 0.0, 1.0);
            GL.Vertex3(-lengthMax, widthMax, height);
            GL.Vertex3(-lengthMin, widthMax, height);
            GL.Vertex3(-lengthMin, -widthMax, height);
            GL.Vertex3(-lengthMax, -widthMax, height);

            //desna strana 
            GL.Normal3(0.0, 0.0, 1.0);
            GL.Vertex3(-lengthMin, -widthMax, height);
            GL.Vertex3(-lengthMin, -widthMin, height);
            GL.Vertex3(lengthMin, -widthMin, height);
            GL.Vertex3(lengthMin, -widthMax, height);

            GL.End();
            GL.PopMatrix();

        }

        #endregion
    }
}
