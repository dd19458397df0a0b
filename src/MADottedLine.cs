/*
 * Draws a dark red stippled line from the origin up the Y axis to Length.
 */
using OpenTK.Graphics.OpenGL;
using OpenTK;
using System.Drawing;

namespace ValreNex
{
    public class MADottedLine : MAShape
    {
        #region FIELDS

        public double length;

        #endregion

        #region CONSTRUCTORS

        public MADottedLine()
        {

        }

        public MADottedLine(double _length)
        {
            Length = _length;
        }
        #endregion

        #region PROPERTIES

        public double Length
        {
            get { return length; }
            set { length = value; }
        }


        #endregion


        #region METHODS

        public override void Draw()
        {
            GL.Color3(Color.DarkRed);
            GL.Enable(EnableCap.LineStipple);
            // Factor 10 stretches each bit of the alternating 0xAAAA pattern over 10 pixels,
            // giving 10-pixel dashes and gaps.
            GL.LineStipple(10, 0xAAAA);
            GL.LineWidth(0.5f);
            GL.Begin(PrimitiveType.Lines);
            GL.Vertex3(0, 0, 0);
            GL.Vertex3(0, Length, 0);
            GL.End();
            // Stippling is switched off again so that later lines are drawn solid.
            GL.Disable(EnableCap.LineStipple);
        }

        #endregion
    }
}
