/*
 * Handles the drawing surface's mouse, keyboard and context-menu input. With the draw tool, a left
 * click puts the clicked or snapped point into the pending list ShapeTmp. Once the current type
 * has enough points, the shape is built, AddView is called and the shape joins its per-type list.
 * The shape then becomes the property grid's Shape and ShapeTmp is cleared. Irregular polygons
 * collect points until tsbCompleteDraw_Click builds them. Other menu handlers call
 * RemoveSelectedShapes, UnSelectAll or AntiSelect, explode bar groups, reorder shapes or raise
 * MoveOrCopyShapesClicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DalbeTec.Shape;

namespace DalbeTec.UI
{
   public partial class CadControl : UserControl
    {
        public delegate void OpenEvent();
        public delegate void CadShapesLoad();
        public delegate void MoveOrCopyShapesClick(bool isCopy);
        public delegate void PropertiesGridVisibleChange();
        public delegate void PanMethod();
        private OpenEvent q, r;
        private ZoomSacleChange w;
        private SnapeOn z;
        private CadShapesLoad aa;
        private MoveOrCopyShapesClick ab;
        private PanMethod u;
        /// <summary>
        /// These properties read SelectedShapesChanged, PanEvent and PropertiesGridVisibleChanged
        /// afresh on every access, so the null check and the call in
        /// PropertyGridControl_VisibleChanged each see the current subscribers.
        /// </summary>
        private SelectedShapesChange t => SelectedShapesChanged;
        private PanMethod n => PanEvent;
        private PropertiesGridVisibleChange o => PropertiesGridVisibleChanged;
        private ZoomSacleChange ZoomScaleChanged => w;

        /// <summary>
        /// Only the left button places points. The right button opens the polygon menu while an
        /// irregular polygon is being drawn, or the selection menu with the select tool, and it
        /// always repaints.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left)
            {
                if (e.Button == MouseButtons.Right)
                {
                    switch (_CurrentTool)
                    {
                        case CurrentTool.DrawTool:
                            if (_DrawType == ShapeType.IrregularPolygon)
                            {
                                contextMenuStrip2.Show(this,e.Location);
                            }
                            break;
                        case CurrentTool.SelectTool:
                            if (_IsEnableContextMenue)
                            {
                                contextMenuStrip1.Show(this, e.Location);
                            }
                            break;
                    }
                }
                Invalidate();
                return;
            }
            switch (_CurrentTool)
            {
                case CurrentTool.DrawTool:
                    PropertyGridControl.Title = "Properties";
                    // The click replaces the last entry of ShapeTmp rather than appending after
                    // it. So the count grows only when another entry was appended after the
                    // previous click; otherwise a new click just replaces the previous point.
                    if (ShapeTmp.Count > 0)
                    {
                        ShapeTmp.RemoveAt(ShapeTmp.Count - 1);
                    }
                    // With snapping on, a found snap point is stored instead of the cursor
                    // position. A snap point at (0,0) equals PointF.Empty, so it falls back to the
                    // cursor position.
                    if (_SnapObject != ESnapObject.None)
                    {
                        if (_SnapPoint != PointF.Empty)
                        {
                            ShapeTmp.Add(_SnapPoint);
                        }
                        else
                        {
                            ShapeTmp.Add(e.Location);
                        }
                    }
                    else
                    {
                        ShapeTmp.Add(e.Location);
                    }
                    PointCount = ShapeTmp.Count;
                    // Two-point types finish on the second stored point; until then the points
                    // stay in ShapeTmp and nothing is created.
                    if (_DrawType == ShapeType.Rectangle)
                    {
                        if (ShapeTmp.Count > 1)
                        {
                            var shape = new CadRectangle();
                            // Min and Abs make the rectangle independent of click order: (30,5)
                            // then (10,20) gives x=10, y=5, width 20, height 15.
                            var x = Math.Min(ShapeTmp[0].X, ShapeTmp[1].X);
                            var y = Math.Min(ShapeTmp[0].Y, ShapeTmp[1].Y);
                            var width = Math.Abs(ShapeTmp[0].X - ShapeTmp[1].X);
                            var height = Math.Abs(ShapeTmp[0].Y - ShapeTmp[1].Y);
                            var rect = new RectangleF(x, y, width, height);
                            shape.Shape = rect;
                            AddView();
                            _CadRectangleList.Add(shape);
                            PropertyGridControl.Shape = shape;
                            // Clearing after the shape is stored makes the next click start a new
                            // shape.
                            ShapeTmp.Clear();

                        }
                    }
                    else if (_DrawType == ShapeType.RectangularPatternBarGroup)
                    {
                        if (ShapeTmp.Count > 1)
                        {
                            var shape = new CadRectangularPatternBar();
                            var x = Math.Min(ShapeTmp[0].X, ShapeTmp[1].X);
                            var y = Math.Min(ShapeTmp[0].Y, ShapeTmp[1].Y);
                            var width = Math.Abs(ShapeTmp[0].X - ShapeTmp[1].X);
                            var height = Math.Abs(ShapeTmp[0].Y - ShapeTmp[1].Y);
                            var rect = new RectangleF(x, y, width, height);
                            shape.Shape = rect;
                            // The bar radius is the radius of a circle whose area is the per-unit
                            // value, sqrt(value / π), divided by ZoomScale. With Inch or None the
                            // value is 1, giving about 0.5642, or 0.2821 at ZoomScale 2. The same
                            // switch and formula size circular groups and single bars.
                            double value = 1;
                            switch (_UnitSystem)
                            {
                                case UnitSystem.Inch:
                                    value = 1;
                                    break;
                                case UnitSystem.Feet:
                                    value = 0.006944444444444444;
                                    break;
                                case UnitSystem.Meters:
                                    value = 0.00064516;
                                    break;
                                case UnitSystem.Millimeter:
                                    value = 645.160000000000;
                                    break;
                                case UnitSystem.None:
                                    value = 1;
                                    break;
                            }
                            shape.BarRadius = Convert.ToSingle(Math.Sqrt(value / Math.PI) / ZoomScale);
                            AddView();
                            _CadRectangularPatternBarList.Add(shape);
                            PropertyGridControl.Shape = shape;
                            ShapeTmp.Clear();

                        }
                    }
                    else if (_DrawType == ShapeType.Ellipse)
                    {
                        if (ShapeTmp.Count > 1)
                        {
                            var shape = new CadEllipse();
                            // The first click is the center, as in the preview, and the differences
                            // become the semi-axes. For example, (10,10) and (16,14) give a=6, b=4
                            // and the rectangle (4,6,12,8).
                            var cx = ShapeTmp[0].X;
                            var cy = ShapeTmp[0].Y;
                            var a = Math.Abs(ShapeTmp[0].X - ShapeTmp[1].X);
                            var b = Math.Abs(ShapeTmp[0].Y - ShapeTmp[1].Y);
                            var rect = new RectangleF(cx - a, cy - b, a * 2, b * 2);
                            shape.Shape = rect;
                            AddView();
                            _CadEllipseList.Add(shape);
                            PropertyGridControl.Shape = shape;
                            ShapeTmp.Clear();

                        }
                    }
                    else if (_DrawType == ShapeType.Circle)
                    {
                        if (ShapeTmp.Count > 1)
                        {
                            var x = ShapeTmp[0].X;
                            var y = ShapeTmp[0].Y;
                            var a = Math.Abs(ShapeTmp[0].X - ShapeTmp[1].X);
                            var b = Math.Abs(ShapeTmp[0].Y - ShapeTmp[1].Y);
                            // The first point is the center and the distance to the second is the
                            // radius. For example, (10,10) and (13,14) give a=3, b=4, r=5 and the
                            // bounding square (5,5,10,10).
                            var r = Convert.ToSingle(Math.Sqrt(a * a + b * b));
                            var rect = new RectangleF(x - r, y - r, r * 2, r * 2);
                            var shape = new CadCircle();
                            shape.Shape = rect;
                            AddView();
                            _CadCircleList.Add(shape);
                            PropertyGridControl.Shape = shape;
                            ShapeTmp.Clear();

                        }
                    }
                    else if (_DrawType == ShapeType.RegularPolygon)
                    {
                        // The bounding square is derived as for the circle, from the first point
                        // as center and the distance to the second point.
                        if (ShapeTmp.Count > 1)
                        {
                            var shape = new CadRegularPolygon();
                            var x = ShapeTmp[0].X;
                            var y = ShapeTmp[0].Y;
                            var a = Math.Abs(ShapeTmp[0].X - ShapeTmp[1].X);
                            var b = Math.Abs(ShapeTmp[0].Y - ShapeTmp[1].Y);
                            var r = Convert.ToSingle(Math.Sqrt(a * a + b * b));
                            var rect = new RectangleF(x - r, y - r, r * 2, r * 2);
                            shape.Shape = rect;
                            AddView();
                            _CadRegularPolygonList.Add(shape);
                            PropertyGridControl.Shape = shape;
                            ShapeTmp.Clear();

                        }
                    }
                    else if (_DrawType == ShapeType.CircularPatternBarGroup)
                    {
                        // Sized like the circle, then given a bar radius by the same unit switch
                        // as the rectangular group.
                        if (ShapeTmp.Count > 1)
                        {
                            var x = ShapeTmp[0].X;
                            var y = ShapeTmp[0].Y;
                            var a = Math.Abs(ShapeTmp[0].X - ShapeTmp[1].X);
                            var b = Math.Abs(ShapeTmp[0].Y - ShapeTmp[1].Y);
                            var r = Convert.ToSingle(Math.Sqrt(a * a + b * b));
                            var rect = new RectangleF(x - r, y - r, r * 2, r * 2);
                            var shape = new CadCircularPatternBar();
                            shape.Shape = rect;

                            double value = 1;
                            switch (_UnitSystem)
                            {
                                case UnitSystem.Inch:
                                    value = 1;
                                    break;
                                case UnitSystem.Feet:
                                    value = 0.006944444444444444;
                                    break;
                                case UnitSystem.Meters:
                                    value = 0.00064516;
                                    break;
                                case UnitSystem.Millimeter:
                                    value = 645.160000000000;
                                    break;
                                case UnitSystem.None:
                                    value = 1;
                                    break;
                            }
                            shape.BarRadius = Convert.ToSingle(Math.Sqrt(value / Math.PI) / ZoomScale);
                            AddView();
                            _CadCircularPatternBarList.Add(shape);
                            PropertyGridControl.Shape = shape;
                            ShapeTmp.Clear();

                        }
                    }
                    else if (_DrawType==ShapeType.Point)
                    {
                        // A point needs one click and takes the last stored entry. ShapeTmp is not
                        // cleared, so the next click replaces that entry through the removal
                        // above.
                        var point = new CadPoint(){Shape = ShapeTmp[ShapeTmp.Count-1]};
                        AddView();
                        _CadPointList.Add(point);
                        PropertyGridControl.Shape = point;
                    }
                    else if (_DrawType==ShapeType.Bar)
                    {
                        // A single bar is placed at the last stored point with the unit-based
                        // radius. As with a point, ShapeTmp keeps that entry for the next click to
                        // replace.
                        var shape = new CadSingleBar();
                        double value = 1;
                        switch (_UnitSystem)
                        {
                            case UnitSystem.Inch:
                                value = 1;
                                break;
                            case UnitSystem.Feet:
                                value = 0.006944444444444444;
                                break;
                            case UnitSystem.Meters:
                                value = 0.00064516;
                                break;
                            case UnitSystem.Millimeter:
                                value = 645.160000000000;
                                break;
                            case UnitSystem.None:
                                value = 1;
                                break;
                        }
                        shape.Radius =Convert.ToSingle( Math.Sqrt(value / Math.PI) / ZoomScale);
                        shape.Location = ShapeTmp[ShapeTmp.Count-1];
                        AddView();
                        _CadSingleBarList.Add(shape);
                        PropertyGridControl.Shape = shape;
                    }
                    break;
            }
            // Every left click repaints, also with tools other than the draw tool, which change
            // nothing in this method.
            Invalidate();
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            // Escape abandons any unfinished shape and returns to the select tool; the early
            // return skips the Delete check.
            if (e.KeyCode == Keys.Escape)
            {
                ShapeTmp.Clear();
                Invalidate();
                CurrentTool = CurrentTool.SelectTool;
                return;
            }
            // Delete removes the selection only when IsEnableDelectShortCut allows it;
            // tsbRemove_Click calls RemoveSelectedShapes without that check.
            if (e.KeyCode == Keys.Delete)
            {
                if (_IsEnableDelectShortCut)
                {
                    RemoveSelectedShapes();
                }
            }
        }

        /// <summary>
        /// Forwards the property grid's visibility change to PropertiesGridVisibleChanged
        /// subscribers, if there are any.
        /// </summary>
        private void PropertyGridControl_VisibleChanged(object sender, EventArgs e)
        {
            if (o!=null)
            {
                o();
            }
        }

        private void tsbRemove_Click(object sender, EventArgs e)
        {
            RemoveSelectedShapes();
        }

        private void tsbUnselect_Click(object sender, EventArgs e)
        {
            UnSelectAll();
        }

        private void tsbAntiSelect_Click(object sender, EventArgs e)
        {
            AntiSelect();
        }

        /// <summary>
        /// The flag is set only when Control is the sole modifier; Control together with Shift or
        /// Alt leaves it unchanged.
        /// </summary>
        private void CadControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers==Keys.Control)
            {
                IsPressControlKey = true;
            }
        }

        /// <summary>
        /// Any key release clears the flag, including releasing another key while Control is still
        /// held.
        /// </summary>
        private void CadControl_KeyUp(object sender, KeyEventArgs e)
        {
            IsPressControlKey = false;
        }

        /// <summary>
        /// The last entry of ShapeTmp is dropped before the polygon is built from the rest,
        /// matching the trailing entry that each click replaces. With only one entry present, the
        /// polygon is created with no points.
        /// </summary>
        private void tsbCompleteDraw_Click(object sender, EventArgs e)
        {
            if (ShapeTmp.Count > 0)
            {
                ShapeTmp.RemoveAt(ShapeTmp.Count - 1);
                var shape = new CadIrregularPolygon();
                shape.Shape.AddRange(ShapeTmp.ToArray());
                AddView();
                _CadIrregularPolygonList.Add(shape);
                PropertyGridControl.Shape = shape;
                ShapeTmp.Clear();
                Invalidate();
            }
        }

        /// <summary>
        /// Replaces every circular and rectangular bar group in the drawing with the single bars
        /// from its GetBars, and removes the group from its list. Unlike ExplordSelectedBars, it
        /// calls neither AddView nor Invalidate.
        /// </summary>
        public void ExplodeAllBars()
        {
            var list = GetAllPureShapes();
            foreach (var shape in list)
            {
                if (shape is CadCircularPatternBar)
                {
                    var c = shape as CadCircularPatternBar;
                    var bars = c.GetBars();
                    foreach (var bar in bars)
                    {
                        _CadSingleBarList.Add(bar);
                    }
                    _CadCircularPatternBarList.Remove(c);
                }
                else if (shape is CadRectangularPatternBar)
                {
                    var r = shape as CadRectangularPatternBar;
                    var bars = r.GetBars();
                    foreach (var bar in bars)
                    {
                        _CadSingleBarList.Add(bar);
                    }
                    _CadRectangularPatternBarList.Remove(r);
                }
            }
        }

        /// <summary>
        /// AddView runs before anything is checked, so it is called even when the selection holds
        /// no bar group. Groups are broken up through their Bars property, not GetBars.
        /// </summary>
        public void ExplordSelectedBars()
        {
            AddView();
            var need=false;
            var list = GetSelectedShapes();
            foreach (var shape in list)
            {
                if (shape is CadCircularPatternBar)
                {
                    need = true;
                    var c=shape as CadCircularPatternBar;
                    foreach (var bar in c.Bars)
                    {
                        _CadSingleBarList.Add(bar);
                    }
                    _CadCircularPatternBarList.Remove(c);
                }
                else if (shape is CadRectangularPatternBar)
                {
                    need = true;
                    var r = shape as CadRectangularPatternBar;
                    foreach (var bar in r.Bars)
                    {
                        _CadSingleBarList.Add(bar);
                    }
                    _CadRectangularPatternBarList.Remove(r);
                }
            }
            // need is set only when a group was handled. The last item of _CadSingleBarList is
            // then selected and shown; it is the final bar of the last group when that group had
            // bars.
            if (need)
            {
                _CadSingleBarList[_CadSingleBarList.Count - 1].IsSelected = true;
                PropertyGridControl.Shape = _CadSingleBarList[_CadSingleBarList.Count - 1];
                Invalidate();
            }
        }

        private void tsbExplode_Click(object sender, EventArgs e)
        {
            ExplordSelectedBars();
        }

        /// <summary>
        /// Stores handlers directly on ab; tsbMove_Click raises the event with false and
        /// tsbOpenCopy_Click with true, each only when there are subscribers.
        /// </summary>
        public event MoveOrCopyShapesClick MoveOrCopyShapesClicked
        {
            add { ab += value; }
            remove { ab -= value; }
        }

        private void tsbMove_Click(object sender, EventArgs e)
        {
            if (ab != null)
            {
                ab(false);
            }
        }

        /// <summary>
        /// Only turns move mode off; unlike tsbMove_Click, it raises no event.
        /// </summary>
        private void tsbCloseMove_Click(object sender, EventArgs e)
        {
            IsMoveSelectedShapes = false;
        }

        private void tsbOpenCopy_Click(object sender, EventArgs e)
        {
            if (ab!=null)
            {
                ab(true);
            }
        }

        private void tsbBring2Front_Click(object sender, EventArgs e)
        {
            BringSelectedToFront();
        }

        private void tsbSend2Back_Click(object sender, EventArgs e)
        {
            SendSelectedToBack();
        }

        public void BringSelectedToFront()
        {
            var list = GetSelectedShapes();
            // With nothing selected it returns without reordering or repainting. Otherwise
            // CadShapeListAll moves the selected shapes together and the control repaints.
            if (list.Count<1)
            {
                return;
            }
            CadShapeListAll.BringToFront(list);
            Invalidate();
        }

        public void SendSelectedToBack()
        {
            // Follows the same empty-selection rule as BringSelectedToFront.
            var list = GetSelectedShapes();
            if (list.Count<1)
            {
                return;
            }

            CadShapeListAll.SendToBack(list);
            Invalidate();
        }

        /// <summary>
        /// Read by OnMouseClick: when false, right clicks with the select tool show no menu.
        /// </summary>
        public bool IsEnableContextMenue { get { return _IsEnableContextMenue; } set { _IsEnableContextMenue = value; } }

        /// <summary>
        /// Read by OnKeyUp: when false, the Delete key does nothing, while removal from the menu
        /// still works.
        /// </summary>
        public bool IsEnableDelectShortCut { get { return _IsEnableDelectShortCut; } set { _IsEnableDelectShortCut = value; } }
        private static readonly string ShapesTableName = "Shapes";
        private static readonly string ConfigTableName = "Config";
    }
}
