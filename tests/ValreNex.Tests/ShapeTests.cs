using System;
using System.Collections.Generic;
using System.Linq;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using Xunit;

namespace ValreNex.Tests
{
    /// <summary>
    /// Each shape is drawn in GL's feedback mode and what reached GL is checked against the sizes
    /// that the shape was given: where its vertices lie, its extent and its surface area.
    /// </summary>
    public class ShapeTests
    {
        const double Tolerance = 0.01;

        #region HELPERS

        static List<Primitive> Polygons(Action draw)
        {
            return GLWindow.Feedback(draw).Where(p => p.Token == FeedBackToken.PolygonToken).ToList();
        }

        static List<Vector3> Points(IEnumerable<Primitive> primitives)
        {
            return primitives.SelectMany(p => p.Points).ToList();
        }

        static bool Near(double expected, double actual)
        {
            return Math.Abs(expected - actual) < Tolerance;
        }

        static float RadiusXY(Vector3 v)
        {
            return new Vector2(v.X, v.Y).Length;
        }

        static void AssertBox(List<Vector3> points, Vector3 min, Vector3 max)
        {
            Assert.Equal(min.X, points.Min(v => v.X), Tolerance);
            Assert.Equal(min.Y, points.Min(v => v.Y), Tolerance);
            Assert.Equal(min.Z, points.Min(v => v.Z), Tolerance);
            Assert.Equal(max.X, points.Max(v => v.X), Tolerance);
            Assert.Equal(max.Y, points.Max(v => v.Y), Tolerance);
            Assert.Equal(max.Z, points.Max(v => v.Z), Tolerance);
        }

        /// <summary>
        /// Sum of the polygons' areas; curved shapes are compared with the smooth form's area
        /// within fraction.
        /// </summary>
        static void AssertArea(double expected, IEnumerable<Primitive> polygons, double fraction)
        {
            double area = polygons.Sum(p => Enumerable.Range(1, p.Points.Length - 2)
                .Sum(k => Vector3.Cross(p.Points[k] - p.Points[0], p.Points[k + 1] - p.Points[0]).Length / 2));
            Assert.InRange(area, expected * (1 - fraction), expected * (1 + fraction));
        }

        /// <summary>
        /// Draws lit by one directional light, with the ambient 0.2 of GL's light model and the
        /// diffuse 0.8 of its default material. Checks that each vertex came out lit as its face
        /// would be with the unit normal that points to the side given by outside.
        /// </summary>
        static void AssertLitFromOutside(Action draw, Func<Vector3, Vector3> outside)
        {
            var light = new Vector3(1, 2, 3);
            var polygons = Polygons(() =>
            {
                GL.Enable(EnableCap.Lighting);
                GL.Enable(EnableCap.Light0);
                GL.Enable(EnableCap.Normalize);
                GL.Light(LightName.Light0, LightParameter.Position, new Vector4(light, 0));
                // A normal that no face of the shapes has, left current as a caller might.
                GL.Normal3(0.0, 0.0, -1.0);
                draw();
                GL.Disable(EnableCap.Normalize);
                GL.Disable(EnableCap.Light0);
                GL.Disable(EnableCap.Lighting);
            });
            Assert.All(polygons, p =>
            {
                var normal = Vector3.Cross(p.Points[1] - p.Points[0], p.Points[2] - p.Points[0]).Normalized();
                normal *= Math.Sign(Vector3.Dot(normal, outside((p.Points[0] + p.Points[1] + p.Points[2]) / 3)));
                float lit = 0.2f * 0.2f + 0.8f * Math.Max(0, Vector3.Dot(normal, light.Normalized()));
                Assert.All(p.Colors, c => Assert.Equal(lit, c.X, Tolerance));
            });
        }

        #endregion

        [Fact]
        public void AxesDrawRedGreenBlueLinesWithConeTips()
        {
            foreach (Action draw in new Action[] { new MAAxes(50, 2).Draw, () => MAAxes.Draw(50, 2) })
            {
                var primitives = GLWindow.Feedback(draw);
                foreach (var axis in new[] { Vector3.UnitX, Vector3.UnitY, Vector3.UnitZ })
                {
                    var colour = new Vector4(axis, 1);
                    var line = Assert.Single(primitives, p => p.Token != FeedBackToken.PolygonToken && p.Colors[0] == colour);
                    Assert.True((line.Points[0] - Vector3.Zero).Length < Tolerance);
                    Assert.True((line.Points[1] - 50 * axis).Length < Tolerance);

                    // The tip is a cone of radius 2 * lineWidth and height 4 * lineWidth at the line's end.
                    var tip = Points(primitives.Where(p => p.Token == FeedBackToken.PolygonToken && p.Colors[0] == colour));
                    Assert.Equal(50, tip.Min(v => Vector3.Dot(v, axis)), Tolerance);
                    Assert.Equal(58, tip.Max(v => Vector3.Dot(v, axis)), Tolerance);
                    Assert.Equal(4, tip.Max(v => (v - Vector3.Dot(v, axis) * axis).Length), Tolerance);
                }
            }
        }

