/*
 * Draws a closed, axis-aligned box as six flat-shaded quads, with one normal per face. The box is
 * centred on the Z axis. It spans -lengthMax to lengthMax in X, -widthMax to widthMax in Y, and 0
 * up to height in Z, so the two stored lengths are half sizes. MACubeShell derives from this class
 * and reuses the same three fields.
 */
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace ValreNex
{
    public class MACube : MAShape
    {
        #region FIELDS

       /// <summary>
       /// These defaults are used by the parameterless constructor and give a 120 by 80 by 50 box.
       /// </summary>
       protected double lengthMax = 60;
       protected double widthMax = 40;
       protected double height = 50;

        #endregion
               
        #region CONSTRUCTORS

        public MACube(double _lengthMax, double _widthMax, double _height)
        {
            lengthMax = _lengthMax;
            widthMax = _widthMax;
            height = _height;
        }

        public MACube()
        {

        }


        #endregion

        #region PROPERTIES
        
        public double LengthMax
        {
            get { return lengthMax; }
            set { lengthMax = value; }
        }

        public double WidthMax
        {
            get { return widthMax; }
            set { widthMax = value; }
        }

        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        #endregion

        #region METHODS

        public override void Draw()
        {
            // The push and pop leave the caller's matrix as it was; nothing between them changes
            // the matrix.
            GL.PushMatrix();
            GL.Begin(PrimitiveType.Quads);

            //Crtice
            GL.Normal3(1.0, 0.0, 0.0);
            // This is the face at x = lengthMax. Its four corners go round the face in order,
            // which Quads needs in order to form one flat quad rather than a bow tie.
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

            // The top face lies at z = height and the bottom face at z = 0, each with a normal
            // along Z.
            GL.Normal3(0.0, 0.0, 1.0);
            GL.Vertex3(lengthMax, widthMax, height);
            GL.Vertex3(lengthMax, -widthMax, height);
            GL.Vertex3(-lengthMax, -widthMax, height);
            GL.Vertex3(-lengthMax, widthMax, height);

            GL.Normal3(0.0, 0.0, -1.0);
            GL.Vertex3(lengthMax, widthMax, 0);
 		    GL.Vertex3(lengthMax, -widthMax, 0);
 		    GL.Vertex3(-lengthMax, -widthMax, 0);
 		    GL.Vertex3(-lengthMax, widthMax, 0);

            GL.End();
            GL.PopMatrix();
        }

        #endregion
    }
}
