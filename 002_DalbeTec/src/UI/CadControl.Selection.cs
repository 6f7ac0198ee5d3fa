/*
 * Handles selection, clearing, copying and setup for the drawing canvas, whose shapes live in nine
 * typed lists. Select all, unselect all and invert loop over each list, while click and box
 * selection work on the combined shape lists and share AfterSelect to refresh the property grid,
 * repaint and call t. CopyTo clears the selection first so the clones come out unselected, then
 * restores it by shape name. OnLoad sizes the drawing extent and origin from the control's size
 * and docks the shared property grid beside the control. A few property setters repaint on every
 * assignment.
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
        /// Flips each shape's flag, so selected shapes become unselected and the rest become
        /// selected. The grid title is set to the multiple-items text whatever the resulting count,
        /// even when zero or one shape ends up selected, because this path does not go through
        /// AfterSelect.
        /// </summary>
        public void AntiSelect()
        {
            foreach (DalbeTec.Shape.CadIrregularPolygon polygon in this._CadIrregularPolygonList)
            {
                polygon.IsSelected = !polygon.IsSelected;
            }
            foreach (DalbeTec.Shape.CadPoint point in this._CadPointList)
            {
                point.IsSelected = !point.IsSelected;
            }
            foreach (DalbeTec.Shape.CadSingleBar bar in this._CadSingleBarList)
            {
                bar.IsSelected = !bar.IsSelected;
            }
            foreach (DalbeTec.Shape.CadRectangularPatternBar bar2 in this._CadRectangularPatternBarList)
            {
                bar2.IsSelected = !bar2.IsSelected;
            }
            foreach (DalbeTec.Shape.CadRectangle rectangle in this._CadRectangleList)
            {
                rectangle.IsSelected = !rectangle.IsSelected;
            }
            foreach (DalbeTec.Shape.CadEllipse ellipse in this._CadEllipseList)
            {
                ellipse.IsSelected = !ellipse.IsSelected;
            }
            foreach (DalbeTec.Shape.CadCircle circle in this._CadCircleList)
            {
                circle.IsSelected = !circle.IsSelected;
            }
            foreach (DalbeTec.Shape.CadCircularPatternBar bar3 in this._CadCircularPatternBarList)
            {
                bar3.IsSelected = !bar3.IsSelected;
            }
            foreach (DalbeTec.Shape.CadRegularPolygon polygon2 in this._CadRegularPolygonList)
            {
                polygon2.IsSelected = !polygon2.IsSelected;
            }
            // Repaints, clears the grid's shape and calls t when it is set, the same closing steps
            // as SelectAll and UnSelectAll.
            this.Invalidate();
            this.PropertyGridControl.Title = "Multiple items are selected";
            this.PropertyGridControl.Shape = null;
            if (this.t != null)
            {
                this.t();
            }
        }

        /// <summary>
        /// Records the names of selected shapes and deselects them, so the clones made by CopyTo
        /// carry no selection. The list is cleared first so names from an earlier copy do not carry
        /// over.
        /// </summary>
        private void BeforeCopy()
        {
            this.SelectedFeatureNames.Clear();
            List<DalbeTec.Shape.CadShape> allShapes = this.GetAllShapes();
            foreach (DalbeTec.Shape.CadShape shape in allShapes)
            {
                if (shape.IsSelected)
                {
                    this.SelectedFeatureNames.Add(shape.Name);
                    shape.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Restores selection by name, not by reference. Any shape whose name is in the list is
        /// reselected, so if two shapes share a name and only one was selected, both end up
        /// selected. It neither repaints nor updates the property grid.
        /// </summary>
        private void AfterCopy()
        {
            List<DalbeTec.Shape.CadShape> allShapes = this.GetAllShapes();
            foreach (DalbeTec.Shape.CadShape shape in allShapes)
            {
                if (this.SelectedFeatureNames.Contains(shape.Name))
                {
                    shape.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Empties every shape list and LineY. When isaddView is true, AddView runs first, while
        /// the shapes are still present. OutputCenterPoint is left as it is.
        /// </summary>
        public void Clear(bool isaddView)
        {
            if (isaddView)
            {
                this.AddView();
            }
            this._CadIrregularPolygonList.Clear();
            this._CadPointList.Clear();
            this._CadSingleBarList.Clear();
            this._CadRectangularPatternBarList.Clear();
            this._CadRectangleList.Clear();
            this._CadEllipseList.Clear();
            this._CadCircleList.Clear();
            this._CadCircularPatternBarList.Clear();
            this._CadRegularPolygonList.Clear();
            // Going through the property setter also repaints, so the canvas is invalidated twice
            // here.
            this.LineY = null;
            this.Invalidate();
            this.PropertyGridControl.Title = "Properties";
            this.PropertyGridControl.Shape = null;
        }

        /// <summary>
        /// Fills otherCad with clones of every shape and of the output centre point, then zooms it
        /// to fit. Any exception is swallowed: the catch only restores this canvas's selection, so
        /// otherCad may be left holding only the shapes cloned before the failure.
        /// </summary>
        public void CopyTo(CadControl otherCad)
        {
            try
            {
                this.BeforeCopy();
                // Runs before the clones are added, so they land on a fresh drawing, which then
                // takes this canvas's unit back from the kip-inch that New sets.
                otherCad.New();
                // Must follow New, which the comment above says resets the unit.
                otherCad.PrestrainUnitSystem = this.PrestrainUnitSystem;
                foreach (DalbeTec.Shape.CadIrregularPolygon polygon in this._CadIrregularPolygonList)
                {
                    otherCad.CadIrregularPolygonList.Add(polygon.Clone() as DalbeTec.Shape.CadIrregularPolygon);
                }
                foreach (DalbeTec.Shape.CadPoint point in this._CadPointList)
                {
                    otherCad.CadPointList.Add(point.Clone() as DalbeTec.Shape.CadPoint);
                }
                foreach (DalbeTec.Shape.CadSingleBar bar in this._CadSingleBarList)
                {
                    otherCad.CadSingleBarList.Add(bar.Clone() as DalbeTec.Shape.CadSingleBar);
                }
                foreach (DalbeTec.Shape.CadRectangularPatternBar bar2 in this._CadRectangularPatternBarList)
                {
                    otherCad.CadRectangularPatternBarList.Add(bar2.Clone() as DalbeTec.Shape.CadRectangularPatternBar);
                }
                foreach (DalbeTec.Shape.CadRectangle rectangle in this._CadRectangleList)
                {
                    otherCad.CadRectangleList.Add(rectangle.Clone() as DalbeTec.Shape.CadRectangle);
                }
                foreach (DalbeTec.Shape.CadEllipse ellipse in this._CadEllipseList)
                {
                    otherCad.CadEllipseList.Add(ellipse.Clone() as DalbeTec.Shape.CadEllipse);
                }
                foreach (DalbeTec.Shape.CadCircle circle in this._CadCircleList)
                {
                    otherCad.CadCircleList.Add(circle.Clone() as DalbeTec.Shape.CadCircle);
                }
                foreach (DalbeTec.Shape.CadCircularPatternBar bar3 in this._CadCircularPatternBarList)
                {
                    otherCad.CadCircularPatternBarList.Add(bar3.Clone() as DalbeTec.Shape.CadCircularPatternBar);
                }
                foreach (DalbeTec.Shape.CadRegularPolygon polygon2 in this._CadRegularPolygonList)
                {
                    otherCad.CadRegularPolygonList.Add(polygon2.Clone() as DalbeTec.Shape.CadRegularPolygon);
                }
                // The centre point is tied to this canvas and loads its map points before it is
                // cloned, so the clone is taken from the loaded state.
                this.OutputCenterPoint.BuddyControl = this;
                this.OutputCenterPoint.LoadMapPoints();
                otherCad.OutputCenterPoint = this.OutputCenterPoint.Clone() as DalbeTec.Shape.CadPoint;
                // Runs after every list is filled, so the zoom covers all the copied shapes.
                otherCad.ZoomAll();
                // Selection is restored only on this canvas; the clones in otherCad stay
                // unselected.
                this.AfterCopy();
            }
            catch
            {
                this.AfterCopy();
            }
        }

        /// <summary>
        /// All setup is skipped in the designer. IsLoaded is set only after the grid, origin and
        /// property grid are ready.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!base.DesignMode)
            {
                // The smaller side of the control, e.g. 600 for a 800 by 600 control.
                this.minLength = Math.Min(base.Width, base.Height);
                this.ExtentPen.DashStyle = DashStyle.Dash;
                this.ExtentPen.DashPattern = new float[] { 5f, 5f };
                this.Extent = new RectangleF(0f, 0f, (float) base.Width, (float) base.Height);
                // Width / 2 is integer division before the conversion to float, so an
                // 801-pixel-wide control puts the origin at x = 400.
                this.OriginPoint.Shape = new PointF(base.Width / 2, base.Height / 2);
                // Places the origin marker 20 pixels in from the left edge and 20 pixels up from
                // the bottom edge.
                this.OriginPointLocation = new PointF(20f, base.Height - 20);
                this.UnitChangedMethod();
                this.InitGrid();
                // The property grid goes into the parent if there is one, otherwise into the form.
                // The Contains checks keep it from being added twice if the control loads again.
                if (this.Parent != null)
                {
                    if (!this.Parent.Controls.Contains(this.PropertyGridControl))
                    {
                        this.Parent.Controls.Add(this.PropertyGridControl);
                    }
                }
                else if ((this.ParentForm != null) && !this.ParentForm.Controls.Contains(this.PropertyGridControl))
                {
                    this.ParentForm.Controls.Add(this.PropertyGridControl);
                }
                // Right and Top are in the parent's coordinates, so the grid's right edge sits 2
                // pixels inside the control's right edge, aligned with its top.
                this.PropertyGridControl.Left = (base.Right - this.PropertyGridControl.Width) - 2;
                this.PropertyGridControl.Top = base.Top;
                this.PropertyGridControl.Visible = true;
                this.PropertyGridControl.BringToFront();
                this.PropertyGridControl.Show();
                this.IsLoaded = true;
            }
        }

        /// <summary>
        /// Only the extent follows the new size; the origin, minLength and the property grid
        /// position keep their values from OnLoad.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.Extent = new RectangleF(0f, 0f, (float) base.Width, (float) base.Height);
        }

        /// <summary>
        /// Marks every shape in all nine lists. Like AntiSelect, it always sets the multiple-items
        /// title, even when the canvas has only one shape or none.
        /// </summary>
        public void SelectAll()
        {
            foreach (DalbeTec.Shape.CadIrregularPolygon polygon in this._CadIrregularPolygonList)
            {
                polygon.IsSelected = true;
            }
            foreach (DalbeTec.Shape.CadPoint point in this._CadPointList)
            {
                point.IsSelected = true;
            }
            foreach (DalbeTec.Shape.CadSingleBar bar in this._CadSingleBarList)
            {
                bar.IsSelected = true;
            }
            foreach (DalbeTec.Shape.CadRectangularPatternBar bar2 in this._CadRectangularPatternBarList)
            {
                bar2.IsSelected = true;
            }
            foreach (DalbeTec.Shape.CadRectangle rectangle in this._CadRectangleList)
            {
                rectangle.IsSelected = true;
            }
            foreach (DalbeTec.Shape.CadEllipse ellipse in this._CadEllipseList)
            {
                ellipse.IsSelected = true;
            }
            foreach (DalbeTec.Shape.CadCircle circle in this._CadCircleList)
            {
                circle.IsSelected = true;
            }
            foreach (DalbeTec.Shape.CadCircularPatternBar bar3 in this._CadCircularPatternBarList)
            {
                bar3.IsSelected = true;
            }
            foreach (DalbeTec.Shape.CadRegularPolygon polygon2 in this._CadRegularPolygonList)
            {
                polygon2.IsSelected = true;
            }
            this.Invalidate();
            this.PropertyGridControl.Title = "Multiple items are selected";
            this.PropertyGridControl.Shape = null;
            if (this.t != null)
            {
                this.t();
            }
        }

        /// <summary>
        /// Selects the top shape under a click, in reverse paint order. Bars and points are hit
        /// within their radius of the centre, other shapes when the click is inside their outline.
        /// Without Ctrl the other selections are cleared first.
        /// </summary>
        private void PointSelect(Point location)
        {
            // The hit is found before the flags are cleared, and clearing does not affect the hit
            // test. Without Ctrl, a click on empty space deselects everything.
            DalbeTec.Shape.CadShape hit = this.GetShapeAt(location);
            if (!this.IsPressControlKey)
            {
                foreach (DalbeTec.Shape.CadShape shape in this.GetAllShapes())
                {
                    shape.IsSelected = false;
                }
            }
            if (hit != null)
            {
                hit.IsSelected = true;
            }
            this.AfterSelect();
        }

        /// <summary>
        /// Walks the ordered list from its end and stops at the first hit, so the shape painted
        /// last, which lies on top, wins. Returns null when nothing is under the point.
        /// </summary>
        private DalbeTec.Shape.CadShape GetShapeAt(Point location)
        {
            DalbeTec.Shape.CadShape hit = null;
            List<DalbeTec.Shape.CadShape> shapes = this.CadShapeListAll.GetShapesInorder();
            for (int i = shapes.Count - 1; i >= 0 && hit == null; i--)
            {
                DalbeTec.Shape.CadShape shape = shapes[i];
                if (shape is DalbeTec.Shape.CadSingleBar)
                {
                    // Bars and points are hit by distance from their centre to the click, e.g. a
                    // bar with radius 5 is hit by a click 4 units from its centre but not by one 6
                    // units away.
                    if (this.GetPointsDist(location, shape.GetCenterPoint()) <= (shape as DalbeTec.Shape.CadSingleBar).Radius)
                    {
                        hit = shape;
                    }
                }
                else if (shape is DalbeTec.Shape.CadPoint)
                {
                    if (this.GetPointsDist(location, shape.GetCenterPoint()) <= (shape as DalbeTec.Shape.CadPoint).Radius)
                    {
                        hit = shape;
                    }
                }
                else if (this.IsPointWithin(location, shape.ToPoints()))
                {
                    hit = shape;
                }
            }
            return hit;
        }

        /// <summary>
        /// isPick (a box dragged to the right) selects the shapes lying wholly inside the box; a box
        /// dragged to the left also selects the shapes it crosses.
        /// </summary>
        private void BoxSelect(Rectangle box, bool isPick)
        {
            // Each point is rounded to whole pixels before the box test, so a vertex at 9.6 counts
            // as 10.
            List<DalbeTec.Shape.CadShape> shapes = this.GetAllShapes();
            foreach (DalbeTec.Shape.CadShape shape in shapes)
            {
                List<PointF> pts = shape.ToPoints();
                bool selected;
                if (isPick)
                {
                    // A shape with no points is never picked in this mode, because TrueForAll
                    // would be true on an empty list.
                    selected = pts.Count > 0 && pts.TrueForAll(p => box.Contains(Point.Round(p)));
                }
                else
                {
                    // A shape whose extent rectangle overlaps the box is selected even when none
                    // of its vertices lies inside it.
                    selected = pts.Exists(p => box.Contains(Point.Round(p))) || shape.GetExtent().IntersectsWith(box);
                }
                if (selected)
                {
                    shape.IsSelected = true;
                }
                else if (!this.IsPressControlKey)
                {
                    shape.IsSelected = false;
                }
            }
            this.AfterSelect();
        }

        /// <summary>
        /// Shows one selected shape in the property grid, or the title for several, repaints and
        /// raises SelectedShapesChanged.
        /// </summary>
        private void AfterSelect()
        {
            // Counts the selected shapes. Zero shows the plain title with an empty grid; exactly
            // one is loaded into the grid for editing.
            List<DalbeTec.Shape.CadShape> selected = this.GetSelectedShapes();
            if (selected.Count == 1)
            {
                this.PropertyGridControl.Title = "Properties";
                this.PropertyGridControl.Shape = selected[0];
            }
            else
            {
                this.PropertyGridControl.Title = selected.Count > 1 ? "Multiple items are selected" : "Properties";
                this.PropertyGridControl.Shape = null;
            }
            this.Invalidate();
            if (this.t != null)
            {
                this.t();
            }
        }

        /// <summary>
        /// Opens the bar dialog modally, so this call blocks until the dialog closes.
        /// </summary>
        public void ShowFrmBarManage()
        {
            this.FrmBarManage.ShowDialog();
        }

        /// <summary>
        /// Clears every flag directly. It does not route through AfterSelect but performs the same
        /// repaint, grid reset and call to t.
        /// </summary>
        public void UnSelectAll()
        {
            foreach (DalbeTec.Shape.CadIrregularPolygon polygon in this._CadIrregularPolygonList)
            {
                polygon.IsSelected = false;
            }
            foreach (DalbeTec.Shape.CadPoint point in this._CadPointList)
            {
                point.IsSelected = false;
            }
            foreach (DalbeTec.Shape.CadSingleBar bar in this._CadSingleBarList)
            {
                bar.IsSelected = false;
            }
            foreach (DalbeTec.Shape.CadRectangularPatternBar bar2 in this._CadRectangularPatternBarList)
            {
                bar2.IsSelected = false;
            }
            foreach (DalbeTec.Shape.CadRectangle rectangle in this._CadRectangleList)
            {
                rectangle.IsSelected = false;
            }
            foreach (DalbeTec.Shape.CadEllipse ellipse in this._CadEllipseList)
            {
                ellipse.IsSelected = false;
            }
            foreach (DalbeTec.Shape.CadCircle circle in this._CadCircleList)
            {
                circle.IsSelected = false;
            }
            foreach (DalbeTec.Shape.CadCircularPatternBar bar3 in this._CadCircularPatternBarList)
            {
                bar3.IsSelected = false;
            }
            foreach (DalbeTec.Shape.CadRegularPolygon polygon2 in this._CadRegularPolygonList)
            {
                polygon2.IsSelected = false;
            }
            this.Invalidate();
            this.PropertyGridControl.Title = "Properties";
            this.PropertyGridControl.Shape = null;
            if (this.t != null)
            {
                this.t();
            }
        }

        /// <summary>
        /// The setter does not compare the new value with the old, so every assignment repaints,
        /// even one that assigns null or the same value again.
        /// </summary>
        public DalbeTec.Shape.CadPoint LineY
        {
            get
            {
                return this._LineY;
            }
            set
            {
                this._LineY = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// CopyTo reads this point without a null check, so it must be set before a copy.
        /// </summary>
        public DalbeTec.Shape.CadPoint OutputCenterPoint
        {
            get
            {
                return this._OutputCenterPoint;
            }
            set
            {
                this._OutputCenterPoint = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Whether the result canvas shows stresses; the host turns it off after each run.
        /// </summary>
        public bool IsShowStress { get; set; }

        /// <summary>
        /// Repaints on each assignment, so toggling the flag updates the canvas at once.
        /// </summary>
        public bool IsShowAxisLine
        {
            get
            {
                return this._IsShowAxisLine;
            }
            set
            {
                this._IsShowAxisLine = value;
                this.Invalidate();
            }
        }
    }
}