        [Fact]
        public void ConeHasItsBaseCircleAtZeroAndItsApexAtHeight()
        {
            var polygons = Polygons(new MACone(10, 30).Draw);
            var points = Points(polygons);

            AssertBox(points, new Vector3(-10, -10, 0), new Vector3(10, 10, 30));
            Assert.All(points, v => Assert.True(Near(30, v.Z) && Near(0, RadiusXY(v))
                || Near(0, v.Z) && (Near(10, RadiusXY(v)) || Near(0, RadiusXY(v)))));
            AssertArea(Math.PI * 10 * 10 + Math.PI * 10 * Math.Sqrt(10 * 10 + 30 * 30), polygons, 0.02);
        }

        [Fact]
        public void CouplerPlateFollowsTheLawOfCosinesWithAPinAtTheThirdCorner()
        {
            // Sides 30, 40 and 50 meet at a right angle, so the third corner is (-40, 0).
            var polygons = Polygons(new MACouplerShape(30, 40, 50, 6).Draw);
            var corners = new[] { new Vector3(0, 30, 0), Vector3.Zero, new Vector3(-40, 0, 0) };

            foreach (int z in new[] { 3, -3 })
            {
                var face = Assert.Single(polygons, p => p.Points.All(v => Near(z, v.Z)));
                Assert.All(corners, c => Assert.Contains(face.Points, v => (v - c - z * Vector3.UnitZ).Length < Tolerance));
            }
            // Two triangles of area 600 and three side walls 6 thick along 30, 50 and 40.
            AssertArea(2 * 600 + 6 * (30 + 50 + 40), polygons.Where(p => p.Points.All(v => v.Z < 3 + Tolerance)), 0.001);

            var pin = Points(polygons.Where(p => p.Points.All(v => Near(4, v.Z))));
            Assert.NotEmpty(pin);
            Assert.All(pin, v => Assert.Equal(4, RadiusXY(v - corners[2]), Tolerance));
        }

        [Fact]
        public void CubeSpansPlusMinusLengthAndWidthFromZeroToHeight()
        {
            var polygons = Polygons(new MACube(30, 20, 10).Draw);
            AssertBox(Points(polygons), new Vector3(-30, -20, 0), new Vector3(30, 20, 10));
            AssertArea(2 * (60 * 40 + 60 * 10 + 40 * 10), polygons, 0.001);
            AssertLitFromOutside(new MACube(30, 20, 10).Draw, v => v - new Vector3(0, 0, 5));

            AssertBox(Points(Polygons(new MACube().Draw)), new Vector3(-60, -40, 0), new Vector3(60, 40, 50));
        }

        [Fact]
        public void CubeShellLeavesTheInnerBoxHollow()
        {
            var polygons = Polygons(new MACubeShell(10, 30, 5, 20, 15).Draw);

            AssertBox(Points(polygons), new Vector3(-30, -20, 0), new Vector3(30, 20, 15));
            // Outer walls, inner walls, and the floor and roof rings.
            AssertArea(2 * (60 + 40) * 15 + 2 * (20 + 10) * 15 + 2 * (60 * 40 - 20 * 10), polygons, 0.001);
            Assert.DoesNotContain(polygons, p => p.Points.Any(v => Math.Abs(v.X) < 10 - Tolerance && Math.Abs(v.Y) < 5 - Tolerance));
        }

        [Fact]
        public void CylinderIsClosedFromZeroToHeight()
        {
            var polygons = Polygons(new MACylinder(10, 20).Draw);

            Assert.All(Points(polygons), v => Assert.True((Near(0, v.Z) || Near(20, v.Z))
                && (Near(10, RadiusXY(v)) || Near(0, RadiusXY(v)))));
            AssertArea(2 * Math.PI * 10 * 20 + 2 * Math.PI * 10 * 10, polygons, 0.02);
            AssertLitFromOutside(new MACylinder(10, 20).Draw, v => v - new Vector3(0, 0, 10));
        }

