/*
 * Keeps a snapshot-based undo history for the drawing control and implements the editing commands
 * that record into it. Each editing command first calls AddView, which pushes a ShapesCopy of the
 * canvas onto ShapesCopys, and then changes shapes held in nine per-type lists. Undo and Redo move
 * UndoIndex through those snapshots and restore one with ToBuddyControl. AddShape and DeleteShape
 * route a shape to its typed list by its Type. ZoomAll rescales every stored pixel coordinate so
 * that all shapes fit the control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DalbeTec;
using DalbeTec.Shape;
using DalbeTec.Shapes;

namespace DalbeTec.UI
{
    public partial class CadControl : UserControl
    {
        #region Undo-Redo

        public delegate void SelectedShapesChange();
        public event SelectedShapesChange SelectedShapesChanged;

        /// <summary>
        /// The first Undo after an edit calls AddView to record the current canvas so that Redo can
        /// return to it. UndoIndex points at the shown snapshot after an Undo but one past it after
        /// a Redo, so switching from Redo subtracts one first. Trace: S0 and S1 are taken before
        /// two edits. Undo adds S2 at index 2, then drops to 1 and shows S1. A second Undo shows
        /// S0, and a third finds index 0 and does nothing.
        /// </summary>
        public void Undo()
        {
            if (!IsFromRedo && !IsFromUndo)
                AddView();

            if (IsFromRedo)
                UndoIndex -= 1;
            IsFromRedo = false;
            IsFromUndo = true;
            if (UndoIndex >= 1)
                ShapesCopys[UndoIndex -= 1].ToBuddyControl(this);

            // This is set after the AddView call above, which clears it, so Redo is allowed only
            // after an Undo and until the next recorded edit.
            IsUndoFirst = true;
        }

        /// <summary>
        /// Continuing the Undo trace from S0 at index 0: Redo moves to 1, shows S1 and leaves the
        /// index at 2. The next Redo shows S2 and leaves 3. A further Redo finds 3 equal to the
        /// count and does nothing.
        /// </summary>
        public void Redo()
        {
            // IsUndoFirst is cleared by every AddView, so Redo does nothing after a fresh edit or
            // before any Undo.
            if (!IsUndoFirst)
                return;
            if (IsFromUndo)
                UndoIndex += 1;
            IsFromRedo = true;
            IsFromUndo = false;
            if (UndoIndex < ShapesCopys.Count)
            {
                ShapesCopys[UndoIndex].ToBuddyControl(this);
                UndoIndex++;
            }
        }

        public delegate void EditShapeEvent();
        /// <summary>
        /// Raised from AddView. Commands snapshot before changing shapes, so it fires before the
        /// edit is applied and also on the first Undo in a row.
        /// </summary>
        public event EditShapeEvent ShapeEdited;

        /// <summary>
        /// Records the canvas before a change. Each editing command calls it first, so undoing that
        /// command returns to this snapshot.
        /// </summary>
        public void AddView()
        {
            // After an Undo or Redo, the snapshot on show equals the canvas as it is now, so it and
            // every later snapshot are dropped before a fresh snapshot of the same state is added.
            if (IsFromRedo || IsFromUndo)
            {
                // After a Redo the index is one past the snapshot on show; after an Undo it is on
                // it. Example: with S0 to S2 and one Undo, the index is 1, so S1 and S2 are
                // removed and the fresh copy takes slot 1.
                int shown = IsFromRedo ? UndoIndex - 1 : UndoIndex;
                if (shown >= 0 && shown < ShapesCopys.Count)
                    ShapesCopys.RemoveRange(shown, ShapesCopys.Count - shown);
            }
            // The oldest snapshot is dropped once more than ten are held, before the add, so the
            // list never exceeds eleven. At eleven it falls to ten, and the new one makes eleven
            // again.
            if (ShapesCopys.Count > 10)
                ShapesCopys.RemoveAt(0);
            ShapesCopys.Add(new ShapesCopy(this));
            // The index now points at the new snapshot, which Undo treats as the state on show.
            UndoIndex = ShapesCopys.Count - 1;
            IsFromRedo = false;
            IsFromUndo = false;
            if (ShapeEdited != null)
                ShapeEdited();
            // This disables Redo until the next Undo. Undo sets it again after its own AddView
            // call.
            IsUndoFirst = false;
        }

        /// <summary>
        /// Empties the history and resets the index and all three flags. The next command then
        /// starts a new snapshot list, and Redo stays off until an Undo.
        /// </summary>
        private void InitRedoRedo()
        {
            ShapesCopys.Clear();
            UndoIndex = 0;
            IsFromRedo = false;
            IsFromUndo = false;
            IsUndoFirst = false;
        }

        #endregion Undo-Redo
        #region Shape edit

        /// <summary>
        /// Snapshots first so the deletion can be undone, then removes selected shapes from each of
        /// the nine typed lists. The property grid is cleared afterwards because the shape it
        /// showed may be gone.
        /// </summary>
        public void RemoveSelectedShapes()
        {
            AddView();
            // Each list is walked from the end so that RemoveAt does not shift unchecked items
            // into an index already passed.
            for (int i = _CadIrregularPolygonList.Count - 1; i >= 0; i--)
            {
                if (_CadIrregularPolygonList[i].IsSelected)
                {
                    _CadIrregularPolygonList.RemoveAt(i);
                }
            }
            for (int i = _CadPointList.Count - 1; i >= 0; i--)
            {
                if (_CadPointList[i].IsSelected)
                {
                    _CadPointList.RemoveAt(i);
                }
            }
            for (int i = _CadSingleBarList.Count - 1; i >= 0; i--)
            {
                if (_CadSingleBarList[i].IsSelected)
                {
                    _CadSingleBarList.RemoveAt(i);
                }
            }
            for (int i = _CadRectangleList.Count - 1; i >= 0; i--)
            {
                if (_CadRectangleList[i].IsSelected)
                {
                    _CadRectangleList.RemoveAt(i);
                }
            }
            for (int i = _CadRectangularPatternBarList.Count - 1; i >= 0; i--)
            {
                if (_CadRectangularPatternBarList[i].IsSelected)
                {
                    _CadRectangularPatternBarList.RemoveAt(i);
                }
            }
            for (int i = _CadEllipseList.Count - 1; i >= 0; i--)
            {
                if (_CadEllipseList[i].IsSelected)
                {
                    _CadEllipseList.RemoveAt(i);
                }
            }
            for (int i = _CadCircleList.Count - 1; i >= 0; i--)
            {
                if (_CadCircleList[i].IsSelected)
                {
                    _CadCircleList.RemoveAt(i);
                }
            }
            for (int i = _CadCircularPatternBarList.Count - 1; i >= 0; i--)
            {
                if (_CadCircularPatternBarList[i].IsSelected)
                {
                    _CadCircularPatternBarList.RemoveAt(i);
                }
            }
            for (int i = _CadRegularPolygonList.Count - 1; i >= 0; i--)
            {
                if (_CadRegularPolygonList[i].IsSelected)
                {
                    _CadRegularPolygonList.RemoveAt(i);
                }
            }
            this.Invalidate();
            this.PropertyGridControl.Title = "Properties";
            this.PropertyGridControl.Shape = null;
        }

        /// <summary>
        /// Shifts the unit-coordinate centre of each selected shape by the given unit deltas, and
        /// irregular polygons also get MapPan with the same deltas. MoveTranslation pairs this with
        /// a pixel Pan.
        /// </summary>
        private void MoveMaps(double deltaX, double deltaY)
        {
            List<CadShape> shapes = GetSelectedShapes();
            foreach (var item in shapes)
            {
                MapPoint centerPonit = item.GetCenterPointUnit();
                item.SetCenterPointUnit(
                    new MapPoint(centerPonit.X + deltaX, centerPonit.Y + deltaY));
                if (item.Type == ShapeType.IrregularPolygon)
                    (item as CadIrregularPolygon).MapPan(deltaX, deltaY);
            }
        }

        /// <summary>
        /// Applies the same shift as MoveMaps but to a given list. ReplicateTranslation uses it for
        /// its clones, which are unselected and so would not be returned by GetSelectedShapes.
        /// </summary>
        private void CopyMaps(List<CadShape> shapes, double deltaX, double deltaY)
        {
            foreach (var item in shapes)
            {
                MapPoint centerPonit = item.GetCenterPointUnit();
                item.SetCenterPointUnit(
                    new MapPoint(centerPonit.X + deltaX, centerPonit.Y + deltaY));
                if (item.Type == ShapeType.IrregularPolygon)
                    (item as CadIrregularPolygon).MapPan(deltaX, deltaY);
            }
        }

        /// <summary>
        /// The deltas are in units. After a snapshot, the pixel coordinates are moved with Pan and
        /// the unit coordinates with MoveMaps.
        /// </summary>
        public void MoveTranslation(double deltaX, double deltaY)
        {
            AddView();
            // Converts units to pixels: with ZoomScale 0.5, a 5-unit move becomes 10 pixels.
            float deltaXPix = Convert.ToSingle(deltaX / ZoomScale);
            float deltaYPix = Convert.ToSingle(deltaY / ZoomScale);
            // The Y pixel delta is negated here, while MoveMaps applies deltaY as given, so pixel
            // Y and unit Y count in opposite directions.
            Pan(deltaXPix, -deltaYPix, true);
            this.Invalidate();
            MoveMaps(deltaX, deltaY);
            this.PropertyGridControl.Reload();
        }

        /// <summary>
        /// Snapshots, then rotates each selected shape in place by angle about basePoint. The
        /// property grid is reloaded so it shows the changed values.
        /// </summary>
        public void MoveRotation(MapPoint basePoint, float angle)
        {
            AddView();
            List<CadShape> shapes = GetSelectedShapes();
            foreach (var item in shapes)
            {
                item.Rotate(basePoint, angle);
            }
            this.Invalidate();
            this.PropertyGridControl.Reload();
        }

        /// <summary>
        /// Snapshots, then mirrors each selected shape in place with DoMirror on pt1 and pt2, and
        /// reloads the property grid.
        /// </summary>
        public void MoveMirror(MapPoint pt1, MapPoint pt2)
        {
            AddView();
            List<CadShape> shapes = GetSelectedShapes();
            foreach (var item in shapes)
            {
                item.DoMirror(pt1, pt2);
            }
            this.Invalidate();
            this.PropertyGridControl.Reload();
        }

        public PointF GetSelectedShapesCenter()
        {
            List<CadShape> shapes = GetSelectedShapes();
            return GetShapesCenter(shapes);
        }

        /// <summary>
        /// Returns the centre of the axis-aligned box around every point from ToPoints of all given
        /// shapes, or PointF.Empty for an empty list. Example: points (0,0), (10,4) and (2,8) give
        /// a box of 0 to 10 by 0 to 8, with centre (5,4).
        /// </summary>
        public PointF GetShapesCenter(List<CadShape> shapes)
        {
            if (shapes.Count < 1) return PointF.Empty;
            RectangleF bounds = RectangleF.Empty;
            // The minimums start at float.MaxValue and the maximums at float.MinValue, so the
            // first point sets all four.
            float XMin = float.MaxValue;
            float YMin = float.MaxValue;
            float XMax = float.MinValue;
            float YMax = float.MinValue;
            foreach (var item in shapes)
            {
                List<PointF> points = item.ToPoints();
                foreach (var point in points)
                {
                    XMin = Math.Min(XMin, point.X);
                    YMin = Math.Min(YMin, point.Y);
                    XMax = Math.Max(XMax, point.X);
                    YMax = Math.Max(YMax, point.Y);
                }
            }
            bounds = new RectangleF(XMin, YMin, XMax - XMin, YMax - YMin);
            return new PointF(bounds.Left + bounds.Width / 2,
                bounds.Top + bounds.Height / 2);
        }

        /// <summary>
        /// Each copy i is a fresh clone of the selection offset by i times the delta, not by the
        /// previous copy. With a delta of (2,0) and three copies, the clones sit 2, 4 and 6 units
        /// away. Clones are deselected so the originals remain the selection.
        /// </summary>
        public void ReplicateTranslation(double deltaX,
            double deltaY, int numberOfCopies)
        {
            AddView();
            List<CadShape> shapes = GetSelectedShapes();
            float deltaXPix = Convert.ToSingle(deltaX / ZoomScale);
            float deltaYPix = Convert.ToSingle(deltaY / ZoomScale);
            for (int i = 1; i <= numberOfCopies; i++)
            {
                float currDeltaXPix = i * deltaXPix;
                float currDeltaYPix = i * deltaYPix;
                List<CadShape> newShapes = new List<CadShape>();
                foreach (var item in shapes)
                {
                    CadShape newShape = item.Clone();
                    newShape.IsSelected = false;
                    newShapes.Add(newShape);
                }
                // The pixel offset negates Y as in MoveTranslation, while CopyMaps shifts unit
                // coordinates by the same multiple without negation.
                PanShapes(newShapes, currDeltaXPix, -currDeltaYPix, true);
                CopyMaps(newShapes, i * deltaX, i * deltaY);
            }
            this.Invalidate();
            this.PropertyGridControl.Reload();
        }

        /// <summary>
        /// Copy i is rotated by angle times i about basePoint and added to its typed list. For
        /// example, angle 30 with three copies gives clones at 30, 60 and 90. Clones are
        /// deselected, so the originals stay selected.
        /// </summary>
        public void ReplicateRotation(MapPoint basePoint,
            float angle, int numberOfCopies)
        {
            AddView();
            List<CadShape> shapes = GetSelectedShapes();
            for (int i = 1; i <= numberOfCopies; i++)
            {
                float currAngle = angle * i;
                foreach (var item in shapes)
                {
                    CadShape newShape = item.Clone();
                    newShape.IsSelected = false;
                    newShape.Rotate(basePoint, currAngle);
                    AddShape(newShape);
                }
            }
            this.Invalidate();
        }

        /// <summary>
        /// Adds one mirrored, unselected clone per selected shape, leaving the originals where they
        /// are.
        /// </summary>
        public void ReplicateMirror(MapPoint pt1, MapPoint pt2)
        {
            AddView();
            List<CadShape> shapes = GetSelectedShapes();
            foreach (var item in shapes)
            {
                CadShape newShape = item.Clone();
                newShape.DoMirror(pt1, pt2);
                newShape.IsSelected = false;
                AddShape(newShape);
            }
            this.Invalidate();
        }

        /// <summary>
        /// Adds each shape through AddShape and repaints once after the loop rather than once per
        /// shape.
        /// </summary>
        private void AddShapes(List<CadShape> shapes)
        {
            foreach (var item in shapes)
            {
                AddShape(item);
            }
            this.Invalidate();
        }

        /// <summary>
        /// Removes each shape through DeleteShape and repaints once after the loop.
        /// </summary>
        private void DeleteShapes(List<CadShape> shapes)
        {
            foreach (var item in shapes)
            {
                DeleteShape(item);
            }
            this.Invalidate();
        }

        /// <summary>
        /// Routes the shape to the typed list that matches its Type. A Type with no case here is
        /// not added to any list.
        /// </summary>
        private void AddShape(CadShape shape)
        {
            switch (shape.Type)
            {
                case ShapeType.Bar:
                    _CadSingleBarList.Add(shape as CadSingleBar);
                    break;
                case ShapeType.Circle:
                    _CadCircleList.Add(shape as CadCircle);
                    break;
                case ShapeType.CircularPatternBarGroup:
                    _CadCircularPatternBarList.Add(
                        shape as CadCircularPatternBar);
                    break;
                case ShapeType.Ellipse:
                    _CadEllipseList.Add(shape as CadEllipse);
                    break;
                case ShapeType.IrregularPolygon:
                    _CadIrregularPolygonList.Add(
                        shape as CadIrregularPolygon);
                    break;
                case ShapeType.Point:
                    _CadPointList.Add(shape as CadPoint);
                    break;
                case ShapeType.Rectangle:
                    _CadRectangleList.Add(shape as CadRectangle);
                    break;
                case ShapeType.RectangularPatternBarGroup:
                    _CadRectangularPatternBarList.Add(
                        shape as CadRectangularPatternBar);
                    break;
                case ShapeType.RegularPolygon:
                    _CadRegularPolygonList.Add(shape as CadRegularPolygon);
                    break;
            }
        }

        /// <summary>
        /// Removes the shape from its typed list with List.Remove, which takes the first equal
        /// entry and does nothing if none is found.
        /// </summary>
        private void DeleteShape(CadShape shape)
        {
            switch (shape.Type)
            {
                case ShapeType.Bar:
                    _CadSingleBarList.Remove(shape as CadSingleBar);
                    break;
                case ShapeType.Circle:
                    _CadCircleList.Remove(shape as CadCircle);
                    break;
                case ShapeType.CircularPatternBarGroup:
                    _CadCircularPatternBarList.Remove(
                        shape as CadCircularPatternBar);
                    break;
                case ShapeType.Ellipse:
                    _CadEllipseList.Remove(shape as CadEllipse);
                    break;
                case ShapeType.IrregularPolygon:
                    _CadIrregularPolygonList.Remove(
                        shape as CadIrregularPolygon);
                    break;
                case ShapeType.Point:
                    _CadPointList.Remove(shape as CadPoint);
                    break;
                case ShapeType.Rectangle:
                    _CadRectangleList.Remove(shape as CadRectangle);
                    break;
                case ShapeType.RectangularPatternBarGroup:
                    _CadRectangularPatternBarList.Remove(
                        shape as CadRectangularPatternBar);
                    break;
                case ShapeType.RegularPolygon:
                    _CadRegularPolygonList.Remove(shape as CadRegularPolygon);
                    break;
            }
        }

        #endregion Shape edit
        #region UnitSystem

        /// <summary>
        /// The setter stores the unit, runs UnitChangedMethod, and then reloads the property grid
        /// after that change.
        /// </summary>
        internal UnitSystem UnitSystem
        {
            get { return _UnitSystem; }
            set
            {
                _UnitSystem = value;
                UnitChangedMethod();
                this.PropertyGridControl.Reload();
            }
        }

        public delegate void UnitChange(UnitSystemWidthNexuiz oldUnit,
            UnitSystemWidthNexuiz newSystem);
        /// <summary>
        /// Raised by the PrestrainUnitSystem setter with the previous and new values, after
        /// UnitSystem has been updated.
        /// </summary>
        public event UnitChange UnitChanged;

        /// <summary>
        /// Maps each force-length pair to its length unit. Both kip and lb pairs map to Inch or
        /// Feet, and both kN and N pairs map to Meters or Millimeter. None and any unlisted value
        /// give None.
        /// </summary>
        public UnitSystemWidthNexuiz PrestrainUnitSystem
        {
            get { return _PrestrainUnitSystem; }
            set
            {
                // The old value is kept so UnitChanged can report it. The event fires even when
                // the new value equals the old one.
                UnitSystemWidthNexuiz oldUnitSystem = _PrestrainUnitSystem;
                _PrestrainUnitSystem = value;
                switch (_PrestrainUnitSystem)
                {
                    case UnitSystemWidthNexuiz.Kip_Inch:
                        // Assigning through the UnitSystem property rather than the field runs
                        // UnitChangedMethod and the grid reload before UnitChanged is raised.
                        UnitSystem = UnitSystem.Inch;
                        break;
                    case UnitSystemWidthNexuiz.Kip_Feet:
                        UnitSystem = UnitSystem.Feet;
                        break;
                    case UnitSystemWidthNexuiz.KN_M:
                        UnitSystem = UnitSystem.Meters;
                        break;
                    case UnitSystemWidthNexuiz.KN_MM:
                        UnitSystem = UnitSystem.Millimeter;
                        break;
                    case UnitSystemWidthNexuiz.LB_Feet:
                        UnitSystem = UnitSystem.Feet;
                        break;
                    case UnitSystemWidthNexuiz.LB_Inch:
                        UnitSystem = UnitSystem.Inch;
                        break;
                    case UnitSystemWidthNexuiz.N_M:
                        UnitSystem = UnitSystem.Meters;
                        break;
                    case UnitSystemWidthNexuiz.N_MM:
                        UnitSystem = UnitSystem.Millimeter;
                        break;
                    case UnitSystemWidthNexuiz.None:
                        UnitSystem = UnitSystem.None;
                        break;
                    default:
                        UnitSystem = UnitSystem.None;
                        break;
                }
                UnitSystemWidthNexuiz newUnitSystem = _PrestrainUnitSystem;
                if (UnitChanged != null)
                    UnitChanged(oldUnitSystem, newUnitSystem);
            }
        }

        #endregion UnitSystem
        #region GetShapesBounds

        /// <summary>
        /// Collects points from all nine typed lists and returns their extent, or RectangleF.Empty
        /// when there are no shapes.
        /// </summary>
        public RectangleF GetAllShapsBounds()
        {
            List<PointF> points = new List<PointF>();
            foreach (CadIrregularPolygon item in _CadIrregularPolygonList)
            {
                // Irregular polygons use ToPointsWithArcs so that their arcs count toward the
                // bounds, not only their vertices.
                points.AddRange(item.ToPointsWithArcs().ToArray());
            }
            foreach (CadPoint item in _CadPointList)
            {
                points.AddRange(item.ToPoints().ToArray());
            }
            foreach (CadSingleBar item in _CadSingleBarList)
            {
                points.AddRange(item.ToPoints().ToArray());
            }
            foreach (CadRectangularPatternBar item in _CadRectangularPatternBarList)
            {
                points.AddRange(item.ToPoints().ToArray());
            }
            foreach (CadRectangle item in _CadRectangleList)
            {
                points.AddRange(item.ToPoints().ToArray());
            }
            foreach (CadEllipse item in _CadEllipseList)
            {
                points.AddRange(item.ToPoints().ToArray());
            }
            foreach (CadCircle item in _CadCircleList)
            {
                points.AddRange(item.ToPoints().ToArray());
            }
            foreach (CadCircularPatternBar item in _CadCircularPatternBarList)
            {
                points.AddRange(item.ToPoints().ToArray());
            }
            foreach (CadRegularPolygon item in _CadRegularPolygonList)
            {
                points.AddRange(item.ToPoints().ToArray());
            }
            return GetExtent(points);
        } 

        /// <summary>
        /// Bounds of a point list, RectangleF.Empty for an empty list (as CadShape.GetExtent).
        /// </summary>
        private RectangleF GetExtent(List<PointF> pts)
        {
            if (pts.Count < 1)
                return RectangleF.Empty;
            // Example: points (1,2) and (4,-1) give l 1, t -1, r 4 and b 2, so the rectangle is at
            // (1,-1) and is 3 by 3. A single point gives a zero-size rectangle at that point.
            float l = float.MaxValue;
            float t = float.MaxValue;
            float r = float.MinValue;
            float b = float.MinValue;
            foreach (PointF pt in pts)
            {
                l = Math.Min(l, pt.X);
                t = Math.Min(t, pt.Y);
                r = Math.Max(r, pt.X);
                b = Math.Max(b, pt.Y);
            }
            return new RectangleF(l, t, r - l, b - t);
        }

        private PointF GetRectCenter(RectangleF rect)
        {
            return new PointF(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
        }

        #endregion GetShapesBounds

        /// <summary>
        /// Scales every stored pixel coordinate so all shapes fit the control with a 30-pixel
        /// margin in total. It then pans so their centre lands at the control centre. No AddView is
        /// called, so the zoom is not an undo step.
        /// </summary>
        public void ZoomAll()
        {
            RectangleF extent = GetAllShapsBounds();
            // Also returns when the extent has zero width or height, as with a single point or a
            // purely horizontal or vertical layout, because the ratios below would then be
            // infinite.
            if (extent == RectangleF.Empty
                || extent.Width == 0 || extent.Height == 0)
                return;
            PointF extentCenter = GetRectCenter(extent);
            RectangleF ctr = new RectangleF(0, 0, 
                this.Width - 30, this.Height - 30);
            // Example: a 530 by 330 control gives a 500 by 300 fit area. An extent of 100 by 50
            // gives ratios 5 and 6, and the smaller, 5, is used so that both axes fit.
            double ritoX = (ctr.Width / extent.Width);
            double rtoY = (ctr.Height / extent.Height);
            float scaleF = Convert.ToSingle(Math.Min(rtoY, ritoX));
            // SumScalingFactor is divided by the scale factor, so it shrinks as the drawing is
            // enlarged.
            SumScalingFactor /= scaleF;
            float scale = scaleF;

            // Every coordinate below is multiplied by scale about the pixel origin (0,0). This
            // moves the extent centre to extentCenter times scale, and the Pan at the end corrects
            // for that.
            OriginPoint.Shape = new PointF(OriginPoint.Shape.X * scale,
                    OriginPoint.Shape.Y * scale);
            if (ShapeTmp.Count > 0)
            {
                for (int i = 0; i < ShapeTmp.Count; i++)
                {
                    ShapeTmp[i] = new PointF(ShapeTmp[i].X * scale,
                        ShapeTmp[i].Y * scale);
                }
            }

            foreach (CadIrregularPolygon item in _CadIrregularPolygonList)
            {
                for (int i = 0; i < item.Shape.Count; i++)
                {
                    item.Shape[i] = new PointF(item.Shape[i].X * scale,
                        item.Shape[i].Y * scale);
                }
                // Called after the vertex list is rescaled, so it runs on the new vertices.
                item.RefreshArcs();
            }
            foreach (CadPoint item in _CadPointList)
            {
                item.Shape = new PointF(item.Shape.X * scale,
                    item.Shape.Y * scale);
            }
            if (_LineY != null)
            {
                _LineY.Shape = new PointF(_LineY.Shape.X * scale,
                    _LineY.Shape.Y * scale);
            }
            if (_OutputCenterPoint != null)
            {
                _OutputCenterPoint.Shape = new PointF(
                    _OutputCenterPoint.Shape.X * scale,
                    _OutputCenterPoint.Shape.Y * scale);
            }

            foreach (CadPoint item in this.GridPoints)
            {
                item.Shape = new PointF(item.Shape.X * scale,
                    item.Shape.Y * scale);
            }
            foreach (CadSingleBar item in _CadSingleBarList)
            {
                // Rectangle-based shapes are scaled by scaling the top-left and bottom-right
                // corners and rebuilding width and height from them, so both position and size
                // change.
                RectangleF ptf = item.Shape;
                PointF s = ptf.Location;
                PointF e = new PointF(ptf.Right,ptf.Bottom);
                PointF tmp1 = new PointF(s.X * scale, s.Y * scale);
                PointF tmp2 = new PointF(e.X * scale, e.Y * scale);
                item.Shape = new RectangleF(tmp1.X,
                    tmp1.Y, tmp2.X - tmp1.X, tmp2.Y - tmp1.Y);
            }
            foreach (CadRectangularPatternBar item in _CadRectangularPatternBarList)
            {
                RectangleF ptf = item.Shape;
                PointF s = ptf.Location;
                PointF e = new PointF(ptf.Right, ptf.Bottom);
                PointF tmp1 = new PointF(s.X * scale, s.Y * scale);
                PointF tmp2 = new PointF(e.X * scale, e.Y * scale);
                item.Shape = new RectangleF(tmp1.X,
                    tmp1.Y, tmp2.X - tmp1.X, tmp2.Y - tmp1.Y);
                // A pattern group also holds its own Bars, whose rectangles are scaled the same
                // way so they keep their place relative to the scaled group.
                foreach (CadSingleBar bar in item.Bars)
                {
                    RectangleF pts = bar.Shape;
                    PointF s1 = pts.Location;
                    PointF e1 = new PointF(pts.Right, pts.Bottom);
                    PointF tmp11 = new PointF(s1.X * scale, s1.Y * scale);
                    PointF tmp22 = new PointF(e1.X * scale, e1.Y * scale);
                    bar.Shape = new RectangleF(tmp11.X, tmp11.Y,
                        tmp22.X - tmp11.X, tmp22.Y - tmp11.Y);
                }
            }
            foreach (CadRectangle item in _CadRectangleList)
            {
                RectangleF ptf = item.Shape;
                PointF s = ptf.Location;
                PointF e = new PointF(ptf.Right, ptf.Bottom);
                PointF tmp1 = new PointF(s.X * scale, s.Y * scale);
                PointF tmp2 = new PointF(e.X * scale, e.Y * scale);
                item.Shape = new RectangleF(tmp1.X,
                    tmp1.Y, tmp2.X - tmp1.X, tmp2.Y - tmp1.Y);
            }
            foreach (CadEllipse item in _CadEllipseList)
            {
                RectangleF ptf = item.Shape;
                PointF s = ptf.Location;
                PointF e = new PointF(ptf.Right, ptf.Bottom);
                PointF tmp1 = new PointF(s.X * scale, s.Y * scale);
                PointF tmp2 = new PointF(e.X * scale, e.Y * scale);
                item.Shape = new RectangleF(tmp1.X,
                    tmp1.Y, tmp2.X - tmp1.X, tmp2.Y - tmp1.Y);
            }
            foreach (CadCircle item in _CadCircleList)
            {
                RectangleF ptf = item.Shape;
                PointF s = ptf.Location;
                PointF e = new PointF(ptf.Right, ptf.Bottom);
                PointF tmp1 = new PointF(s.X * scale, s.Y * scale);
                PointF tmp2 = new PointF(e.X * scale, e.Y * scale);
                item.Shape = new RectangleF(tmp1.X,
                    tmp1.Y, tmp2.X - tmp1.X, tmp2.Y - tmp1.Y);
            }
            foreach (CadCircularPatternBar item in _CadCircularPatternBarList)
            {
                RectangleF ptf = item.Shape;
                PointF s = ptf.Location;
                PointF e = new PointF(ptf.Right, ptf.Bottom);
                PointF tmp1 = new PointF(s.X * scale, s.Y * scale);
                PointF tmp2 = new PointF(e.X * scale, e.Y * scale);
                item.Shape = new RectangleF(tmp1.X,
                    tmp1.Y, tmp2.X - tmp1.X, tmp2.Y - tmp1.Y);
                foreach (CadSingleBar bar in item.Bars)
                {
                    RectangleF pts = bar.Shape;
                    PointF s1 = pts.Location;
                    PointF e1 = new PointF(pts.Right, pts.Bottom);
                    PointF tmp11 = new PointF(s1.X * scale, s1.Y * scale);
                    PointF tmp22 = new PointF(e1.X * scale, e1.Y * scale);
                    bar.Shape = new RectangleF(tmp11.X, tmp11.Y,
                        tmp22.X - tmp11.X, tmp22.Y - tmp11.Y);
                }
            }
            foreach (CadRegularPolygon item in _CadRegularPolygonList)
            {
                RectangleF ptf = item.Shape;
                PointF s = ptf.Location;
                PointF e = new PointF(ptf.Right, ptf.Bottom);
                PointF tmp1 = new PointF(s.X * scale, s.Y * scale);
                PointF tmp2 = new PointF(e.X * scale, e.Y * scale);
                item.Shape = new RectangleF(tmp1.X,
                    tmp1.Y, tmp2.X - tmp1.X, tmp2.Y - tmp1.Y);
            }
            // Width / 2 uses integer division. Continuing the example, centre (60,40) times 5 is
            // (300,200) and half the control is (265,165), so the pan is (-35,-35).
            float deltaX = this.Width / 2 - extentCenter.X * scaleF;
            float deltaY = this.Height / 2 - extentCenter.Y * scaleF;
            Pan(deltaX, deltaY, false);
            this.Invalidate();
            // Listeners are told of the zoom only after the pan and the repaint request.
            if (ZoomScaleChanged != null)
                ZoomScaleChanged();
        }
    }
}
