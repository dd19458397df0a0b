/*
 * Sets up an OpenTK window whose Load handler sets GL state once and whose RenderFrame handler
 * redraws the whole scene each frame. Main first gives every shape a translation, and RenderFrame
 * later reads it back. Each frame resets the projection and view, places the light, draws the axes
 * unlit, then draws each shape with its Transf multiplied onto the view inside a push/pop pair.
 */
using System;
using System.Drawing;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using ValreNex;

/// <summary>
/// Opens a window and draws one of each ValreNex shape, each placed by its own Transf.
/// </summary>
class Program
{
    static void Main()
    {
        var shapes = new MAShape[]
        {
            new MACone(10, 25),
            new MACouplerShape(30, 40, 50, 6),
            new MACube(15, 10, 20),
            new MACubeShell(8, 15, 5, 10, 20),
            new MACylinder(10, 25),
            new MACylinderShell(6, 10, 25),
            new MADisk { InnerRadius = 5, OuterRadius = 12 },
            new MADottedLine(40),
            new MALinkShape(30),
            new MAParallelopipe(-10, -6, 10, -6, 15, 6, -5, 6, 15),
            new MAPinShape(25, 3),
        };
        for (int k = 0; k < shapes.Length; k++)
        {
            // Lays the shapes out four per row, 60 apart. For example, k = 5 gives x = 60 * 1 - 90
            // = -30 and y = 60 - 60 * 1 = 0, so the eleven shapes fill three rows.
            shapes[k].Transf = Matrix4d.CreateTranslation(60 * (k % 4) - 90, 60 - 60 * (k / 4), 0);
        }

        using (var window = new GameWindow(960, 720, GraphicsMode.Default, "ValreNex shapes"))
        {
            window.Load += (s, e) =>
            {
                GL.ClearColor(Color.WhiteSmoke);
                GL.Enable(EnableCap.DepthTest);
                GL.Enable(EnableCap.Lighting);
                GL.Enable(EnableCap.Light0);
                // ColorMaterial lets the GL.Color3 call in the draw loop set the lit material, so
                // the shapes show SteelBlue.
                GL.Enable(EnableCap.ColorMaterial);
                GL.Enable(EnableCap.Normalize);
            };
            window.RenderFrame += (s, e) =>
            {
                GL.Viewport(0, 0, window.Width, window.Height);
                GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
                GL.MatrixMode(MatrixMode.Projection);
                Matrix4d projection = Matrix4d.CreatePerspectiveFieldOfView(Math.PI / 4, window.Width / (double)window.Height, 10, 1000);
                GL.LoadMatrix(ref projection);
                GL.MatrixMode(MatrixMode.Modelview);
                Matrix4d view = Matrix4d.LookAt(0, -220, 180, 0, 0, 0, 0, 0, 1);
                GL.LoadMatrix(ref view);
                // A w of 0 makes Light0 directional. It is set after the view is loaded so the
                // modelview turns it into a fixed world direction.
                GL.Light(LightName.Light0, LightParameter.Position, new float[] { 100, -100, 300, 0 });

                // With lighting off, the axes keep their own colours instead of being shaded.
                GL.Disable(EnableCap.Lighting);
                GL.PushMatrix();
                GL.Translate(90, -60, 0);
                MAAxes.Draw(25, 2);
                GL.PopMatrix();
                GL.Enable(EnableCap.Lighting);

                foreach (var shape in shapes)
                {
                    // Nothing in the shapes applies Transf: the caller multiplies it in.
                    Matrix4d transf = shape.Transf;
                    GL.PushMatrix();
                    GL.MultMatrix(ref transf);
                    GL.Color3(Color.SteelBlue);
                    shape.Draw();
                    GL.PopMatrix();
                }
                window.SwapBuffers();
            };
            // Runs the loop at 30 updates a second and returns only when the window closes.
            window.Run(30);
        }
    }
}
