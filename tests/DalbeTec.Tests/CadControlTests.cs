/*
 * Exercises CadControl inside a real shown form, as a host uses it. A subclass exposes the
 * protected mouse handlers, so each test can replay clicks, drags, hovers and wheel turns. The
 * tests then check the resulting shape lists, selection, undo history, zoom and pan, snapping,
 * property grid, section checks, copying and a save/open round trip. The constructor builds a new
 * 800x600 form with a 600x400 canvas for each test, and Dispose closes it, so tests do not share a
 * form or canvas. Private controls such as the context menus are read by reflection through Field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalbeTec.Shape;
using DalbeTec.UI;
using Xunit;

// Windows Forms and fontconfig under Mono are not thread-safe: the test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DalbeTec.Tests
{
    /// <summary>
    /// CadControl in a shown form, driven through its mouse handlers and public calls as a host
    /// drives it. The canvas is 600x400, so the origin is at (300,200) and one pixel is 0.1 inch.
    /// </summary>
    public class CadControlTests : IDisposable
    {
        /// <summary>
        /// This subclass lets the tests reach CadControl's protected On... handlers and feed them
        /// synthetic MouseEventArgs.
        /// </summary>
        internal class Cad : CadControl
        {
            public void Mouse(MouseButtons b, int x, int y)
            {
                // A click raises down, up, then click, as a real click does, so whichever of the
                // three handlers the control acts in is reached; the click count is 1 and the
                // wheel delta is 0.
                OnMouseDown(new MouseEventArgs(b, 1, x, y, 0));
                OnMouseUp(new MouseEventArgs(b, 1, x, y, 0));
                OnMouseClick(new MouseEventArgs(b, 1, x, y, 0));
            }

            public void Drag(int x0, int y0, int x1, int y1)
            {
                // The single move carries Left as the pressed button, so the control sees a drag
                // and not a hover, jumping straight from the start point to the end point.
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x0, y0, 0));
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x1, y1, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x1, y1, 0));
            }

            /// <summary>
            /// A move with no button pressed; Draw calls it before each click so the control's last
            /// cursor position is the point about to be clicked.
            /// </summary>
            public void Hover(int x, int y) => OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, y, 0));

            public void Wheel(int delta, int x, int y)
            {
                // MouseEnter is raised before the wheel, as it is when a real cursor reaches the
                // canvas before scrolling.
                OnMouseEnter(EventArgs.Empty);
                OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, x, y, delta));
            }

            /// <summary>Clicks the points in turn, moving the mouse between clicks as a user does.</summary>
            public void Draw(ShapeType type, params int[] xy)
            {
                // Draw resets the tool and the shape kind on every call, so it works even after a
                // test has switched to the select or freedom tool.
                CurrentTool = CurrentTool.DrawTool;
                DrawType = type;
                // xy must hold whole x,y pairs, because the loop reads xy[i + 1].
                for (int i = 0; i < xy.Length; i += 2)
                {
                    Hover(xy[i], xy[i + 1]);
                    Mouse(MouseButtons.Left, xy[i], xy[i + 1]);
                }
            }

            /// <summary>
            /// The lookup is made on CadControl and not on Cad, because the private fields are
            /// declared there; a misspelled name gives a null FieldInfo and then a
            /// NullReferenceException.
            /// </summary>
            public T Field<T>(string name) => (T)typeof(CadControl).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
        }

        private readonly Form form = new Form { Width = 800, Height = 600 };
        private readonly Cad cad;

        public CadControlTests()
        {
            cad = NewCad(form);
        }

        internal static Cad NewCad(Form form)
        {
            var cad = new Cad { Width = 600, Height = 400 };
            form.Controls.Add(cad);
            // Show creates the window, so the canvas exists at its 600x400 size before any mouse
            // event reaches it.
            form.Show();
            // Puts a "None" entry in the grid's material map; the property-grid test adds
            // "Concrete" to the same dictionary.
            cad.PropertyGridControl.Materials["None"] = new List<string> { "None" };
            // With snapping off, each click lands exactly on the pixel given; only the grid test
            // turns snapping back on.
            cad.SnapObject = ESnapObject.None;
            return cad;
        }

        /// <summary>
        /// The canvas is a child control of the form, so disposing the form disposes the canvas
        /// too.
        /// </summary>
        public void Dispose() => form.Dispose();

        /// <summary>Closes the MessageBox that a failing check shows, so the test goes on.</summary>
        private static T Dismissing<T>(Func<T> call)
        {
            // A WinForms timer ticks on the UI thread, and it keeps ticking while a modal
            // MessageBox pumps messages; every 100 ms it closes any modal form, so call() can
            // return its result.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    f.Close();
            };
            timer.Start();
            // The timer is disposed in finally, so it stops even when call throws.
            try { return call(); }
            finally { timer.Dispose(); }
        }

        [Fact]
        public void DrawsEachShapeKindWithTheMouseAndUndoes()
        {
            // Each ShapeType gets one Draw; Point and Bar take one click each, and the irregular
            // polygon takes three vertices.
            cad.Draw(ShapeType.Rectangle, 100, 100, 160, 140);
            cad.Draw(ShapeType.Ellipse, 100, 100, 160, 140);
            cad.Draw(ShapeType.Circle, 100, 100, 130, 140);
            cad.Draw(ShapeType.RegularPolygon, 100, 100, 130, 140);
            cad.Draw(ShapeType.RectangularPatternBarGroup, 100, 100, 160, 140);
            cad.Draw(ShapeType.CircularPatternBarGroup, 100, 100, 130, 140);
            cad.Draw(ShapeType.Point, 50, 50);
            cad.Draw(ShapeType.Bar, 60, 60);
            cad.Draw(ShapeType.IrregularPolygon, 10, 10, 90, 10, 50, 80);
            // The irregular polygon is still open after its third vertex; the right click shows
            // contextMenuStrip2, and its complete-draw item finishes the polygon.
            cad.Hover(20, 20);
            cad.Mouse(MouseButtons.Right, 20, 20);
            Assert.True(cad.Field<ContextMenuStrip>("contextMenuStrip2").Visible);
            cad.Field<ToolStripMenuItem>("tsbCompleteDraw").PerformClick();

            var shapes = cad.GetAllShapes();
            // Each ShapeType value must appear exactly once, so there are nine shapes, one per
            // kind.
            Assert.Equal(Enum.GetValues(typeof(ShapeType)).Cast<ShapeType>().OrderBy(t => t), shapes.Select(s => s.Type).OrderBy(t => t));
            // Corner clicks at (100,100) and (160,140) give a 60x40 rectangle in screen pixels.
            Assert.Equal(new RectangleF(100, 100, 60, 40), cad.CadRectangleList[0].Shape);
            Assert.Equal(new PointF(60, 60), cad.CadSingleBarList[0].Location);
            Assert.Equal(3, cad.CadIrregularPolygonList[0].Shape.Count);
            // The shape finished last is the one the property grid shows.
            Assert.Same(cad.CadIrregularPolygonList[0], cad.PropertyGridControl.Shape);

            // Undo takes the finished polygon away (9 to 8), and Redo restores it.
            cad.Undo();
            Assert.Equal(8, cad.GetAllShapes().Count);
            cad.Redo();
            Assert.Equal(9, cad.GetAllShapes().Count);
            // An edit after two undos starts a new history: undoing it and once more goes back
            // along that history, not into the undone shapes.
            cad.Undo();
            cad.Undo();
            cad.Draw(ShapeType.Point, 70, 70);
            cad.Undo();
            // The counts go 9, then 7 after two undos, 8 with the new point, 7 after undoing it,
            // and 6 after one more undo instead of a redo back to 8.
            Assert.Equal(7, cad.GetAllShapes().Count);
            cad.Undo();
            Assert.Equal(6, cad.GetAllShapes().Count);
        }

        [Fact]
        public void SelectsByClickAndBoxAndDragMovesTheSelection()
        {
            // The rectangle spans 100..200 x 100..160 px, and the bar sits at (300,130), outside
            // it.
            cad.Draw(ShapeType.Rectangle, 100, 100, 200, 160);
            cad.Draw(ShapeType.Bar, 300, 130);
            CadShape rect = cad.CadRectangleList[0], bar = cad.CadSingleBarList[0];
            int changed = 0;
            // Counts every SelectedShapesChanged event; each of the three clicks below changes the
            // selection, so the count is 3.
            cad.SelectedShapesChanged += () => changed++;
            cad.CurrentTool = CurrentTool.SelectTool;
            Func<CadShape[]> selected = () => cad.GetSelectedShapes().ToArray();

            cad.Mouse(MouseButtons.Left, 150, 130);
            Assert.Equal(new[] { rect }, selected());
            Assert.Same(rect, cad.PropertyGridControl.Shape);
            // (302,131) is two pixels off the bar's point, yet the click still picks the bar.
            cad.Mouse(MouseButtons.Left, 302, 131);
            Assert.Equal(new[] { bar }, selected());
            // A click on an empty spot clears the selection.
            cad.Mouse(MouseButtons.Left, 400, 300);
            Assert.Empty(selected());
            Assert.Equal(3, changed);

            // Dragged rightwards a box selects what lies wholly inside, leftwards what it touches.
            cad.Drag(150, 120, 320, 140);
            // The box 150..320 x 120..140 holds all of the bar but only part of the rectangle, so
            // only the bar is selected.
            Assert.Equal(new[] { bar }, selected());
            cad.Drag(320, 120, 150, 140);
            // Sorting on whether the shape is a bar puts the rectangle first, since false sorts
            // before true.
            Assert.Equal(new[] { rect, bar }, selected().OrderBy(s => s.Type == ShapeType.Bar));
            Assert.Equal("Multiple items are selected", cad.PropertyGridControl.Title);

            cad.Mouse(MouseButtons.Right, 150, 130);
            // A right click on a selected shape shows contextMenuStrip1; it is closed before the
            // drag.
            Assert.True(cad.Field<ContextMenuStrip>("contextMenuStrip1").Visible);
            cad.Field<ContextMenuStrip>("contextMenuStrip1").Close();

            MapPoint before = rect.GetCenterPointUnit();
            // A drag that starts on a selected shape moves both selected shapes by (20,10) px: the
            // rectangle to (120,110) and the bar to (320,140).
            cad.Drag(150, 130, 170, 140);
            Assert.Equal(new RectangleF(120, 110, 100, 60), cad.CadRectangleList[0].Shape);
            Assert.Equal(new PointF(320, 140), cad.CadSingleBarList[0].Location);
            // The model follows: 20 px right and 10 px down is 2 in right and 1 in down.
            Assert.Equal(before.X + 2, rect.GetCenterPointUnit().X, 4);
            // Screen y grows downward and map y grows upward, hence the -1.
            Assert.Equal(before.Y - 1, rect.GetCenterPointUnit().Y, 4);
            cad.Undo();
            // One undo puts the rectangle back at (100,100).
            Assert.Equal(new RectangleF(100, 100, 100, 60), cad.CadRectangleList[0].Shape);
        }

        [Fact]
        public void MovesCopiesMirrorsAndDeletesTheSelectionByNumbers()
        {
            // The first click is the centre: (400-300) x 0.1 = 10 in and (200-150) x 0.1 = 5 in,
            // so moving by (5,2) gives (15,7).
            cad.Draw(ShapeType.Circle, 400, 150, 410, 150);
            cad.SelectAll();
            Func<CadShape, MapPoint> center = s => cad.FromScreenPoint2MapPoint(s.GetCenterPoint());
            cad.MoveTranslation(5, 2);
            Assert.Equal(15, center(cad.CadCircleList[0]).X, 3);
            Assert.Equal(7, center(cad.CadCircleList[0]).Y, 3);
            // Two copies, 10 in apart, add circles with centres at 25 and 35, while the original
            // stays at 15.
            cad.ReplicateTranslation(10, 0, 2);
            Assert.Equal(new[] { 15.0, 25, 35 }, cad.CadCircleList.Cast<CadShape>().Select(s => Math.Round(center(s).X, 3)).OrderBy(x => x));
            // Mirroring about the y axis, through (0,0) and (0,1), takes the first circle's centre
            // from x 15 to -15.
            cad.MoveMirror(new MapPoint(0, 0), new MapPoint(0, 1));
            Assert.Equal(-15, center(cad.CadCircleList[0]).X, 3);
            // Remove deletes one of the three circles, and Undo brings it back.
            cad.Field<ToolStripMenuItem>("tsbRemove").PerformClick();
            Assert.Equal(2, cad.GetAllShapes().Count);
            cad.Undo();
            Assert.Equal(3, cad.GetAllShapes().Count);
            // About a horizontal axis: the rectangle from (-22.5,1.4) to (-21.5,5.4) goes to
            // (-22.5,-5.4) to (-21.5,-1.4).
            cad.Draw(ShapeType.Rectangle, 75, 146, 85, 186);
            cad.CurrentTool = CurrentTool.SelectTool;
            // A click at the rectangle's centre, (80,166), selects the rectangle alone, so only it
            // is mirrored.
            cad.Mouse(MouseButtons.Left, 80, 166);
            cad.MoveMirror(new MapPoint(0, 0), new MapPoint(1, 0));
            // The corners come back in screen pixels and are mapped to inches; taking the min and
            // max makes the check independent of corner order.
            var corners = cad.CadRectangleList[0].ToPoints().Select(p => cad.FromScreenPoint2MapPoint(p)).ToList();
            Assert.Equal(new[] { -22.5, -21.5 }, new[] { corners.Min(p => p.X), corners.Max(p => p.X) }.Select(v => Math.Round(v, 3)));
            Assert.Equal(new[] { -5.4, -1.4 }, new[] { corners.Min(p => p.Y), corners.Max(p => p.Y) }.Select(v => Math.Round(v, 3)));
            // A shape whose map centre is not cached yet reads it before it turns or mirrors, so
            // the centre is moved once, to where the shape is drawn.
            CadShape r = cad.CadRectangleList[0];
            Func<MapPoint, double[]> xy = p => new[] { Math.Round(p.X, 3), Math.Round(p.Y, 3) };
            // Both checks start from InitMaps, so the turn and the mirror each meet a shape whose
            // map centre is not cached yet.
            r.InitMaps();
            r.Rotate(new MapPoint(0, 0), 90);
            // After the turn, the centre found from the drawn geometry must agree with the model's
            // centre in units.
            Assert.Equal(xy(center(r)), xy(r.GetCenterPointUnit()));
            r.InitMaps();
            r.DoMirror(new MapPoint(0, 0), new MapPoint(1, 1));
            Assert.Equal(xy(center(r)), xy(r.GetCenterPointUnit()));
        }

        [Fact]
        public void WheelZoomsAboutTheCursorAndDragPans()
        {
            cad.Draw(ShapeType.Rectangle, 100, 100, 200, 160);
            int zoomed = 0, panned = 0;
            cad.ZoomSacleChanged += () => zoomed++;
            cad.PanEvent += () => panned++;
            // This is the map point under the cursor, used to check that the zoom keeps it fixed
            // on screen.
            MapPoint under = cad.FromScreenPoint2MapPoint(new PointF(150, 130));
            double scale = cad.ZoomScale;

            // One +120 notch multiplies ZoomScale by 0.9, and the 100 px rectangle grows to 100 /
            // 0.9, about 111.1 px, so a smaller scale enlarges the drawing.
            cad.Wheel(120, 150, 130);
            Assert.Equal(scale * 0.9, cad.ZoomScale, 6);
            Assert.Equal(new PointF(150, 130), Round(cad.FromMapPoint2ScreenPoint(under)));
            Assert.Equal(100 / 0.9, cad.CadRectangleList[0].Shape.Width, 3);
            // The opposite notch restores both the scale and the rectangle exactly.
            cad.Wheel(-120, 150, 130);
            Assert.Equal(scale, cad.ZoomScale, 6);
            Assert.Equal(new RectangleF(100, 100, 100, 60), Round(cad.CadRectangleList[0].Shape));

            cad.CurrentTool = CurrentTool.FreedomTool;
            // With the freedom tool a drag pans the view: 30 right and 20 down takes the point
            // from (150,130) to (180,150) on screen, and raises PanEvent once.
            cad.Drag(100, 100, 130, 120);
            Assert.Equal(new PointF(180, 150), Round(cad.FromMapPoint2ScreenPoint(under)));
            Assert.Equal(1, panned);

            cad.ZoomAll();
            // Two wheel steps plus ZoomAll give 3 zoom events; ZoomAll centres the rectangle at
            // (300,200) and makes it 570 of the 600 px wide.
            Assert.Equal(3, zoomed);
            Assert.Equal(new PointF(300, 200), Round(cad.CadRectangleList[0].GetCenterPoint()));
            Assert.Equal(570f, cad.CadRectangleList[0].Shape.Width, 2);
        }

        [Fact]
        public void SnapsToTheGridWhileDrawing()
        {
            cad.SnapObject = ESnapObject.Grid;
            var snaps = new List<PointF>();
            cad.Snaped += p => snaps.Add(p);
            // Grid spacing 3 inches is 30 px; (330,170) is a grid point.
            cad.Draw(ShapeType.Point, 332, 168);
            // Snaped reports the snapped screen point; the click at (332,168) is within 2 px of
            // (330,170).
            Assert.Equal(new PointF(330, 170), snaps.Last());
            MapPoint p0 = cad.FromScreenPoint2MapPoint(cad.CadPointList[0].Shape);
            // (330-300) x 0.1 = 3 in and (200-170) x 0.1 = 3 in.
            Assert.Equal(3, p0.X, 6);
            Assert.Equal(3, p0.Y, 6);
        }

        [Fact]
        public void EditsAShapeInThePropertyGridWithItsMaterialLists()
        {
            // The host fills the material lists: the types for the type combo, names per type.
            ShapeMaterialTypeCombolBox.LoadItems(new[] { "None", "Concrete" });
            cad.PropertyGridControl.Materials["Concrete"] = new List<string> { "C30", "C40" };
            cad.Draw(ShapeType.Rectangle, 100, 100, 200, 160);
            var props = cad.PropertyGridControl.ShapeProperties;
            props.MaterialType = "Concrete";
            props.Center_X = 10;
            // DoRefresh applies the edited properties to the shape.
            props.DoRefresh();
            CadShape rect = cad.CadRectangleList[0];
            Assert.Equal("Concrete", rect.MaterialType);
            // A type chosen without a name takes that type's first name, C30.
            Assert.Equal("C30", rect.MaterialName);
            // A centre x of 10 in puts the rectangle's centre at screen x 400.
            Assert.Equal(10, cad.FromScreenPoint2MapPoint(rect.GetCenterPoint()).X, 4);
            // The vertex enum is zero-based, the property one-based: Vertex1 is corner 1.
            ((DalbeTec.Property.RectangleProperties)props).RectVertex = RectVertex.Vertex1;
            Assert.Equal(1, ((DalbeTec.Property.RectangleProperties)props).SelectedVertexIndex);
        }

        [Fact]
        public void ChecksTheSectionAndHandsItOn()
        {
            cad.Draw(ShapeType.Rectangle, 100, 100, 300, 250);
            cad.Draw(ShapeType.Bar, 200, 175);
            // The bar at (200,175) lies inside the 100..300 x 100..250 rectangle, so the checks
            // pass, and the output holds one shape and one bar.
            Assert.True(cad.CheckBeforeAnalys());
            MCShapesInput data = cad.GetOutputData();
            Assert.Single(data.shapes);
            Assert.Single(data.bars);

            cad.Draw(ShapeType.Bar, 350, 175);
            // The bar at x 350 lies right of the rectangle's edge at 300, so CheckBars fails and
            // selects only that bar.
            Assert.False(Dismissing(cad.CheckBars));
            Assert.True(cad.CadSingleBarList[1].IsSelected);
            Assert.False(cad.CadSingleBarList[0].IsSelected);

            // The circle, centred at (350,175) with a 10 px radius, spans x 340..360, wholly
            // outside the rectangle, so the check fails and selects the circle.
            cad.Draw(ShapeType.Circle, 350, 175, 360, 175);
            Assert.False(Dismissing(cad.CheckOutsSideShape));
            Assert.True(cad.CadCircleList[0].IsSelected);
        }

        [Fact]
        public void CopiesTheDrawingInItsUnit()
        {
            cad.Draw(ShapeType.Rectangle, 100, 100, 160, 140);
            // The unit system is set after drawing; CopyTo must carry it over as well as the
            // shapes.
            cad.PrestrainUnitSystem = UnitSystemWidthNexuiz.KN_MM;
            using (var other = new Form())
            {
                Cad copy = NewCad(other);
                cad.CopyTo(copy);
                Assert.Equal(UnitSystemWidthNexuiz.KN_MM, copy.PrestrainUnitSystem);
                Assert.Single(copy.CadRectangleList);
            }
        }

        [Fact]
        public void SavesAndOpensAProjectFile()
        {
            // A new folder under the temp path for each run, removed in finally.
            string dir = Path.Combine(Path.GetTempPath(), "cadtest" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                cad.CadFolderPath = dir;
                cad.Draw(ShapeType.Rectangle, 100, 100, 300, 250);
                cad.Draw(ShapeType.Bar, 200, 175);
                cad.GridSettings.SpacingX = 5;
                // The bar's position in inches, to compare after reopening.
                MapPoint bar = cad.FromScreenPoint2MapPoint(cad.CadSingleBarList[0].Location);
                string file = Path.Combine(dir, "a.sec");
                // A folder named like the file stays as it is.
                Directory.CreateDirectory(Path.Combine(dir, "a"));
                cad.Save(file);
                Assert.True(File.Exists(file));

                using (var other = new Form())
                {
                    Cad opened = NewCad(other);
                    opened.CadFolderPath = dir;
                    int raised = 0;
                    opened.Opened += () => raised++;
                    // Opened must fire exactly once per Open.
                    opened.Open(file);
                    Assert.Equal(1, raised);
                    Assert.Equal(new[] { ShapeType.Rectangle, ShapeType.Bar }, opened.GetAllShapes().Select(s => s.Type).OrderBy(t => t).ToArray());
                    MapPoint back = opened.FromScreenPoint2MapPoint(opened.CadSingleBarList[0].Location);
                    Assert.Equal(bar.X, back.X, 3);
                    Assert.Equal(bar.Y, back.Y, 3);
                    Assert.Equal(5, opened.GridSettings.SpacingX);
                    // After save and open, the folder holds only the file and the folder made
                    // beforehand: nothing else was written, and "a" was not removed.
                    Assert.Equal(new[] { "a", "a.sec" }, Directory.GetFileSystemEntries(dir).Select(Path.GetFileName).OrderBy(n => n));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Rounding to 2 decimals keeps float noise from the zoom math out of equality checks.
        /// </summary>
        private static PointF Round(PointF p) => new PointF((float)Math.Round(p.X, 2), (float)Math.Round(p.Y, 2));

        private static RectangleF Round(RectangleF r) => new RectangleF(Round(r.Location), new SizeF((float)Math.Round(r.Width, 2), (float)Math.Round(r.Height, 2)));
    }
}