        [Fact]
        public void CylinderShellHasWallsBetweenItsTwoRadii()
        {
            var polygons = Polygons(new MACylinderShell(5, 10, 20).Draw);

            Assert.All(Points(polygons), v => Assert.True((Near(0, v.Z) || Near(20, v.Z))
                && (Near(5, RadiusXY(v)) || Near(10, RadiusXY(v)))));
            AssertArea(2 * Math.PI * (5 + 10) * 20 + 2 * Math.PI * (10 * 10 - 5 * 5), polygons, 0.02);
            // The inner wall looks in to the axis, the outer wall away from it.
            AssertLitFromOutside(new MACylinderShell(5, 10, 20).Draw,
                v => new Vector3(v.X, v.Y, 0) * (RadiusXY(v) < 7.5 ? -1 : 1) + (v.Z - 10) * Vector3.UnitZ);
        }

        [Fact]
        public void DiskIsTheRingBetweenItsRadiiInTheXZPlane()
        {
            var polygons = Polygons(new MADisk { InnerRadius = 5, OuterRadius = 10 }.Draw);
            var points = Points(polygons);

            Assert.All(points, v => Assert.True(Near(0, v.Y)));
            float RadiusXZ(Vector3 v) => new Vector2(v.X, v.Z).Length;
            Assert.All(points, v => Assert.True(Near(5, RadiusXZ(v)) || Near(10, RadiusXZ(v))));
            Assert.Contains(points, v => Near(5, RadiusXZ(v)));
            Assert.Contains(points, v => Near(10, RadiusXZ(v)));
            AssertArea(Math.PI * (10 * 10 - 5 * 5), polygons, 0.02);
            AssertLitFromOutside(new MADisk { InnerRadius = 5, OuterRadius = 10 }.Draw, v => -Vector3.UnitY);
        }

        [Fact]
        public void DottedLineRunsAlongYWithGaps()
        {
            // One model unit is one pixel; the stipple lights every other run of 10 pixels, the
            // first run dark.
            var lit = GLWindow.LitPixels(new MADottedLine(40).Draw);

            Assert.All(lit, p => Assert.InRange(p.X, -1, 1));
            Assert.InRange(lit.Min(p => p.Y), 0, 10);
            Assert.InRange(lit.Max(p => p.Y), 30, 40);
            Assert.InRange(lit.Count, 15, 25);
        }

        [Fact]
        public void LinkBarRunsAlongYWithRoundEnds()
        {
            var primitives = GLWindow.Feedback(new MALinkShape(50).Draw);
            var points = Points(primitives);

            AssertBox(points, new Vector3(-8, -8, -5), new Vector3(8, 58, 5));
            // Every vertex lies on a face at z = ±5, on an end circle of radius 8 around a pin.
            Assert.All(points, v => Assert.True(Near(5, Math.Abs(v.Z))
                && (Near(8, RadiusXY(v)) || Near(8, RadiusXY(v - 50 * Vector3.UnitY)))));
            // The box's six faces, the two round walls around the pins and their four end discs.
            AssertArea(2 * (16 * 50 + 16 * 10 + 10 * 50) + 2 * 2 * Math.PI * 8 * 10 + 4 * Math.PI * 8 * 8,
                primitives.Where(p => p.Token == FeedBackToken.PolygonToken), 0.02);
        }

        [Fact]
        public void ParallelopipeIsAPrismOverItsFourCorners()
        {
            var polygons = Polygons(new MAParallelopipe(0, 0, 20, 0, 25, 10, 5, 10, 12).Draw);
            var corners = new[] { new Vector2(0, 0), new Vector2(20, 0), new Vector2(25, 10), new Vector2(5, 10) };

            Assert.All(Points(polygons), v => Assert.True((Near(0, v.Z) || Near(12, v.Z))
                && corners.Any(c => (c - v.Xy).Length < Tolerance)));
            AssertArea(2 * 20 * 10 + 12 * (20 + Math.Sqrt(125) + 20 + Math.Sqrt(125)), polygons, 0.001);
        }

        [Fact]
        public void PinIsOnePointOneTimesItsHeightAlongZ()
        {
            var polygons = Polygons(new MAPinShape(20, 3).Draw);
            var points = Points(polygons);

            Assert.Equal(-11, points.Min(v => v.Z), Tolerance);
            Assert.Equal(11, points.Max(v => v.Z), Tolerance);
            var axis = new Vector3((points.Min(v => v.X) + points.Max(v => v.X)) / 2, (points.Min(v => v.Y) + points.Max(v => v.Y)) / 2, 0);
            Assert.All(points, v => Assert.Equal(3, RadiusXY(v - axis), Tolerance));
            AssertArea(2 * Math.PI * 3 * 22 + 2 * Math.PI * 3 * 3, polygons, 0.02);
        }
    }
}
