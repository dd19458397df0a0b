using System;
using System.Collections.Generic;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using Xunit;

namespace ValreNex.Tests
{
    /// <summary>
    /// A primitive as GL received it: its kind and its vertices in model units, with their colours.
    /// </summary>
    public class Primitive
    {
        public FeedBackToken Token;
        public Vector3[] Points;
        public Vector4[] Colors;
    }

    /// <summary>
    /// One OpenTK window whose GL context the tests take in turn. Its orthographic projection maps
    /// one model unit onto one pixel of the 400 by 400 window, with the origin at the centre.
    /// </summary>
    public static class GLWindow
    {
        const int Size = 400;
        const float Half = Size / 2;
        static readonly GameWindow window = new GameWindow(Size, Size);

        static void Run(Action draw)
        {
            lock (window)
            {
                window.MakeCurrent();
                try
                {
                    GL.Viewport(0, 0, Size, Size);
                    GL.MatrixMode(MatrixMode.Projection);
                    GL.LoadIdentity();
                    GL.Ortho(-Half, Half, -Half, Half, -Half, Half);
                    GL.MatrixMode(MatrixMode.Modelview);
                    GL.LoadIdentity();
                    GL.ClearColor(0, 0, 0, 0);
                    GL.Clear(ClearBufferMask.ColorBufferBit);
                    draw();
                }
                finally
                {
                    window.Context.MakeCurrent(null);
                }
            }
        }

        /// <summary>
        /// Draws in feedback mode and returns the points, lines and polygons that reached GL.
        /// </summary>
        public static List<Primitive> Feedback(Action draw)
        {
            float[] buffer = new float[1 << 20];
            int count = 0;
            Run(() =>
            {
                GL.FeedbackBuffer(buffer.Length, FeedbackType.Gl3DColor, buffer);
                GL.RenderMode(RenderingMode.Feedback);
                draw();
                count = GL.RenderMode(RenderingMode.Render);
            });
            Assert.InRange(count, 0, buffer.Length);

            var primitives = new List<Primitive>();
            for (int i = 0; i < count;)
            {
                var token = (FeedBackToken)buffer[i++];
                int n = token == FeedBackToken.PolygonToken ? (int)buffer[i++]
                    : token == FeedBackToken.LineToken || token == FeedBackToken.LineResetToken ? 2 : 1;
                var primitive = new Primitive { Token = token, Points = new Vector3[n], Colors = new Vector4[n] };
                for (int k = 0; k < n; k++, i += 7)
                {
                    // Window x and y are pixels; depth 0 to 1 runs from z = Half to z = -Half.
                    primitive.Points[k] = new Vector3(buffer[i] - Half, buffer[i + 1] - Half, Half * (1 - 2 * buffer[i + 2]));
                    primitive.Colors[k] = new Vector4(buffer[i + 3], buffer[i + 4], buffer[i + 5], buffer[i + 6]);
                }
                primitives.Add(primitive);
            }
            return primitives;
        }

        /// <summary>
        /// Draws into the window and returns the lit pixels, in model units.
        /// </summary>
        public static List<Vector2> LitPixels(Action draw)
        {
            byte[] rgb = new byte[Size * Size * 3];
            Run(() =>
            {
                draw();
                GL.Finish();
                GL.ReadPixels(0, 0, Size, Size, PixelFormat.Rgb, PixelType.UnsignedByte, rgb);
            });
            var lit = new List<Vector2>();
            for (int p = 0; p < Size * Size; p++)
            {
                if (rgb[3 * p] + rgb[3 * p + 1] + rgb[3 * p + 2] > 0)
                {
                    lit.Add(new Vector2(p % Size - Half, p / Size - Half));
                }
            }
            return lit;
        }
    }
}
