/*
 * Handles mouse input and painting for the CAD drawing surface. Mouse down records the press point
 * and drag state in PtDowm and IsOnDragging. Mouse move then acts on the current tool: it
 * rubber-bands the shape being drawn in ShapeTmp, pans the view, grows SelectBox or drags the
 * selected shapes. Mouse up ends the drag with a point or box selection, or by refreshing the
 * moved shapes, and then clears that state. OnPaint redraws everything from this shared state:
 * stored shapes, the preview of the shape in progress, the selection box, origin axes, grid, snap
 * marker and axis line. BeforePrint moves the property grid into the control and AfterPrint
 * returns it to the parent, so the two are called as a pair.
 */
namespace DalbeTec.UI
{
    using DalbeTec.Shape;
    using DalbeTec.Shapes;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public partial class CadControl : UserControl
    {
        /// <summary>
        /// Handlers are combined into and removed from aa; OnPaint invokes aa once, on the first
        /// successful paint after IsDateLoaded is set, right after ZoomAll.
        /// </summary>
        public event CadShapesLoad CadShapesLoaded
        {
            add
            {
                this.aa = (CadShapesLoad) Delegate.Combine(this.aa, value);
            }
            remove
            {
                this.aa = (CadShapesLoad) Delegate.Remove(this.aa, value);
            }
        }

        /// <summary>
        /// Re-parents the property grid into this control, 7 pixels in from the right edge and 5
        /// from the top, and adds a single border, so both are drawn within the control's own
        /// bounds. AfterPrint undoes each of these steps.
        /// </summary>
        public void BeforePrint()
        {
            this.BorderStyle = BorderStyle.FixedSingle;
            this.PropertyGridControl.Parent = this;
            this.PropertyGridControl.Left = (base.Width - this.PropertyGridControl.Width) - 7;
            this.PropertyGridControl.Top = 5;
            this.PropertyGridControl.BringToFront();
        }

        public void AfterPrint()
        {
            this.BorderStyle = BorderStyle.None;
            // Right and Top of this control are in its parent's coordinates, which match the
            // grid's coordinates once it is back under the same parent; the grid then sits flush
            // with the top, 2 pixels in from the control's right edge.
            this.PropertyGridControl.Parent = base.Parent;
            this.PropertyGridControl.Left = (base.Right - this.PropertyGridControl.Width) - 2;
            this.PropertyGridControl.Top = base.Top;
            this.PropertyGridControl.BringToFront();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
        }

        /// <summary>
        /// Only the left button starts a drag. The press point is kept in PtDowm, and OnMouseMove
        /// measures each pan or box from it.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                this.PtDowm = e.Location;
                this.IsOnDragging = true;
                // A press on a selected shape drags the selection instead of opening a box.
                if (this._CurrentTool == DalbeTec.CurrentTool.SelectTool)
                {
                    DalbeTec.Shape.CadShape shape = this.GetShapeAt(e.Location);
                    if ((shape != null) && shape.IsSelected)
                    {
                        this.AddView();
                        this.IsMoveSelectedShapes = true;
                    }
                }
            }
        }

        /// <summary>
        /// Windows Forms sends mouse wheel messages to the focused control, so taking focus here
        /// lets OnMouseWheel zoom while the cursor is over the main surface.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (this.IsMain)
            {
                base.Focus();
            }
            this.IsMouseLeave = false;
        }

        /// <summary>
        /// Clearing the snap point stops a stale snap marker from being painted, and IsMouseLeave
        /// makes OnMouseWheel ignore the wheel until the cursor returns.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.SnapPoint = PointF.Empty;
            this.IsMouseLeave = true;
        }

        /// <summary>
        /// Each branch handles one tool. In draw mode and in no-tool mode, a snap point is looked
        /// up on every move when snapping is on, and the z callback gets it only when one is found.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this._CurrentTool == DalbeTec.CurrentTool.DrawTool)
            {
                if (this._SnapObject != ESnapObject.None)
                {
                    this._SnapPoint = this.FindSnapPoint(e.Location);
                    if ((this._SnapPoint != PointF.Empty) && (this.z != null))
                    {
                        this.z(this._SnapPoint);
                    }
                }
                // The last entry of ShapeTmp acts as a live cursor preview. With PointCount 1 and
                // ShapeTmp [A], the first move gives [A, M1]; on the next move the count of 2
                // exceeds 1, so M1 is dropped and M2 is appended. Nothing here starts the list: it
                // only grows once it already holds a point.
                if ((this.ShapeTmp.Count > 1) && (this.ShapeTmp.Count > this.PointCount))
                {
                    this.ShapeTmp.RemoveAt(this.ShapeTmp.Count - 1);
                }
                if (this.ShapeTmp.Count > 0)
                {
                    this.ShapeTmp.Add(e.Location);
                    base.Invalidate();
                }
                else if (this._SnapObject != ESnapObject.None)
                {
                    base.Invalidate();
                }
            }
            else if (this._CurrentTool == DalbeTec.CurrentTool.FreedomTool)
            {
                if (this.IsOnDragging)
                {
                    // Offsets are measured from the last handled position, not from the original
                    // press, because PtDowm is moved forward after each pan. A press at (100,100)
                    // then a move to (110,95) pans by (10,-5), and PtDowm becomes (110,95).
                    float offsetX = e.X - this.PtDowm.X;
                    float offsetY = e.Y - this.PtDowm.Y;
                    this.Pan(offsetX, offsetY, false);
                    // The n callback, when set, is called after every pan step.
                    if (this.n != null)
                    {
                        this.n();
                    }
                    this.PtDowm = e.Location;
                    base.Invalidate();
                }
            }
            else if (this._CurrentTool == DalbeTec.CurrentTool.SelectTool)
            {
                if (this.IsOnDragging)
                {
                    if (!this.IsMoveSelectedShapes)
                    {
                        // The box is normalized so that it always has a non-negative size
                        // whichever way the cursor moves. A press at (100,50) with the cursor at
                        // (40,90) gives the box (40,50,60,40).
                        int x = Math.Min(this.PtDowm.X, e.X);
                        int y = Math.Min(this.PtDowm.Y, e.Y);
                        int width = Math.Abs((int) (this.PtDowm.X - e.X));
                        int height = Math.Abs((int) (this.PtDowm.Y - e.Y));
                        this.SelectBox = new Rectangle(x, y, width, height);
                        base.Invalidate();
                    }
                    else
                    {
                        // Selected shapes move by the same incremental offsets as a view pan,
                        // through Pan with true as the third argument.
                        float offsetX = e.X - this.PtDowm.X;
                        float offsetY = e.Y - this.PtDowm.Y;
                        this.Pan(offsetX, offsetY, true);
                        this.PtDowm = e.Location;
                        base.Invalidate();
                    }
                }
            }
            else if ((this._CurrentTool == DalbeTec.CurrentTool.None) && (this._SnapObject != ESnapObject.None))
            {
                this._SnapPoint = this.FindSnapPoint(e.Location);
                if ((this._SnapPoint != PointF.Empty) && (this.z != null))
                {
                    this.z(this._SnapPoint);
                }
                base.Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
            {
                if (this._CurrentTool == DalbeTec.CurrentTool.SelectTool)
                {
                    // isPick is true only when the box's left edge is the press X, meaning the
                    // cursor ended at or to the right of the press point. A press at (100,50) and
                    // release at (180,120) gives Left 100 and isPick true; a release at (40,120)
                    // gives Left 40 and isPick false.
                    if (!this.IsMoveSelectedShapes)
                    {
                        bool isPick = false;
                        if (this.SelectBox.Left == this.PtDowm.X)
                        {
                            isPick = true;
                        }
                        // A box under 10 pixels in both directions counts as a click, and so does
                        // a press with no drag, which leaves SelectBox empty. Either case falls
                        // through to a point select at the release location.
                        if ((this.SelectBox.Width < 10) && (this.SelectBox.Height < 10))
                        {
                            this.SelectBox = Rectangle.Empty;
                        }
                        if (this.SelectBox == Rectangle.Empty)
                        {
                            this.PointSelect(e.Location);
                        }
                        else
                        {
                            this.BoxSelect(this.SelectBox, isPick);
                        }
                    }
                    else
                    {
                        // After shapes are dragged, their model data is recomputed from their new
                        // screen place and the property grid is reloaded so it shows their new
                        // values.
                        foreach (DalbeTec.Shape.CadShape shape in this.GetSelectedShapes())
                        {
                            shape.InitMaps();
                            shape.LoadMapPoints();
                        }
                        this.PropertyGridControl.Reload();
                        this.IsMoveSelectedShapes = false;
                    }
                }
                // This reset runs for every tool, so a left release always ends dragging and
                // removes the selection box from the next paint.
                this.IsOnDragging = false;
                this.PtDowm = Point.Empty;
                this.SelectBox = Rectangle.Empty;
                base.Invalidate();
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // A positive delta zooms in about the cursor. Any other delta, including zero, zooms
            // out.
            if (this.IsEnableZoom && !this.IsMouseLeave)
            {
                if (e.Delta > 0)
                {
                    this.ZoomIn(e.Location);
                }
                else
                {
                    this.ZoomOut(e.Location);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            try
            {
                RectangleF rectangle;
                float width;
                float num4;
                float num5;
                float num6;
                float num7;
                float num8;
                float num10;
                float num12;
                float num14;
                float num15;
                RectangleF rectangle2;
                // The surface is fully cleared and redrawn on every paint, so everything drawn
                // below must come from state that the mouse handlers keep.
                e.Graphics.Clear(this.BackColor);
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                if (this.IsShowBorder)
                {
                    e.Graphics.DrawRectangle(Pens.Black, 0, 0, base.Width - 1, base.Height - 1);
                }
                // Shape drawing is skipped in the designer, where only the background and border
                // are painted.
                if (!this.DesignMode)
                {
                    // All fills are drawn before any border, so a later shape's fill never covers
                    // an earlier shape's outline.
                    List<CadShape> shapes = this.CadShapeListAll.GetShapesInorder();
                    foreach (CadShape shape in shapes)
                    {
                        shape.RenderFill(e.Graphics, this.Extent);
                    }
                    foreach (CadShape shape2 in shapes)
                    {
                        shape2.RenderBorder(e.Graphics, this.Extent);
                    }
                    // Each preview below is drawn only once ShapeTmp holds at least two points.
                    // Point 0 is the anchor, and point 1 is the cursor or the second placed point.
                    if (this._DrawType == ShapeType.Rectangle)
                    {
                        if (this.ShapeTmp.Count > 1)
                        {
                            // The two points are opposite corners, with the top edge held in
                            // width. Points (10,40) and (50,20) give the rectangle (10,20,40,20).
                            float x = Math.Min(this.ShapeTmp[0].X, this.ShapeTmp[1].X);
                            width = Math.Min(this.ShapeTmp[0].Y, this.ShapeTmp[1].Y);
                            num4 = Math.Abs((this.ShapeTmp[0].X - this.ShapeTmp[1].X));
                            num5 = Math.Abs((this.ShapeTmp[0].Y - this.ShapeTmp[1].Y));
                            rectangle = new RectangleF(x, width, num4, num5);
                            e.Graphics.FillRectangle(this.TmpBrush, rectangle.Left, rectangle.Top, rectangle.Width, rectangle.Height);
                            e.Graphics.DrawRectangle(Pens.Red, rectangle.Left, rectangle.Top, rectangle.Width, rectangle.Height);
                        }
                    }
                    else if (this._DrawType == ShapeType.RectangularPatternBarGroup)
                    {
                        if (this.ShapeTmp.Count > 1)
                        {
                            num6 = Math.Min(this.ShapeTmp[0].X, this.ShapeTmp[1].X);
                            num7 = Math.Min(this.ShapeTmp[0].Y, this.ShapeTmp[1].Y);
                            num8 = Math.Abs((this.ShapeTmp[0].X - this.ShapeTmp[1].X));
                            float height = Math.Abs((this.ShapeTmp[0].Y - this.ShapeTmp[1].Y));
                            RectangleF rect = new RectangleF(num6, num7, num8, height);
                            e.Graphics.DrawRectangle(this.ExtentPen, rect.Left, rect.Top, rect.Width, rect.Height);
                            // A new pattern bar object is built from the dragged rectangle on
                            // every paint and kept in TempRegularBar, so the preview always
                            // matches the current drag.
                            this.TempRegularBar = new CadRectangularPatternBar(rect);
                            this.TempRegularBar.RenderBorder(e.Graphics, this.Extent);
                        }
                    }
                    else if (this._DrawType == ShapeType.Ellipse)
                    {
                        if (this.ShapeTmp.Count > 1)
                        {
                            // Point 0 is the center, and the offsets to point 1 are the semi-axes.
                            // Center (100,100) and cursor (130,120) give the bounds (70,80,60,40).
                            // A cross 5 pixels each way marks the center.
                            num10 = this.ShapeTmp[0].X;
                            float num11 = this.ShapeTmp[0].Y;
                            float num13 = Math.Abs((this.ShapeTmp[0].X - this.ShapeTmp[1].X));
                            num14 = Math.Abs((this.ShapeTmp[0].Y - this.ShapeTmp[1].Y));
                            num15 = num10 - num13;
                            float num16 = num11 - num14;
                            rectangle2 = new RectangleF(num15, num16, 2f * num13, 2f * num14);
                            e.Graphics.DrawRectangle(this.ExtentPen, rectangle2.Left, rectangle2.Top, rectangle2.Width, rectangle2.Height);
                            e.Graphics.FillEllipse(this.TmpBrush, rectangle2.Left, rectangle2.Top, rectangle2.Width, rectangle2.Height);
                            e.Graphics.DrawEllipse(Pens.Red, rectangle2.Left, rectangle2.Top, rectangle2.Width, rectangle2.Height);
                            e.Graphics.DrawLine(Pens.Red, (num10 - 5f), num11, (num10 + 5f), num11);
                            e.Graphics.DrawLine(Pens.Red, num10, (num11 - 5f), num10, (num11 + 5f));
                        }
                    }
                    else if (this._DrawType == ShapeType.Circle)
                    {
                        if (this.ShapeTmp.Count > 1)
                        {
                            // The radius is the straight-line distance from the center to point 1.
                            // Center (100,100) and cursor (130,140) give r = 50 and the bounds
                            // (50,50,100,100).
                            float num17 = this.ShapeTmp[0].X;
                            float num18 = this.ShapeTmp[0].Y;
                            float num19 = Math.Abs((this.ShapeTmp[0].X - this.ShapeTmp[1].X));
                            float num20 = Math.Abs((this.ShapeTmp[0].Y - this.ShapeTmp[1].Y));
                            float num21 = Convert.ToSingle(Math.Sqrt(((num19 * num19) + (num20 * num20))));
                            rectangle2 = new RectangleF(num17 - num21, num18 - num21, 2f * num21, 2f * num21);
                            e.Graphics.DrawRectangle(this.ExtentPen, rectangle2.Left, rectangle2.Top, rectangle2.Width, rectangle2.Height);
                            e.Graphics.FillEllipse(this.TmpBrush, rectangle2.Left, rectangle2.Top, rectangle2.Width, rectangle2.Height);
                            e.Graphics.DrawEllipse(Pens.Red, rectangle2.Left, rectangle2.Top, rectangle2.Width, rectangle2.Height);
                            e.Graphics.DrawLine(Pens.Red, (num17 - 5f), num18, (num17 + 5f), num18);
                            e.Graphics.DrawLine(Pens.Red, num17, (num18 - 5f), num17, (num18 + 5f));
                        }
                    }
                    else if (this._DrawType == ShapeType.RegularPolygon)
                    {
                        if (this.ShapeTmp.Count > 1)
                        {
                            float num22 = this.ShapeTmp[0].X;
                            float num23 = this.ShapeTmp[0].Y;
                            float num24 = Math.Abs((this.ShapeTmp[0].X - this.ShapeTmp[1].X));
                            float num25 = Math.Abs((this.ShapeTmp[0].Y - this.ShapeTmp[1].Y));
                            float num26 = Convert.ToSingle(Math.Sqrt(((num24 * num24) + (num25 * num25))));
                            rectangle2 = new RectangleF(num22 - num26, num23 - num26, 2f * num26, 2f * num26);
                            e.Graphics.DrawRectangle(this.ExtentPen, rectangle2.Left, rectangle2.Top, rectangle2.Width, rectangle2.Height);
                            e.Graphics.DrawEllipse(this.ExtentPen, rectangle2.Left, rectangle2.Top, rectangle2.Width, rectangle2.Height);
                            e.Graphics.DrawLine(Pens.Red, (num22 - 5f), num23, (num22 + 5f), num23);
                            e.Graphics.DrawLine(Pens.Red, num22, (num23 - 5f), num22, (num23 + 5f));
                            PointF center = new PointF(num22, num23);
                            // The polygon preview asks GetVerticesOnCircle for five vertices on
                            // the circle whose radius is the distance to the cursor, and fills and
                            // outlines them.
                            List<PointF> vertices = CadShape.GetVerticesOnCircle(center, num26, 5);
                            e.Graphics.FillPolygon(this.TmpBrush, vertices.ToArray());
                            e.Graphics.DrawPolygon(Pens.Red, vertices.ToArray());
                        }
                    }
                    else if (this._DrawType == ShapeType.CircularPatternBarGroup)
                    {
                        if (this.ShapeTmp.Count > 1)
                        {
                            float x = this.ShapeTmp[0].X;
                            float y = this.ShapeTmp[0].Y;
                            float offsetX = Math.Abs((this.ShapeTmp[0].X - this.ShapeTmp[1].X));
                            float offsetY = Math.Abs((this.ShapeTmp[0].Y - this.ShapeTmp[1].Y));
                            float r = Convert.ToSingle(Math.Sqrt(((offsetX * offsetX) + (offsetY * offsetY))));
                            rectangle2 = new RectangleF(x - r, y - r, 2f * r, 2f * r);
                            e.Graphics.DrawRectangle(this.ExtentPen, rectangle2.Left, rectangle2.Top, rectangle2.Width, rectangle2.Height);
                            e.Graphics.DrawEllipse(this.ExtentPen, rectangle2.Left, rectangle2.Top, rectangle2.Width, rectangle2.Height);
                            e.Graphics.DrawLine(Pens.Red, (x - 5f), y, (x + 5f), y);
                            e.Graphics.DrawLine(Pens.Red, x, (y - 5f), x, (y + 5f));
                            PointF pointf2 = new PointF(x, y);
                            // Eight positions are taken from CadCircularPatternBar.GetVertices;
                            // they are joined by a polygon and each is marked with a filled red
                            // circle of size 7.
                            List<PointF> list2 = CadCircularPatternBar.GetVertices(pointf2, r, 8);
                            e.Graphics.DrawPolygon(this.ExtentPen, list2.ToArray());
                            CadShape.RenderVertics(e.Graphics, list2, PointStyle.Circle, 7, Pens.Transparent, Brushes.Red);
                        }
                    }
                    else if ((this._DrawType == ShapeType.IrregularPolygon) && (this.ShapeTmp.Count > 1))
                    {
                        // Every entry of ShapeTmp is used here, including the trailing cursor
                        // preview, so the polygon closes through the cursor as it moves.
                        e.Graphics.FillPolygon(this.TmpBrush, this.ShapeTmp.ToArray());
                        e.Graphics.DrawPolygon(Pens.Red, this.ShapeTmp.ToArray());
                    }
                    if (this.SelectBox != Rectangle.Empty)
                    {
                        e.Graphics.DrawRectangle(this.ExtentPen, this.SelectBox);
                    }
                    // The axis marker sits at OutputCenterPoint when one is set, and at
                    // OriginPoint otherwise. It is drawn only while that point lies inside Extent.
                    PointF empty = PointF.Empty;
                    if (this.OutputCenterPoint != null)
                    {
                        empty = this.OutputCenterPoint.Shape;
                    }
                    else
                    {
                        empty = this.OriginPoint.Shape;
                    }
                    num10 = empty.X;
                    num12 = empty.Y;
                    if (this.Extent.Contains(num10, num12))
                    {
                        string str = "X";
                        string str2 = "Y";
                        if (this.OutputCenterPoint != null)
                        {
                            str = "3";
                            str2 = "2";
                        }
                        // The dot has radius 3.5, so it is 7 pixels across. The horizontal axis
                        // runs right from the point and the vertical one runs up, because screen Y
                        // grows downward. Each axis ends in a triangle sized by AxisArrowSize.
                        num14 = 3.5f;
                        e.Graphics.FillEllipse(Brushes.Gray, (num10 - num14), (num12 - num14), (2f * num14), (2f * num14));
                        e.Graphics.DrawLine(this.CoordinateAxisPen, num10, num12, num10 + this.CoordinateAxisLength, num12);
                        e.Graphics.DrawLine(this.CoordinateAxisPen, num10, num12 + 1f, num10, num12 - this.CoordinateAxisLength);
                        e.Graphics.DrawString(str, this.Font, Brushes.Black, ((num10 + this.CoordinateAxisLength) - num14), (num12 + num14));
                        e.Graphics.DrawString(str2, this.Font, Brushes.Black, (num10 + (2f * num14)), (num12 - this.CoordinateAxisLength));
                        e.Graphics.FillPolygon(this.CoordinateAxisPen.Brush, new PointF[] { new PointF(num10 + this.CoordinateAxisLength + 1f, num12), new PointF(num10 + this.CoordinateAxisLength - this.AxisArrowSize.Width, num12 - this.AxisArrowSize.Height), new PointF(num10 + this.CoordinateAxisLength - this.AxisArrowSize.Width, num12 + this.AxisArrowSize.Height) });
                        e.Graphics.FillPolygon(this.CoordinateAxisPen.Brush, new PointF[] { new PointF(num10, (num12 - this.CoordinateAxisLength) - 1f), new PointF(num10 - this.AxisArrowSize.Height, (num12 - this.CoordinateAxisLength) + this.AxisArrowSize.Width), new PointF(num10 + this.AxisArrowSize.Height, (num12 - this.CoordinateAxisLength) + this.AxisArrowSize.Width) });
                    }
                    if (this._IsShowGrid && this.GridPoints.Count > 1)
                    {
                        // The spacing between the first two grid points sets the dot size, so
                        // the grid is drawn only with at least two points. Spacing under 10 pixels
                        // halves the radius to 0.5 so that dense grids stay readable.
                        double pointsDist = GetPointsDist(this.GridPoints[0].Shape, this.GridPoints[1].Shape);
                        float r = 1f;
                        if (pointsDist < 10.0)
                        {
                            r = 0.5f;
                        }
                        foreach (CadPoint point in this.GridPoints)
                        {
                            point.Radius = r;
                            point.RenderFill(e.Graphics, this.Extent);
                            point.RenderBorder(e.Graphics, this.Extent);
                        }
                    }
                    // The snap marker is a square of side 2 × _SnapThreshold centered on the snap
                    // point. A threshold of 5 draws a 10-pixel square.
                    if (this.IsShowSnapePoint && (this._SnapPoint != PointF.Empty))
                    {
                        e.Graphics.DrawRectangle(Pens.Red, (this._SnapPoint.X - this._SnapThreshold), (this._SnapPoint.Y - this._SnapThreshold), (this._SnapThreshold * 2f), (this._SnapThreshold * 2f));
                    }
                    // The horizontal axis line takes only its Y from _LineY and spans the full
                    // width. It is skipped when that Y lies outside 0 to Height.
                    if (this._IsShowAxisLine && ((this._LineY != null) && (this._LineY.Shape != PointF.Empty)))
                    {
                        num12 = this._LineY.Shape.Y;
                        if ((num12 >= 0f) && (num12 <= base.Height))
                        {
                            e.Graphics.DrawLine(this.ExtentPen, 0f, num12, base.Width, num12);
                        }
                    }
                    // The first paint after a load fits the view with ZoomAll. The flag is cleared
                    // before the handlers run, so a repaint they cause does not zoom or raise the
                    // event again.
                    if (this.IsDateLoaded)
                    {
                        this.ZoomAll();
                        this.IsDateLoaded = false;
                        if (this.aa != null)
                        {
                            this.aa();
                        }
                    }
                }
            }
            catch
            {
                // Any exception while drawing is absorbed here. The load flag is cleared so the
                // load step is not retried on the next paint, and FullView is called.
                this.IsDateLoaded = false;
                this.FullView();
            }
        }
    }
}
