/*
 * Draws a coordinate-axes marker at the current origin: a red X line, a green Y line and a blue Z
 * line of equal length, each capped with a cone that points outward. The same drawing is available
 * in two ways. The static Draw takes the sizes as arguments, and the instance Draw uses the values
 * stored by the constructor. Both use immediate-mode OpenGL calls and the current matrix, so the
 * caller's transform places and orients the whole marker.
 */
using OpenTK.Graphics.OpenGL;
using OpenTK;

namespace ValreNex
{
    public class MAAxes : MAShape
    {
        #region FIELDS

        float axisSize;
        float lineWidth;

        #endregion

        #region CONSTRUCTORS

        public MAAxes(float _axisSize, float _lineWidth)
        {
            axisSize = _axisSize;
            lineWidth = _lineWidth;
            
        }

        #endregion

        #region STATIC METHODS

        public static void Draw(float _axisSize, float _lineWidth)
        {
            // The width applies to all three lines and also sizes the cones below, so thicker
            // lines get proportionally larger arrowheads.
            GL.LineWidth(_lineWidth);
            
            GL.Begin(PrimitiveType.Lines);
            GL.Color3(1.0f, 0.0f, 0.0f);
            GL.Vertex3(0.0f, 0.0f, 0.0f);
            GL.Vertex3(_axisSize, 0.0f, 0.0f);
            GL.End();

            GL.Color3(0.0f, 1.0f, 0.0f);
            GL.Begin(PrimitiveType.Lines);
            GL.Vertex3(0.0f, 0.0f, 0.0f);
            GL.Vertex3(0.0f, _axisSize, 0.0f);
            GL.End();

            GL.Color3(0.0f, 0.0f, 1.0f);
            GL.Begin(PrimitiveType.Lines);
            GL.Vertex3(0.0f, 0.0f, 0.0f);
            GL.Vertex3(0.0f, 0.0f, _axisSize);
            GL.End();

            // Draw arrows as cones at the axis ends
            MACone cone = new MACone(_lineWidth * 2, _lineWidth*4);
            
            // One cone serves all three arrows. It points along +Z from its base at the origin, so
            // the arrows differ only by the rotation applied before each draw. With axisSize 10
            // and lineWidth 2, the cone has radius 4 and height 8, and its tip ends at 18.
            GL.Color3(1.0f, 0.0f, 0.0f);
            GL.PushMatrix();
            // Rotating 90 degrees about Y maps +Z onto +X. The translate comes after the rotation,
            // so it moves along that rotated axis to the red line's end.
            GL.Rotate(90.0f, 0.0f, 1.0f, 0.0f);
            GL.Translate(0.0f, 0.0f, _axisSize);
            cone.Draw();
            GL.PopMatrix();

            GL.Color3(0.0f, 1.0f, 0.0f);
            GL.PushMatrix();
            // Rotating -90 degrees about X maps +Z onto +Y, so the green cone sits at the end of
            // the Y line.
            GL.Rotate(-90.0f, 1.0f, 0.0f, 0.0f);
            GL.Translate(0.0f, 0.0f, _axisSize);
            cone.Draw();
            GL.PopMatrix();

            GL.Color3(0.0f, 0.0f, 1.0f);
            GL.PushMatrix();
            GL.Translate(0.0f, 0.0f, _axisSize);
            cone.Draw();
            GL.PopMatrix();
        }

        #endregion

        #region METHODS

        public override void Draw()
        {
            GL.LineWidth(lineWidth);

            GL.Color3(1.0f, 0.0f, 0.0f);
            GL.Begin(PrimitiveType.Lines);
            GL.Vertex3(0.0f, 0.0f, 0.0f);
            GL.Vertex3(axisSize, 0.0f, 0.0f);
            GL.End();

             GL.Color3(0.0f, 1.0f, 0.0f);
            GL.Begin(PrimitiveType.Lines);
            GL.Vertex3(0.0f, 0.0f, 0.0f);
            GL.Vertex3(0.0f, axisSize, 0.0f);
            GL.End();

             GL.Color3(0.0f, 0.0f, 1.0f);
            GL.Begin(PrimitiveType.Lines);
            GL.Vertex3(0.0f, 0.0f, 0.0f);
            GL.Vertex3(0.0f, 0.0f, axisSize);
            GL.End();

            // Draw arrows as cones at the axis ends
            MACone cone = new MACone(lineWidth * 2, lineWidth * 4);

            GL.Color3(1.0f, 0.0f, 0.0f);
            GL.PushMatrix();
            GL.Rotate(90.0f, 0.0f, 1.0f, 0.0f);
            GL.Translate(0.0f, 0.0f, axisSize);
            cone.Draw();
            GL.PopMatrix();

            GL.Color3(0.0f, 1.0f, 0.0f);
            GL.PushMatrix();
            GL.Rotate(-90.0f, 1.0f, 0.0f, 0.0f);
            GL.Translate(0.0f, 0.0f, axisSize);
            cone.Draw();
            GL.PopMatrix();

            GL.Color3(0.0f, 0.0f, 1.0f);
            GL.PushMatrix();
            GL.Translate(0.0f, 0.0f, axisSize);
            cone.Draw();
            GL.PopMatrix();


        }

        #endregion
    }
}
