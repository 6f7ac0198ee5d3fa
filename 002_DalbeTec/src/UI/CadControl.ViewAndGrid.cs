/*
 * Keeps every shape of the CAD control in screen coordinates and changes the view by rewriting
 * those coordinates. ZoomByScale multiplies all stored points by a factor about screen (0,0), and
 * Pan adds an offset, so zooming about the cursor (Zoom) and centring (FullView, Go2FullView) are
 * each built from a scale followed by a pan. ZoomScaleOrigion times SumScalingFactor gives
 * ZoomScale, the map units per screen pixel. FromScreenPoint2MapPoint and FromMapPoint2ScreenPoint
 * use that value together with OriginPoint, the screen position of the map origin. InitGrid lays
 * gray grid points around OriginPoint from GridSettings, and FindSnapPoint searches those grid
 * points and the shape vertices for one near the cursor. The delegate fields w and z back the
 * ZoomSacleChanged and Snaped events, and u is invoked after the grid settings are replaced.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DalbeTec.Shape;
using DalbeTec.Shapes;

namespace DalbeTec.UI
{
    public partial class CadControl : UserControl
    {

        #region 平移

        /// <summary>
        /// Multiplies every stored screen coordinate by scale about screen (0,0). This covers the
        /// origin marker, the in-progress ShapeTmp points, every shape list, nested pattern bars,
        /// grid points and the two marker points. At the end it sets SumScalingFactor to 1, so a
        /// caller that wants to keep a running zoom must save the factor first and restore or
        /// adjust it afterwards, as Zoom and GoBackFromFullView do.
        /// </summary>
        private void ZoomByScale(float scale)
        {
            OriginPoint.Shape = new PointF(OriginPoint.Shape.X * scale, OriginPoint.Shape.Y * scale);
            if (ShapeTmp.Count > 0)
            {
                for (int i = 0; i < ShapeTmp.Count; i++)
                {
                    // ShapeTmp also holds screen points, so it is scaled with everything else to
                    // stay aligned with the shapes being drawn over.
                    ShapeTmp[i] = new PointF(ShapeTmp[i].X * scale, ShapeTmp[i].Y * scale);
                }
            }

            foreach (CadIrregularPolygon iPoly in _CadIrregularPolygonList)
            {
                for (int j = 0; j < iPoly.Shape.Count; j++)
                {
                    iPoly.Shape[j] = new PointF(iPoly.Shape[j].X * scale, iPoly.Shape[j].Y * scale);
                }

                // The arcs are derived from the vertices, so they must be rebuilt after the
                // vertices move.
                iPoly.RefreshArcs();
            }

            foreach (CadPoint point in _CadPointList)
            {
                point.Shape = new PointF(point.Shape.X * scale, point.Shape.Y * scale);
            }

            if (_LineY != null)
            {
                _LineY.Shape = new PointF(_LineY.Shape.X * scale, _LineY.Shape.Y * scale);
            }

            if (_OutputCenterPoint != null)
            {
                _OutputCenterPoint.Shape = new PointF(_OutputCenterPoint.Shape.X * scale, _OutputCenterPoint.Shape.Y
                    * scale);
            }

            foreach (CadPoint g in GridPoints)
            {
                g.Shape = new PointF(g.Shape.X * scale, g.Shape.Y * scale);
            }

            // Rectangle-based shapes are scaled by moving both corners. For example, (10,20,30,40)
            // with scale 2 gets corners (20,40) and (80,120), giving (20,40,60,80), so position
            // and size both scale.
            foreach (CadSingleBar b in _CadSingleBarList)
            {
                RectangleF rect = b.Shape;
                PointF pt1 = rect.Location;
                PointF pt2 = new PointF(rect.Right, rect.Bottom);
                PointF newpt1 = new PointF(pt1.X * scale, pt1.Y * scale);
                PointF newpt2 = new PointF(pt2.X * scale, pt2.Y * scale);
                b.Shape = new RectangleF(newpt1.X, newpt1.Y, newpt2.X - newpt1.X, newpt2.Y - newpt1.Y);
            }

            foreach (CadRectangularPatternBar b in _CadRectangularPatternBarList)
            {
                RectangleF rect = b.Shape;
                PointF pt1 = rect.Location;
                PointF pt2 = new PointF(rect.Right, rect.Bottom);
                PointF newpt1 = new PointF(pt1.X * scale, pt1.Y * scale);
                PointF newpt2 = new PointF(pt2.X * scale, pt2.Y * scale);
                b.Shape = new RectangleF(newpt1.X, newpt1.Y, newpt2.X - newpt1.X, newpt2.Y - newpt1.Y);
                // The child bars of a pattern carry their own rectangles, so they are scaled
                // separately to stay aligned with the scaled group rectangle.
                foreach (CadSingleBar barTmp in b.Bars)
                {
                    RectangleF rectTmp = barTmp.Shape;
                    PointF pt1Tmp = rectTmp.Location;
                    PointF pt2Tmp = new PointF(rectTmp.Right, rectTmp.Bottom);
                    PointF newpt1Tmp = new PointF(pt1Tmp.X * scale, pt1Tmp.Y * scale);
                    PointF newpt2Tmp = new PointF(pt2Tmp.X * scale, pt2Tmp.Y * scale);
                    barTmp.Shape = new RectangleF(newpt1Tmp.X, newpt1Tmp.Y, newpt2Tmp.X - newpt1Tmp.X, newpt2Tmp.Y - newpt1Tmp.Y);
                }
            }

            foreach (CadRectangle r in _CadRectangleList)
            {
                RectangleF rect = r.Shape;
                PointF pt1 = rect.Location;
                PointF pt2 = new PointF(rect.Right, rect.Bottom);
                PointF newpt1 = new PointF(pt1.X * scale, pt1.Y * scale);
                PointF newpt2 = new PointF(pt2.X * scale, pt2.Y * scale);
                r.Shape = new RectangleF(newpt1.X, newpt1.Y, newpt2.X - newpt1.X, newpt2.Y - newpt1.Y);
            }

            foreach (CadEllipse e in _CadEllipseList)
            {
                RectangleF rect = e.Shape;
                PointF pt1 = rect.Location;
                PointF pt2 = new PointF(rect.Right, rect.Bottom);
                PointF newpt1 = new PointF(pt1.X * scale, pt1.Y * scale);
                PointF newpt2 = new PointF(pt2.X * scale, pt2.Y * scale);
                e.Shape = new RectangleF(newpt1.X, newpt1.Y, newpt2.X - newpt1.X, newpt2.Y - newpt1.Y);
            }

            foreach (CadCircle c in _CadCircleList)
            {
                RectangleF rect = c.Shape;
                PointF pt1 = rect.Location;
                PointF pt2 = new PointF(rect.Right, rect.Bottom);
                PointF newpt1 = new PointF(pt1.X * scale, pt1.Y * scale);
                PointF newpt2 = new PointF(pt2.X * scale, pt2.Y * scale);
                c.Shape = new RectangleF(newpt1.X, newpt1.Y, newpt2.X - newpt1.X, newpt2.Y - newpt1.Y);
            }

            foreach (CadCircularPatternBar c in _CadCircularPatternBarList)
            {
                RectangleF rect = c.Shape;
                PointF pt1 = rect.Location;
                PointF pt2 = new PointF(rect.Right, rect.Bottom);
                PointF newpt1 = new PointF(pt1.X * scale, pt1.Y * scale);
                PointF newpt2 = new PointF(pt2.X * scale, pt2.Y * scale);
                c.Shape = new RectangleF(newpt1.X, newpt1.Y, newpt2.X - newpt1.X, newpt2.Y - newpt1.Y);
                foreach (CadSingleBar barTmp in c.Bars)
                {
                    RectangleF rectTmp = barTmp.Shape;
                    PointF pt1Tmp = rectTmp.Location;
                    PointF pt2Tmp = new PointF(rectTmp.Right, rectTmp.Bottom);
                    PointF newpt1Tmp = new PointF(pt1Tmp.X * scale, pt1Tmp.Y * scale);
                    PointF newpt2Tmp = new PointF(pt2Tmp.X * scale, pt2Tmp.Y * scale);
                    barTmp.Shape = new RectangleF(newpt1Tmp.X, newpt1Tmp.Y, newpt2Tmp.X - newpt1Tmp.X, newpt2Tmp.Y - newpt1Tmp.Y);
                }
            }

            foreach (CadRegularPolygon p in _CadRegularPolygonList)
            {
                RectangleF rect = p.Shape;
                PointF pt1 = rect.Location;
                PointF pt2 = new PointF(rect.Right, rect.Bottom);
                PointF newpt1 = new PointF(pt1.X * scale, pt1.Y * scale);
                PointF newpt2 = new PointF(pt2.X * scale, pt2.Y * scale);
                p.Shape = new RectangleF(newpt1.X, newpt1.Y, newpt2.X - newpt1.X, newpt2.Y - newpt1.Y);
            }

            SumScalingFactor = 1.0;
        }

        /// <summary>
        /// Returns to the base scale and centres the map origin in the control. Because ZoomScale
        /// is ZoomScaleOrigion × SumScalingFactor, the factor used here is just SumScalingFactor.
        /// At 2, every coordinate doubles and the factor resets to 1, so ZoomScale falls back to
        /// ZoomScaleOrigion.
        /// </summary>
        public void FullView()
        {
            float Zoomscales = Convert.ToSingle(this.ZoomScale / this.ZoomScaleOrigion);

            ZoomByScale(Zoomscales);

            // Width / 2 is integer division, so a width of 801 puts the origin at x 400.
            float delX = this.Width / 2 - OriginPoint.Shape.X;
            float delY = this.Height / 2 - OriginPoint.Shape.Y;
            Pan(delX, delY, false);
            this.Invalidate();

            // Handlers of ZoomSacleChanged are invoked after the repaint request because ZoomScale
            // has changed.
            if (this.w != null)
            {
                w();
            }
        }

        /// <summary>
        /// Does the same scaling and centring as FullView, but stores the previous factor, the
        /// scale used and the pan offsets in fields so that GoBackFromFullView can undo them. It
        /// raises no zoom event. Calling it twice before going back overwrites the saved values.
        /// </summary>
        public void Go2FullView()
        {
            oldScale = this.SumScalingFactor;
            scale = Convert.ToSingle(this.ZoomScale / this.ZoomScaleOrigion); ;
            ZoomByScale(scale);

            delX = this.Width / 2 - OriginPoint.Shape.X;
            delY = this.Height / 2 - OriginPoint.Shape.Y;
            Pan(delX, delY, false);
            this.Invalidate();
        }

        /// <summary>
        /// Undoes Go2FullView in reverse order: the pan comes first and the inverse scale second,
        /// because the pan offsets were measured after scaling. For example, scale 2 with offset
        /// (50,30) is undone by panning (-50,-30) and then multiplying by 0.5. Restoring oldScale
        /// replaces the 1 that ZoomByScale leaves behind.
        /// </summary>
        public void GoBackFromFullView()
        {
            Pan(-delX, -delY, false);
            ZoomByScale(1 / scale);
            this.SumScalingFactor = this.oldScale;
            this.Invalidate();
        }

        #endregion

        #region  设置缩放比例
       
        public delegate void ZoomSacleChange();
        /// <summary>
        /// Backed by the delegate field w, which FullView and Zoom invoke directly.
        /// </summary>
        public event ZoomSacleChange ZoomSacleChanged
        {
            add { w += value; }
            remove { w -= value; }
        }

        /// <summary>
        /// Gives the map units per screen pixel. The screen-to-map conversion multiplies pixel
        /// offsets by this value, so a larger SumScalingFactor shows more of the map in each pixel.
        /// </summary>
        public double ZoomScale
        {
            get { return this.ZoomScaleOrigion * this.SumScalingFactor; }
        }
        #endregion

        #region  screen-map转换

        /// <summary>
        /// Both public conversions read OriginPoint and the scale at call time, so a result taken
        /// before a pan or zoom no longer matches the screen afterwards.
        /// </summary>
        public MapPoint FromScreenPoint2MapPoint(PointF pt)
        {
            PointF center = this.OriginPoint.Shape;
            MapPoint mPt = FromScreenPoint2MapPoint(pt, center, this.ZoomScaleOrigion * this.SumScalingFactor);
            return mPt;
        }

        public PointF FromMapPoint2ScreenPoint(MapPoint pt)
        {
            PointF center = this.OriginPoint.Shape;
            return FromMapPoint2ScreenPoint(pt, center, this.ZoomScaleOrigion * this.SumScalingFactor);
        }


        /// <summary>
        /// Takes the screen point's offset from the origin's screen position and flips Y, because
        /// screen Y grows downward while map Y grows upward. It then multiplies by map units per
        /// pixel. With center (100,100), pt (110,80) and scale 0.5, the result is map (5,10).
        /// </summary>
        internal MapPoint FromScreenPoint2MapPoint(PointF pt, PointF center, double scale)
        {
            float x = pt.X - center.X;
            float y = pt.Y - center.Y;
            return new MapPoint(x * scale, (-y) * scale);
        }

        /// <summary>
        /// This is the inverse of the overload above. Map (5,10) with the same center and scale
        /// gives x 10 and y 20, so the result is screen (110,80).
        /// </summary>
        internal PointF FromMapPoint2ScreenPoint(MapPoint pt, PointF center, double scale)
        {
            float x = Convert.ToSingle(pt.X / scale);
            float y = Convert.ToSingle(pt.Y / scale);
            return new PointF(center.X + x, center.Y - y);
        }


        #endregion
        
        /// <summary>
        /// Recomputes the base scale ZoomScaleOrigion from the unit system as the value 40,
        /// converted from inches into that unit, divided by minLength. Inches use 40, millimetres
        /// 40 × 25.4, feet 40 / 12 and metres 40 × 25.4 / 1000. UnitSystem.None sets it to 1, and
        /// any other value leaves it unchanged.
        /// </summary>
        private void UnitChangedMethod()
        {
            LastScale = ZoomScaleOrigion;
            double dis = 40;
            if (_UnitSystem == UnitSystem.Inch)
            {
                ZoomScaleOrigion = (dis) / minLength;
            }
            else if (_UnitSystem == UnitSystem.Millimeter)
            {
                ZoomScaleOrigion = (dis * 25.4) / minLength;
            }
            else if (_UnitSystem == UnitSystem.Feet)
            {
                ZoomScaleOrigion = (dis / 12.0) / minLength;
            }
            else if (_UnitSystem == UnitSystem.Meters)
            {
                ZoomScaleOrigion = (dis * 25.4 / 1000.0) / minLength;
            }
            else if (_UnitSystem == UnitSystem.None)
            {
                ZoomScaleOrigion = 1;
            }

            // Grid spacing is stored in map units, and InitGrid divides it by ZoomScale, so
            // scaling the spacing by new/old keeps the on-screen step the same. For example, going
            // from inches to millimetres with the same minLength multiplies the base scale by
            // 25.4, and a spacing of 1 becomes 25.4.
            if (IsLoaded)
            {
                _GridSettings.SpacingX *= ZoomScaleOrigion / LastScale;
                _GridSettings.SpacingY *= ZoomScaleOrigion / LastScale;
                InitGrid();
            }
        }

        #region 形状

        /// <summary>
        /// These getters return the control's own list objects, so shapes added or removed through
        /// them are the ones that Pan, ZoomByScale and FindSnapPoint work on.
        /// </summary>
        public CadRectangularPatternBarList CadRectangularPatternBarList
        {
            get { return _CadRectangularPatternBarList; }
        }

        public CadRectangleList CadRectangleList
        {
            get { return _CadRectangleList; }
        }

        public CadIrregularPolygonList CadIrregularPolygonList
        {
            get { return _CadIrregularPolygonList; }
        }

        public CadRegularPolygonList CadRegularPolygonList
        {
            get { return _CadRegularPolygonList; }
        }

        public CadCircularPatternBarList CadCircularPatternBarList
        {
            get { return _CadCircularPatternBarList; }
        }

        public CadCircleList CadCircleList
        {
            get { return _CadCircleList; }
        }

        public CadPointList CadPointList
        {
            get { return _CadPointList; }
        }

        public CadSingleBarList CadSingleBarList
        {
            get { return _CadSingleBarList; }
        }

        public CadEllipseList CadEllipseList
        {
            get { return _CadEllipseList; }
        }

        #endregion
    
        #region 网格

        /// <summary>
        /// Assigning a whole object rebuilds the grid points, repaints and then invokes u when a
        /// handler is attached. Changing members of the returned object in place triggers none of
        /// this until InitGrid runs again.
        /// </summary>
        public GridSettings GridSettings
        {
            get { return _GridSettings; }
            set
            {
                this._GridSettings = value;
                InitGrid();
                this.Invalidate();
                if (u != null)
                {
                    u();
                }
            }
        }

        /// <summary>
        /// Rebuilds GridPoints as screen points around OriginPoint, converting the spacing from map
        /// units to pixels by dividing by ZoomScale. ZoomByScale and Pan move existing grid points
        /// themselves, while other changes of scale or spacing take effect only when this runs
        /// again.
        /// </summary>
        private void InitGrid()
        {
            GridPoints.Clear();
            float dX = Convert.ToSingle(_GridSettings.SpacingX / this.ZoomScale);
            float dY = Convert.ToSingle(_GridSettings.SpacingY / this.ZoomScale);
            int numX = _GridSettings.NumX;
            int numY = _GridSettings.NumY;
            // Odd counts are reduced by one so the grid is symmetric about the origin. NumX 5
            // becomes 4, giving 5 columns from origin − 2·dX to origin + 2·dX. An even NumX of 4
            // also gives 5 columns, since the loops include both ends.
            if (numX % 2 == 1)
            {
                numX--;
            }
            if (numY % 2 == 1)
            {
                numY--;
            }

            PointF startPoint = new PointF(OriginPoint.Shape.X - dX * numX / 2f, OriginPoint.Shape.Y - dY * numY / 2f);
            for (int m = 0; m <= numX; m++)
            {
                // Y varies fastest, so the list is filled column by column with NumY + 1 points
                // per column after the odd-count adjustment.
                for (int n = 0; n <= numY; n++)
                {
                    PointF pt = new PointF(startPoint.X + m * dX, startPoint.Y + n * dY);
                    CadPoint p = new CadPoint(pt);
                    p.FillColor = Color.Gray;
                    p.Radius = 1;
                    p.PointStyle = PointStyle.Circle;
                    this.GridPoints.Add(p);
                }
            }
        }

        /// <summary>
        /// Changing this only repaints. The grid points are kept and still moved by pan and zoom,
        /// and grid snapping in FindSnapPoint depends on the snap mode, not on this flag.
        /// </summary>
        public bool IsShowGrid
        {
            get { return _IsShowGrid; }
            set
            {
                _IsShowGrid = value;
                this.Invalidate();
            }
        }

        #endregion

        #region 光标捕捉

        public PointF SnapPoint
        {
            get { return _SnapPoint; }
            set { _SnapPoint = value; }
        }

        public delegate void SnapeOn(PointF location);
        /// <summary>
        /// Backed by the delegate field z.
        /// </summary>
        public event SnapeOn Snaped
        {
            add { z += value; }
            remove { z -= value; }
        }

        /// <summary>
        /// FindSnapPoint compares this with distances between screen coordinates, so the threshold
        /// is in pixels and does not change with zoom.
        /// </summary>
        public float SnapThreshold
        {
            get { return _SnapThreshold; }
            set
            {
                this._SnapThreshold = value;
            }
        }

        /// <summary>
        /// Returns the first candidate within SnapThreshold of location, not the nearest one. Grid
        /// points are tried before shape points, and PointF.Empty, which is (0,0), is returned when
        /// no candidate is close enough.
        /// </summary>
        private PointF FindSnapPoint(PointF location)
        {
            PointF pt = PointF.Empty;
            if ((_SnapObject == ESnapObject.Grid || _SnapObject == ESnapObject.ShapesAndGrid) && GridPoints.Count > 1)
            {
                // Reads GridPoints[0] and [1], so grid snapping runs only when the grid holds at
                // least two points. With NumY above zero those two points share a column and are
                // one Y step apart.
                double distTmp = GetPointsDist(GridPoints[0].Shape, GridPoints[1].Shape);

                // Grid snapping is skipped when the step is under twice the threshold, because
                // snap circles of radius SnapThreshold around neighbouring points would then
                // overlap. With a threshold of 5, a 9 pixel step disables grid snapping and a 10
                // pixel step keeps it.
                if (distTmp >= SnapThreshold * 2)
                {
                    foreach (CadPoint p in GridPoints)
                    {
                        double dist = GetPointsDist(location, p.Shape);

                        if (dist <= this._SnapThreshold)
                        {
                            pt = p.Shape;
                            break;
                        }
                    }
                }

            }

            // A grid match ends the search. Otherwise shape points are tried when the mode
            // includes shapes, and in Grid-only mode Empty is returned.
            if (pt != PointF.Empty)
            {
                return pt;
            }

            if (_SnapObject == ESnapObject.Shapes || _SnapObject == ESnapObject.ShapesAndGrid)
            {
                // Candidates are polygon vertices, single points, single-bar locations and the
                // ToPoints of rectangular patterns, rectangles, circular patterns and regular
                // polygons, searched in that order. Ellipses and circles contribute no candidates.
                List<PointF> pts = new List<PointF>();
                foreach (CadIrregularPolygon p in _CadIrregularPolygonList)
                {
                    pts.AddRange(p.Shape.ToArray());
                }
                foreach (CadPoint p in _CadPointList)
                {
                    pts.Add(p.Shape);
                }
                foreach (CadSingleBar b in _CadSingleBarList)
                {
                    pts.Add(b.Location);
                }
                foreach (CadRectangularPatternBar b in _CadRectangularPatternBarList)
                {
                    pts.AddRange(b.ToPoints().ToArray());
                }
                foreach (CadRectangle r in _CadRectangleList)
                {
                    pts.AddRange(r.ToPoints().ToArray());
                }
                foreach (CadCircularPatternBar c in _CadCircularPatternBarList)
                {
                    pts.AddRange(c.ToPoints().ToArray());
                }
                foreach (CadRegularPolygon p in _CadRegularPolygonList)
                {
                    pts.AddRange(p.ToPoints().ToArray());
                }

                foreach (PointF point in pts)
                {
                    double dist = GetPointsDist(location, point);

                    if (dist <= this._SnapThreshold)
                    {
                        pt = point;
                        break;
                    }
                }
            }
            return pt;
        }

        /// <summary>
        /// 计算两点之间的距离
        /// </summary>
        private double GetPointsDist(PointF pt1, PointF pt2)
        {
            // Math.Pow with exponent 2 squares each difference, so (0,0) to (3,4) gives 5.
            return Math.Sqrt(Math.Pow((pt1.X - pt2.X), 2) + Math.Pow((pt1.Y - pt2.Y), 2));
        }

        #endregion

        #region 平移

        /// <summary>
        /// Adds (deltaX, deltaY) to stored screen coordinates. The two marker points always move,
        /// while the origin and grid move only for a whole-view pan. When isMoveSelectedShapesOnly
        /// is true, only shapes whose IsSelected is set move.
        /// </summary>
        private void Pan(float deltaX, float deltaY, bool isMoveSelectedShapesOnly)
        {
            if (this._LineY != null)
            {
                this._LineY.Shape = new PointF(this._LineY.Shape.X + deltaX, this._LineY.Shape.Y + deltaY);
            }

            if (this._OutputCenterPoint != null)
            {
                this._OutputCenterPoint.Shape = new PointF(this._OutputCenterPoint.Shape.X + deltaX, this._OutputCenterPoint.Shape.Y + deltaY);
            }

            if (!isMoveSelectedShapesOnly)
            {
                OriginPoint.Shape = new PointF(OriginPoint.Shape.X + deltaX, OriginPoint.Shape.Y + deltaY);
                // Inside this branch the flag is false, so the per-point test always passes and
                // every grid point moves.
                foreach (CadPoint p in this.GridPoints)
                {
                    if ((isMoveSelectedShapesOnly && p.IsSelected) || !isMoveSelectedShapesOnly)
                        p.Shape = new PointF(p.Shape.X + deltaX, p.Shape.Y + deltaY);
                }
            }


            foreach (CadIrregularPolygon p in _CadIrregularPolygonList)
            {
                if ((isMoveSelectedShapesOnly && p.IsSelected) || !isMoveSelectedShapesOnly)
                {
                    for (int i = 0; i < p.Shape.Count; i++)
                    {
                        p.Shape[i] = new PointF(p.Shape[i].X + deltaX, p.Shape[i].Y + deltaY);
                    }

                    p.RefreshArcs();
                }
            }

            foreach (CadRectangularPatternBar p in _CadRectangularPatternBarList)
            {
                if ((isMoveSelectedShapesOnly && p.IsSelected) || !isMoveSelectedShapesOnly)
                {
                    // Pattern groups move their bounding rectangle and each child bar through
                    // Location, so the children keep their offsets within the group.
                    p.Shape = new RectangleF(p.Shape.Left + deltaX, p.Shape.Top + deltaY, p.Shape.Width, p.Shape.Height);
                    foreach (CadSingleBar b in p.Bars)
                    {
                        b.Location = new PointF(b.Location.X + deltaX, b.Location.Y + deltaY);
                    }
                }
            }

            foreach (CadRectangle r in _CadRectangleList)
            {
                if ((isMoveSelectedShapesOnly && r.IsSelected) || !isMoveSelectedShapesOnly)
                {
                    r.Shape = new RectangleF(r.Shape.Left + deltaX, r.Shape.Top + deltaY, r.Shape.Width, r.Shape.Height);
                }
            }

            foreach (CadEllipse e in _CadEllipseList)
            {
                if ((isMoveSelectedShapesOnly && e.IsSelected) || !isMoveSelectedShapesOnly)
                {
                    e.Shape = new RectangleF(e.Shape.Left + deltaX, e.Shape.Top + deltaY, e.Shape.Width, e.Shape.Height);
                }
            }

            foreach (CadCircle c in _CadCircleList)
            {
                if ((isMoveSelectedShapesOnly && c.IsSelected) || !isMoveSelectedShapesOnly)
                {
                    c.Shape = new RectangleF(c.Shape.Left + deltaX, c.Shape.Top + deltaY, c.Shape.Width, c.Shape.Height);
                }
            }

            foreach (CadPoint p in _CadPointList)
            {
                if ((isMoveSelectedShapesOnly && p.IsSelected) || !isMoveSelectedShapesOnly)
                {
                    p.Shape = new PointF(p.Shape.X + deltaX, p.Shape.Y + deltaY);
                }
            }

            foreach (CadSingleBar b in _CadSingleBarList)
            {
                if ((isMoveSelectedShapesOnly && b.IsSelected) || !isMoveSelectedShapesOnly)
                {
                    b.Location = new PointF(b.Location.X + deltaX, b.Location.Y + deltaY);
                }
            }

            foreach (CadCircularPatternBar c in _CadCircularPatternBarList)
            {
                if ((isMoveSelectedShapesOnly && c.IsSelected) || !isMoveSelectedShapesOnly)
                {
                    c.Shape = new RectangleF(c.Shape.Left + deltaX, c.Shape.Top + deltaY, c.Shape.Width, c.Shape.Height);
                    foreach (CadSingleBar b in c.Bars)
                    {
                        b.Location = new PointF(b.Location.X + deltaX, b.Location.Y + deltaY);
                    }
                }
            }

            foreach (CadRegularPolygon p in _CadRegularPolygonList)
            {
                if ((isMoveSelectedShapesOnly && p.IsSelected) || !isMoveSelectedShapesOnly)
                {
                    p.Shape = new RectangleF(p.Shape.Left + deltaX, p.Shape.Top + deltaY, p.Shape.Width, p.Shape.Height);
                }
            }
        }

        /// <summary>
        /// Moves one shape by the offset and, when add is true, appends it to the list that matches
        /// its Type. The cast is chosen by Type, so Type must match the shape's runtime class. A
        /// Type with no case here leaves the shape neither moved nor added.
        /// </summary>
        private void PanShape(CadShape shape, float deltaX, float deltaY, bool add)
        {
            switch (shape.Type)
            {
                case ShapeType.Bar:
                    CadSingleBar b = shape as CadSingleBar;
                    b.Location = new PointF(b.Location.X + deltaX, b.Location.Y + deltaY);
                    if (add)
                    {
                        _CadSingleBarList.Add(b);
                    }
                    break;
                case ShapeType.Circle:
                    CadCircle c = shape as CadCircle;
                    c.Shape = new RectangleF(c.Shape.Left + deltaX, c.Shape.Top + deltaY, c.Shape.Width, c.Shape.Height);
                    if (add)
                    {
                        _CadCircleList.Add(c);
                    }
                    break;
                case ShapeType.CircularPatternBarGroup:
                    CadCircularPatternBar d = shape as CadCircularPatternBar;
                    d.Shape = new RectangleF(d.Shape.Left + deltaX, d.Shape.Top + deltaY, d.Shape.Width, d.Shape.Height);
                    foreach (CadSingleBar b1 in d.Bars)
                    {
                        b1.Location = new PointF(b1.Location.X + deltaX, b1.Location.Y + deltaY);
                    }
                    if (add)
                    {
                        _CadCircularPatternBarList.Add(d);
                    }
                    break;
                case ShapeType.Ellipse:
                    CadEllipse e = shape as CadEllipse;
                    e.Shape = new RectangleF(e.Shape.Left + deltaX, e.Shape.Top + deltaY, e.Shape.Width, e.Shape.Height);
                    if (add)
                    {
                        _CadEllipseList.Add(e);
                    }
                    break;
                case ShapeType.IrregularPolygon:
                    CadIrregularPolygon p = shape as CadIrregularPolygon;
                    for (int i = 0; i < p.Shape.Count; i++)
                    {
                        p.Shape[i] = new PointF(p.Shape[i].X + deltaX, p.Shape[i].Y + deltaY);
                    }
                    p.RefreshArcs();
                    if (add)
                    {
                        _CadIrregularPolygonList.Add(p);
                    }
                    break;
                case ShapeType.Point:
                    CadPoint p1 = shape as CadPoint;
                    p1.Shape = new PointF(p1.Shape.X + deltaX, p1.Shape.Y + deltaY);
                    if (add)
                    {
                        _CadPointList.Add(p1);
                    }
                    break;
                case ShapeType.Rectangle:
                    CadRectangle r = shape as CadRectangle;
                    r.Shape = new RectangleF(r.Shape.Left + deltaX, r.Shape.Top + deltaY, r.Shape.Width, r.Shape.Height);
                    if (add)
                    {
                        _CadRectangleList.Add(r);
                    }
                    break;
                case ShapeType.RectangularPatternBarGroup:
                    CadRectangularPatternBar e1 = shape as CadRectangularPatternBar;
                    e1.Shape = new RectangleF(e1.Shape.Left + deltaX, e1.Shape.Top + deltaY, e1.Shape.Width, e1.Shape.Height);
                    foreach (CadSingleBar b1 in e1.Bars)
                    {
                        b1.Location = new PointF(b1.Location.X + deltaX, b1.Location.Y + deltaY);
                    }
                    if (add)
                    {
                        _CadRectangularPatternBarList.Add(e1);
                    }
                    break;
                case ShapeType.RegularPolygon:
                    CadRegularPolygon p2 = shape as CadRegularPolygon;
                    p2.Shape = new RectangleF(p2.Shape.Left + deltaX, p2.Shape.Top + deltaY, p2.Shape.Width, p2.Shape.Height);
                    if (add)
                    {
                        _CadRegularPolygonList.Add(p2);
                    }
                    break;
            }
        }

        /// <summary>
        /// Applies PanShape to each shape in list order, using the same offset and add flag for all
        /// of them.
        /// </summary>
        private void PanShapes(List<CadShape> shapes, float deltaX, float deltaY, bool add)
        {
            foreach (CadShape shape in shapes)
            {
                PanShape(shape, deltaX, deltaY, add);
            }
        }
        #endregion

        #region 缩放

        /// <summary>
        /// Zooms in about the given screen point; the mouse wheel calls this. With ScalingFactor
        /// -0.1 every screen point p moves to GetZoomPoint(p, ScalingFactor, center), that is
        /// center + (p - center) / 0.9; ZoomOut is the exact inverse, center + (p - center) × 0.9.
        /// </summary>
        public void ZoomIn(Point center)
        {
            Zoom(center, 1f / (1f + ScalingFactor));
        }

        /// <summary>
        /// Uses f = 1 + ScalingFactor, which is 0.9 for -0.1. Zoom then turns a SumScalingFactor of
        /// 1 into 1 / 0.9 ≈ 1.11, so more map units fit in each pixel. A following ZoomIn divides
        /// by 1 / 0.9 and restores 1.
        /// </summary>
        public void ZoomOut(Point center)
        {
            Zoom(center, 1f + ScalingFactor);
        }

        /// <summary>
        /// Scales by f about screen (0,0) and then pans by center × (1 - f), which leaves the point
        /// under the cursor where it was.
        /// </summary>
        private void Zoom(PointF center, float f)
        {
            // ZoomByScale resets SumScalingFactor, so the accumulated zoom is kept and divided by
            // the new factor, as in ZoomAll.
            double sum = SumScalingFactor;
            ZoomByScale(f);
            SumScalingFactor = sum / f;
            // For example, with cursor (200,100) and f 0.9, ZoomByScale moves that point to
            // (180,90), and the pan of (20,10) returns it to (200,100).
            float deltaX = center.X * (1f - f);
            float deltaY = center.Y * (1f - f);
            Pan(deltaX, deltaY, false);
            // Pan leaves the points of a shape being drawn where they are.
            for (int i = 0; i < ShapeTmp.Count; i++)
            {
                ShapeTmp[i] = new PointF(ShapeTmp[i].X + deltaX, ShapeTmp[i].Y + deltaY);
            }
            if (w != null)
            {
                w();
            }
            this.Invalidate();
        }

        /// <summary>
        /// Turns a scale step s into the interpolation weight t = s / (1 + s). With s = -0.1, t ≈
        /// -0.111, so the point moves away from oregionPoint by a factor of 1.111.
        /// </summary>
        private PointF GetZoomPoint(PointF oldPoint, float scaleFactor, PointF oregionPoint)
        {
            return GetZoomPoint(oldPoint, oregionPoint, scaleFactor / (1f + scaleFactor));
        }


        /// <summary>
        /// Interpolates linearly from PointA at scaleFactor 0 to PointB at scaleFactor 1. Weights
        /// outside 0..1 extrapolate along the same line.
        /// </summary>
        private PointF GetZoomPoint(PointF PointA, PointF PointB, float scaleFactor)
        {
            return new PointF(PointA.X * (1f - scaleFactor) + PointB.X * scaleFactor, PointA.Y * (1f - scaleFactor) + PointB.Y * scaleFactor);
        }
        #endregion
    }
}
