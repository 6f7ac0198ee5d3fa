/*
 * Models an editable polygon whose vertices sit in screen coordinates in Shape, and whose sides
 * can each be swapped for an arc keyed by the index of the side's first vertex in ArcIndexs. A
 * second copy of the vertices is cached in MapPointListInKipInch in Kip_Inch map units.
 * LoadMapPoints fills that cache, and the pan, vertex edit, mirror and rotate hooks update it.
 * Map-point getters and serialization convert it back into the control's PrestrainUnitSystem.
 * Rendering, point export and vertex lists all walk Shape in order, splicing each arc's points in
 * after its starting vertex.
 */
namespace DalbeTec.Shape
{
    using DalbeTec;
    using DalbeTec.Data;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    public class CadIrregularPolygon : CadShape
    {
        private Pen penRed = new Pen(Color.Red, 3f);
        private Pen penCyan = new Pen(Color.Yellow, 3f);
        /// <summary>
        /// Keyed by the index of the vertex where the arc's side starts, so the side from Shape[k]
        /// to Shape[k+1] (or to Shape[0] when k is the last index) is drawn as an arc; the
        /// SortedList keeps keys ascending, which the splicing loops rely on.
        /// </summary>
        private readonly SortedList<int, ArcWidth2Points> _ArcIndexs = new SortedList<int, ArcWidth2Points>();
        private readonly List<PointF> _Shape = new List<PointF>();
        /// <summary>
        /// Vertex cache in Kip_Inch units; it is filled only while empty and is cleared by
        /// InitMaps, so screen edits to Shape after loading do not reach it unless it is cleared
        /// and reloaded.
        /// </summary>
        private readonly List<MapPoint> MapPointListInKipInch = new List<MapPoint>();
        /// <summary>
        /// Helper instance used only for its GetRotatePoint method when rotating output points.
        /// </summary>
        private Arc Arc2Rotate = new Arc();

        /// <summary>
        /// The vertices are copied into the private list, so later changes to the caller's list do
        /// not affect this polygon.
        /// </summary>
        public CadIrregularPolygon(List<PointF> shape)
        {
            this._Shape.Clear();
            this._Shape.AddRange(shape.ToArray());
            this.Type = ShapeType.IrregularPolygon;
        }

        public CadIrregularPolygon()
        {
            this.Type = ShapeType.IrregularPolygon;
        }

        /// <summary>
        /// Copies vertices and arcs into new lists and new ArcWidth2Points objects, so editing the
        /// clone does not move this polygon's arcs; BuddyControl is shared by reference.
        /// </summary>
        public override CadShape Clone()
        {
            CadIrregularPolygon polygon = new CadIrregularPolygon();
            polygon.BorderColor = this.BorderColor;
            polygon.FillColor = this.FillColor;
            polygon.Index = this.Index;
            polygon.OutIndex = this.OutIndex;
            polygon.IsSelected = this.IsSelected;
            polygon.MaterialName = this.MaterialName;
            polygon.MaterialType = this.MaterialType;
            polygon.Name = this.Name;
            polygon.SelectedNodeRadius = this.SelectedNodeRadius;
            polygon.SelectedVetexIndex = this.SelectedVetexIndex;
            polygon.Shape.AddRange(this.Shape.ToArray());
            polygon.Type = this.Type;
            polygon.SelectedSideIndex = this.SelectedSideIndex;
            foreach (KeyValuePair<int, ArcWidth2Points> pair in this.ArcIndexs)
            {
                PointF tf = pair.Value.PtFrom;
                PointF location = new PointF(tf.X, pair.Value.PtFrom.Y);
                tf = pair.Value.PtTo;
                PointF ef3 = new PointF(tf.X, pair.Value.PtTo.Y);
                ArcWidth2Points points = new ArcWidth2Points(location, ef3) {
                    SweepAngle = pair.Value.SweepAngle,
                    SmallOrLargeArc = pair.Value.SmallOrLargeArc,
                    SweepDirection = pair.Value.SweepDirection
                };
                polygon.ArcIndexs.Add(pair.Key, points);
            }
            polygon.TotalRotateAngle = this.TotalRotateAngle;
            // The cache is copied point by point so mirror, rotate and pan on the clone leave this
            // polygon's map points alone.
            foreach (MapPoint point2 in this.MapPointListInKipInch)
            {
                polygon.MapPointListInKipInch.Add(new MapPoint(point2.X, point2.Y));
            }
            polygon.BuddyControl = this.BuddyControl;
            return polygon;
        }

        /// <summary>
        /// Signed shoelace area, positive or negative by vertex order; the last term closes the
        /// loop from the final vertex back to the first. For (0,0),(1,0),(1,1),(0,1) the cross
        /// terms are 0, 1, 1 and 0, giving 2 × 0.5 = 1. An empty list fails on poly[count].
        /// </summary>
        public static double CalculateArea(List<PointF> poly)
        {
            int count = poly.Count - 1;
            double num2 = 0.0;
            for (int i = 0; i < count; i++)
            {
                num2 += (poly[i].X * poly[i + 1].Y) - (poly[i + 1].X * poly[i].Y);
            }
            num2 += (poly[count].X * poly[0].Y) - (poly[0].X * poly[count].Y);
            return (num2 * 0.5);
        }

        /// <summary>
        /// X of the area centroid: each cross term is weighted by (x_i + x_{i+1}), summed, divided
        /// by 6 and by the signed area. For the unit square the weighted terms are 0, 2, 1 and 0,
        /// so 3 / 6 / 1 = 0.5. Because the area is signed, vertex order does not flip the result,
        /// but a zero-area polygon divides by zero.
        /// </summary>
        private double CalculateCgx(List<PointF> poly)
        {
            int count = poly.Count - 1;
            double num2 = 0.0;
            for (int i = 0; i < count; i++)
            {
                num2 += (poly[i].X + poly[i + 1].X) * ((poly[i].X * poly[i + 1].Y) - (poly[i + 1].X * poly[i].Y));
            }
            num2 += (poly[count].X + poly[0].X) * ((poly[count].X * poly[0].Y) - (poly[0].X * poly[count].Y));
            return ((num2 / 6.0) / CalculateArea(poly));
        }

        /// <summary>
        /// Y counterpart of CalculateCgx, weighting each cross term by (y_i + y_{i+1}).
        /// </summary>
        private double CalculateCgy(List<PointF> poly)
        {
            int count = poly.Count - 1;
            double num2 = 0.0;
            for (int i = 0; i < count; i++)
            {
                num2 += (poly[i].Y + poly[i + 1].Y) * ((poly[i].X * poly[i + 1].Y) - (poly[i + 1].X * poly[i].Y));
            }
            num2 += (poly[count].Y + poly[0].Y) * ((poly[count].X * poly[0].Y) - (poly[0].X * poly[count].Y));
            return ((num2 / 6.0) / CalculateArea(poly));
        }

        /// <summary>
        /// Unsigned area by the shoelace variant that sums y_i × (x_{i-1} − x_{i+1}) with indices
        /// wrapping around, accumulated in float. For the unit square only the vertices with y = 1
        /// contribute, 1 + 1, so the area is 2 / 2 = 1. Fewer than three points give 0.
        /// </summary>
        public static double area_of_polygon(List<PointF> APoints)
        {
            if (APoints.Count < 3)
            {
                return 0.0;
            }
            // The first term is taken outside the loop because its previous vertex wraps to the
            // last one.
            float num4 = APoints[0].Y * (APoints[APoints.Count - 1].X - APoints[1].X);
            for (int i = 1; i < APoints.Count; i++)
            {
                num4 += APoints[i].Y * (APoints[i - 1].X - APoints[(i + 1) % APoints.Count].X);
            }
            return (double) Math.Abs((float) (num4 / 2f));
        }

        /// <summary>
        /// Location holds "x,y," pairs from the cached map points, so it is empty if the cache was
        /// never loaded. OtherInfo holds one "(key,fromX,fromY,toX,toY,sweep,large,ccw)" group per
        /// arc. The arc end points are converted from screen to map coordinates, and the last two
        /// fields are 1 or 0 flags.
        /// </summary>
        public override ShapeSerialization Serialization()
        {
            ShapeSerialization serialization = base.Serialization();
            string location = "";
            List<MapPoint> mapPoints = this.GetMapPoint();
            foreach (MapPoint point in mapPoints)
            {
                // InvariantCulture keeps '.' as the decimal mark so the comma separators stay
                // unambiguous; Deserialization parses with the same culture.
                location += string.Format(CultureInfo.InvariantCulture, "{0},{1},", point.X, point.Y);
            }
            serialization.Location = location;
            string otherInfo = "";
            foreach (KeyValuePair<int, ArcWidth2Points> pair in this._ArcIndexs)
            {
                MapPoint from = base.BuddyControl.FromScreenPoint2MapPoint(pair.Value.PtFrom);
                MapPoint to = base.BuddyControl.FromScreenPoint2MapPoint(pair.Value.PtTo);
                double sweepAngle = pair.Value.SweepAngle;
                int large = 0;
                if (pair.Value.SmallOrLargeArc == SmallOrLargeArc.Large)
                {
                    large = 1;
                }
                int counterclockwise = 0;
                if (pair.Value.SweepDirection == SweepDirection.Counterclockwise)
                {
                    counterclockwise = 1;
                }
                otherInfo += string.Format(CultureInfo.InvariantCulture, "({0},{1},{2},{3},{4},{5},{6},{7})", pair.Key, from.X, from.Y, to.X, to.Y, sweepAngle, large, counterclockwise);
            }
            serialization.OtherInfo = otherInfo;
            return serialization;
        }

        /// <summary>
        /// Reverses Serialization: Location pairs are mapped back to screen vertices, and each
        /// parenthesised group becomes an arc keyed by its first field. Any flag value other than 1
        /// reads as Small or Clockwise. Any parse failure is swallowed, so whatever was assigned
        /// before it, such as a replaced Shape or a cleared arc list, stays as it is.
        /// </summary>
        public override void Deserialization(ShapeSerialization item)
        {
            base.Deserialization(item);
            try
            {
                char[] separator = new char[] { ',' };
                string[] strArray = item.Location.Trim().Split(separator, StringSplitOptions.RemoveEmptyEntries);
                List<PointF> collection = new List<PointF>();
                // Steps two fields at a time; an odd trailing field is ignored.
                for (int i = 0; i < (strArray.Length - 1); i += 2)
                {
                    collection.Add(base.BuddyControl.FromMapPoint2ScreenPoint(new MapPoint(Convert.ToDouble(strArray[i], CultureInfo.InvariantCulture), Convert.ToDouble(strArray[i + 1], CultureInfo.InvariantCulture))));
                }
                this.Shape.Clear();
                this.Shape.AddRange(collection.ToArray());
                char[] chArray2 = new char[] { '(', ')' };
                // Splitting on both parentheses turns "(a)(b)" into the inner texts "a" and "b".
                string[] strArray2 = item.OtherInfo.Trim().Split(chArray2, StringSplitOptions.RemoveEmptyEntries);
                this.ArcIndexs.Clear();
                foreach (string str in strArray2)
                {
                    char[] chArray3 = new char[] { ',' };
                    string[] strArray3 = str.Split(chArray3, StringSplitOptions.RemoveEmptyEntries);
                    ArcWidth2Points points = new ArcWidth2Points();
                    points.PtFrom = base.BuddyControl.FromMapPoint2ScreenPoint(new MapPoint(Convert.ToDouble(strArray3[1], CultureInfo.InvariantCulture), Convert.ToDouble(strArray3[2], CultureInfo.InvariantCulture)));
                    points.PtTo = base.BuddyControl.FromMapPoint2ScreenPoint(new MapPoint(Convert.ToDouble(strArray3[3], CultureInfo.InvariantCulture), Convert.ToDouble(strArray3[4], CultureInfo.InvariantCulture)));
                    points.SweepAngle = Convert.ToDouble(strArray3[5], CultureInfo.InvariantCulture);
                    int num2 = Convert.ToInt32(strArray3[6]);
                    int num3 = Convert.ToInt32(strArray3[7]);
                    if (num2 == 1)
                    {
                        points.SmallOrLargeArc = SmallOrLargeArc.Large;
                    }
                    else
                    {
                        points.SmallOrLargeArc = SmallOrLargeArc.Small;
                    }
                    if (num3 == 1)
                    {
                        points.SweepDirection = SweepDirection.Counterclockwise;
                    }
                    else
                    {
                        points.SweepDirection = SweepDirection.Clockwise;
                    }
                    int key = Convert.ToInt32(strArray3[0]);
                    this.ArcIndexs.Add(key, points);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Area centroid in screen coordinates, built from CalculateCgx and CalculateCgy.
        /// </summary>
        private PointF GetPolgonCenter(List<PointF> poly)
        {
            float x = Convert.ToSingle(this.CalculateCgx(poly));
            float y = Convert.ToSingle(this.CalculateCgy(poly));
            return new PointF(x, y);
        }

        /// <summary>
        /// Loads the cache on first use, then returns the vertex at SelectedVetexIndex in the
        /// control's unit system; the index must already be valid.
        /// </summary>
        public MapPoint GetCurrentVerticMap()
        {
            if (this.MapPointListInKipInch.Count < 1)
            {
                this.LoadMapPoints();
            }
            int selectedVetexIndex = base.SelectedVetexIndex;
            MapPoint point = this.MapPointListInKipInch[selectedVetexIndex];
            double x = UnitConvertLenght(UnitSystemWidthNexuiz.Kip_Inch, base.BuddyControl.PrestrainUnitSystem, point.X);
            double y = UnitConvertLenght(UnitSystemWidthNexuiz.Kip_Inch, base.BuddyControl.PrestrainUnitSystem, point.Y);
            return new MapPoint(x, y);
        }

        /// <summary>
        /// Centre of the axis-aligned bounding box, returning null for an empty list. For
        /// (0,0),(4,2),(1,6) x spans 0 to 4 and y spans 0 to 6, giving (2,3).
        /// </summary>
        public virtual MapPoint GetMapExtentCenter(List<MapPoint> mpts)
        {
            if (mpts.Count > 0)
            {
                double minX = double.MaxValue;
                double minY = double.MaxValue;
                double maxX = double.MinValue;
                double maxY = double.MinValue;
                foreach (MapPoint point in mpts)
                {
                    minX = Math.Min(minX, point.X);
                    minY = Math.Min(minY, point.Y);
                    maxX = Math.Max(maxX, point.X);
                    maxY = Math.Max(maxY, point.Y);
                }
                return new MapPoint((minX + maxX) / 2.0, (minY + maxY) / 2.0);
            }
            return null;
        }

        public SortedList<int, ArcWidth2Points> ArcIndexs
        {
            get
            {
                return this._ArcIndexs;
            }
        }

        public List<PointF> Shape
        {
            get
            {
                return this._Shape;
            }
        }

        /// <summary>
        /// Clearing the selection also resets SelectedSideIndex to −1, which turns off the side
        /// highlight that RenderShapeBorder draws only for indices of 0 or more.
        /// </summary>
        public override bool IsSelected
        {
            get
            {
                return base.IsSelected;
            }
            set
            {
                base.IsSelected = value;
                if (!value)
                {
                    base.SelectedSideIndex = -1;
                }
            }
        }

        public List<MapPoint> GetMapPointWidthArc()
        {
            return this.GetMapPointWithoutRotateIncludeArcs();
        }

        /// <summary>
        /// Splices arc interiors into the vertex list. With four vertices and an arc keyed at 1, it
        /// adds vertices 0–1, then the arc's points without their first and last, sets index to 2,
        /// and then adds vertices 2–3. An arc keyed at the last index leaves index past the end, so
        /// no tail is added. The arc points come from screen space and are converted to map units
        /// here.
        /// </summary>
        private List<MapPoint> GetMapPointWithoutRotateIncludeArcs()
        {
            List<MapPoint> collection = new List<MapPoint>();
            List<MapPoint> mapPointWithoutRotate = this.GetMapPointWithoutRotate();
            if (this._ArcIndexs.Count > 0)
            {
                int index = 0;
                foreach (KeyValuePair<int, ArcWidth2Points> pair in this._ArcIndexs)
                {
                    if (index <= pair.Key)
                    {
                        collection.AddRange(mapPointWithoutRotate.GetRange(index, (pair.Key - index) + 1).ToArray());
                    }
                    List<PointF> list2 = pair.Value.Arc.ToPoints();
                    List<MapPoint> list3 = new List<MapPoint>();
                    foreach (PointF tf in list2)
                    {
                        list3.Add(base.BuddyControl.FromScreenPoint2MapPoint(tf));
                    }
                    // The first and last arc points are dropped before the arc points are
                    // appended.
                    list3.RemoveAt(0);
                    list3.RemoveAt(list3.Count - 1);
                    collection.AddRange(list3);
                    index = pair.Key + 1;
                }
                if (index <= (this._Shape.Count - 1))
                {
                    collection.AddRange(mapPointWithoutRotate.GetRange(index, ((this._Shape.Count - 1) - index) + 1).ToArray());
                }
            }
            else
            {
                collection.AddRange(mapPointWithoutRotate.ToArray());
            }
            return collection;
        }

        public override List<MapPoint> GetMapPoint()
        {
            return this.GetMapPointWithoutRotate();
        }

        /// <summary>
        /// Converts each cached Kip_Inch point into the control's current unit system. Nothing is
        /// loaded here, so an unloaded cache gives an empty list.
        /// </summary>
        public override List<MapPoint> GetMapPointWithoutRotate()
        {
            List<MapPoint> list = new List<MapPoint>();
            foreach (MapPoint point in this.MapPointListInKipInch)
            {
                double x = UnitConvertLenght(UnitSystemWidthNexuiz.Kip_Inch, base.BuddyControl.PrestrainUnitSystem, point.X);
                double y = UnitConvertLenght(UnitSystemWidthNexuiz.Kip_Inch, base.BuddyControl.PrestrainUnitSystem, point.Y);
                list.Add(new MapPoint(x, y));
            }
            return list;
        }

        /// <summary>
        /// Clearing the cache makes the next LoadMapPoints rebuild it from the current screen
        /// vertices.
        /// </summary>
        public override void InitMaps()
        {
            base.InitMaps();
            this.MapPointListInKipInch.Clear();
        }

        /// <summary>
        /// Reports true if any two vertices are equal, or if LineSegmentsIntersects is true for any
        /// ordered pair of distinct edges. The edges include the closing edge from the last vertex
        /// to the first. Every pair is tested in both orders.
        /// </summary>
        public bool IsSelfIntersects()
        {
            int index = 0;
            while (index < (this.Shape.Count - 1))
            {
                int num2 = index + 1;
                while (num2 < this.Shape.Count)
                {
                    if (this.Shape[index] == this.Shape[num2])
                    {
                        return true;
                    }
                    num2++;
                }
                index++;
            }
            List<Segment> list = new List<Segment>();
            for (int i = 0; i < (this.Shape.Count - 1); i++)
            {
                list.Add(new Segment(this.Shape[i], this.Shape[i + 1]));
            }
            list.Add(new Segment(this.Shape[this.Shape.Count - 1], this.Shape[0]));
            foreach (Segment segment in list)
            {
                foreach (Segment segment2 in list)
                {
                    // != compares Segment references, so it skips only an edge tested against
                    // itself; neighbouring edges are still tested against each other.
                    if ((segment != segment2) && LineSegmentsIntersects(segment.StartPoint, segment.EndPoint, segment2.StartPoint, segment2.EndPoint))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Converts each screen vertex to a map point, then from PrestrainUnitSystem to Kip_Inch.
        /// It does nothing without a BuddyControl or when the cache already holds points.
        /// </summary>
        public override void LoadMapPoints()
        {
            base.LoadMapPoints();
            if (this.BuddyControl != null)
            {
                if (this.MapPointListInKipInch.Count <= 0)
                {
                    this.MapPointListInKipInch.Clear();
                    foreach (PointF tf in this.Shape)
                    {
                        MapPoint point = this.BuddyControl.FromScreenPoint2MapPoint(tf);
                        double x = UnitConvertLenght(this.BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, point.X);
                        double y = UnitConvertLenght(this.BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, point.Y);
                        this.MapPointListInKipInch.Add(new MapPoint(x, y));
                    }
                }
            }
        }

        /// <summary>
        /// Pan distances arrive in the control's units and are converted to Kip_Inch before being
        /// added to every cached point; Shape is not moved.
        /// </summary>
        public void MapPan(double dx, double dy)
        {
            double num = UnitConvertLenght(base.BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, dx);
            double num2 = UnitConvertLenght(base.BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, dy);
            for (int i = 0; i < this.MapPointListInKipInch.Count; i++)
            {
                this.MapPointListInKipInch[i] = new MapPoint(this.MapPointListInKipInch[i].X + num, this.MapPointListInKipInch[i].Y + num2);
            }
        }

        /// <summary>
        /// Reflecting vertices reverses the polygon's orientation, so every arc's sweep direction
        /// is flipped to keep arcs bulging the same way relative to their sides.
        /// </summary>
        public override void Mirror(PointF pt1, PointF pt2)
        {
            int count = this.Shape.Count;
            for (int i = 0; i < count; i++)
            {
                this.Shape[i] = base.GetMirrorPoint(this.Shape[i], pt1, pt2);
            }
            foreach (KeyValuePair<int, ArcWidth2Points> pair in this.ArcIndexs)
            {
                if (pair.Value.SweepDirection == SweepDirection.Clockwise)
                {
                    pair.Value.SweepDirection = SweepDirection.Counterclockwise;
                }
                else
                {
                    pair.Value.SweepDirection = SweepDirection.Clockwise;
                }
            }
        }

        /// <summary>
        /// Exported vertices are the map points with arc interiors spliced in, in the control's
        /// unit system.
        /// </summary>
        public override CadShapeInput OutputShapes()
        {
            CadShapeInput input = base.OutputShapes();
            input.vertices = this.GetMapPointWidthArc();
            return input;
        }

        /// <summary>
        /// Builds the outline as a GraphicsPath: straight runs between arcs, then each arc's
        /// rectangle and angles, then the closing figure. It then draws the highlighted side and
        /// its end points in green, and the selected vertex in red. The highlight uses penRed while
        /// the polygon is unselected and penCyan while it is selected.
        /// </summary>
        protected override void RenderShapeBorder(Graphics eg, RectangleF maxRect)
        {
            base.RenderShapeBorder(eg, maxRect);
            if (this.Shape.Count >= 1)
            {
                // Arc end points are re-read from Shape first, so arcs follow any vertices moved
                // since the last draw.
                this.RefreshArcs();
                GraphicsPath path = new GraphicsPath();
                if (this._ArcIndexs.Count > 0)
                {
                    int num = 0;
                    foreach (KeyValuePair<int, ArcWidth2Points> pair in this._ArcIndexs)
                    {
                        // With the strict < test, no straight run is added when the previous arc
                        // ended at this key, as with consecutive arcs.
                        if (num < pair.Key)
                        {
                            path.AddLines(this.Shape.GetRange(num, (pair.Key - num) + 1).ToArray());
                        }
                        path.AddArc(pair.Value.Arc.Rect, (float) pair.Value.Arc.FromAngle, (float) pair.Value.Arc.SweepAngle);
                        num = pair.Key + 1;
                    }
                    // The tail is added only when at least two vertices remain, since a run needs
                    // two points; CloseFigure supplies the edge back to the start.
                    if (num < (this._Shape.Count - 1))
                    {
                        path.AddLines(this.Shape.GetRange(num, ((this._Shape.Count - 1) - num) + 1).ToArray());
                    }
                }
                else
                {
                    path.AddPolygon(this.Shape.ToArray());
                }
                path.CloseFigure();
                if (base.IsSelected)
                {
                    eg.DrawPath(base.SelectedSidePen, path);
                }
                else
                {
                    eg.DrawPath(base.BorderPen, path);
                }
                // The branch for the last index draws the closing side to Shape[0]; other indices
                // draw to the next vertex.
                if (((base.SelectedSideIndex >= 0) && (base.SelectedSideIndex <= (this._Shape.Count - 1))) && (base.SelectedSideIndex == (this._Shape.Count - 1)))
                {
                    if (!base.IsSelected)
                    {
                        if (this._ArcIndexs.ContainsKey(base.SelectedSideIndex))
                        {
                            eg.DrawArc(this.penRed, this._ArcIndexs[base.SelectedSideIndex].Arc.Rect, (float) this._ArcIndexs[base.SelectedSideIndex].Arc.FromAngle, (float) this._ArcIndexs[base.SelectedSideIndex].Arc.SweepAngle);
                        }
                        else
                        {
                            eg.DrawLine(this.penRed, this.Shape[base.SelectedSideIndex], this.Shape[0]);
                        }
                    }
                    else if (this._ArcIndexs.ContainsKey(base.SelectedSideIndex))
                    {
                        eg.DrawArc(this.penCyan, this._ArcIndexs[base.SelectedSideIndex].Arc.Rect, (float) this._ArcIndexs[base.SelectedSideIndex].Arc.FromAngle, (float) this._ArcIndexs[base.SelectedSideIndex].Arc.SweepAngle);
                    }
                    else
                    {
                        eg.DrawLine(this.penCyan, this.Shape[base.SelectedSideIndex], this.Shape[0]);
                    }
                    this.RenderPoint(eg, this._Shape[base.SelectedSideIndex], DalbeTec.PointStyle.Rectangle, Color.Green, 3f);
                    this.RenderPoint(eg, this._Shape[0], DalbeTec.PointStyle.Rectangle, Color.Green, 3f);
                }
                else if ((base.SelectedSideIndex >= 0) && (base.SelectedSideIndex <= (this._Shape.Count - 1)))
                {
                    if (!base.IsSelected)
                    {
                        if (this._ArcIndexs.ContainsKey(base.SelectedSideIndex))
                        {
                            eg.DrawArc(this.penRed, this._ArcIndexs[base.SelectedSideIndex].Arc.Rect, (float) this._ArcIndexs[base.SelectedSideIndex].Arc.FromAngle, (float) this._ArcIndexs[base.SelectedSideIndex].Arc.SweepAngle);
                        }
                        else
                        {
                            eg.DrawLine(this.penRed, this.Shape[base.SelectedSideIndex], this.Shape[base.SelectedSideIndex + 1]);
                        }
                    }
                    else if (this._ArcIndexs.ContainsKey(base.SelectedSideIndex))
                    {
                        eg.DrawArc(this.penCyan, this._ArcIndexs[base.SelectedSideIndex].Arc.Rect, (float) this._ArcIndexs[base.SelectedSideIndex].Arc.FromAngle, (float) this._ArcIndexs[base.SelectedSideIndex].Arc.SweepAngle);
                    }
                    else
                    {
                        eg.DrawLine(this.penCyan, this.Shape[base.SelectedSideIndex], this.Shape[base.SelectedSideIndex + 1]);
                    }
                    this.RenderPoint(eg, this._Shape[base.SelectedSideIndex], DalbeTec.PointStyle.Rectangle, Color.Green, 3f);
                    this.RenderPoint(eg, this._Shape[base.SelectedSideIndex + 1], DalbeTec.PointStyle.Rectangle, Color.Green, 3f);
                }
                // The selected vertex is marked in red only when its index is in range.
                if ((base.SelectedVetexIndex >= 0) && (base.SelectedVetexIndex <= (this._Shape.Count - 1)))
                {
                    this.RenderPoint(eg, this._Shape[base.SelectedVetexIndex], DalbeTec.PointStyle.Rectangle, Color.Red);
                }
            }
        }

        /// <summary>
        /// Fills the same path that RenderShapeBorder builds, with FillBrush.
        /// </summary>
        protected override void RenderShapeFill(Graphics eg, RectangleF maxRect)
        {
            base.RenderShapeFill(eg, maxRect);
            if (this.Shape.Count >= 1)
            {
                this.RefreshArcs();
                GraphicsPath path = new GraphicsPath();
                if (this._ArcIndexs.Count > 0)
                {
                    int num = 0;
                    foreach (KeyValuePair<int, ArcWidth2Points> pair in this._ArcIndexs)
                    {
                        if (num < pair.Key)
                        {
                            path.AddLines(this.Shape.GetRange(num, (pair.Key - num) + 1).ToArray());
                        }
                        path.AddArc(pair.Value.Arc.Rect, (float) pair.Value.Arc.FromAngle, (float) pair.Value.Arc.SweepAngle);
                        num = pair.Key + 1;
                    }
                    if (num < (this._Shape.Count - 1))
                    {
                        path.AddLines(this.Shape.GetRange(num, ((this._Shape.Count - 1) - num) + 1).ToArray());
                    }
                }
                else
                {
                    path.AddPolygon(this.Shape.ToArray());
                }
                path.CloseFigure();
                eg.FillPath(base.FillBrush, path);
            }
        }

        /// <summary>
        /// Resets each arc's end points from the vertices at its key and the next one, wrapping to
        /// vertex 0 for the last key, then lets the arc recompute itself. A key beyond the vertex
        /// list fails on Shape[pair.Key].
        /// </summary>
        public void RefreshArcs()
        {
            foreach (KeyValuePair<int, ArcWidth2Points> pair in this._ArcIndexs)
            {
                if (pair.Key < (this._Shape.Count - 1))
                {
                    pair.Value.PtFrom = this.Shape[pair.Key];
                    pair.Value.PtTo = this.Shape[pair.Key + 1];
                }
                else
                {
                    pair.Value.PtFrom = this.Shape[pair.Key];
                    pair.Value.PtTo = this.Shape[0];
                }
                pair.Value.Refresh();
            }
        }

        /// <summary>
        /// Moves every vertex by the offset between the requested centre and GetCenterPoint. For a
        /// centre at (5,5) moved to (8,3) each vertex shifts by (3,−2). The cache is not touched.
        /// </summary>
        public override void SetCenterPoint(PointF newCenter)
        {
            base.SetCenterPoint(newCenter);
            if (this.Shape != null)
            {
                PointF centerPoint = this.GetCenterPoint();
                float num = newCenter.X - centerPoint.X;
                float num2 = newCenter.Y - centerPoint.Y;
                for (int i = 0; i < this.Shape.Count; i++)
                {
                    this.Shape[i] = new PointF(this.Shape[i].X + num, this.Shape[i].Y + num2);
                }
            }
        }

        /// <summary>
        /// The new coordinates come in the control's units and are stored in Kip_Inch at
        /// SelectedVetexIndex. CenterPointMap then becomes the bounding-box centre of the cache,
        /// still in Kip_Inch units.
        /// </summary>
        public void SetCurrentVerticMap(double x, double y)
        {
            double num = UnitConvertLenght(base.BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, x);
            double num2 = UnitConvertLenght(base.BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, y);
            int selectedVetexIndex = base.SelectedVetexIndex;
            this.MapPointListInKipInch[selectedVetexIndex] = new MapPoint(num, num2);
            MapPoint point = this.GetMapExtentCenter(this.MapPointListInKipInch);
            base.CenterPointMap = point;
        }

        public override List<PointF> ToPoints()
        {
            return this.ToPointsWithArcs();
        }

        /// <summary>
        /// Takes the unrotated points with arcs and rotates each one about GetCenterPoint by
        /// TotalRotateAngle.
        /// </summary>
        public List<PointF> ToPointsWithArcs()
        {
            List<PointF> list = new List<PointF>();
            List<PointF> list2 = this.ToPointsWidthNoRotateIncludeArcs();
            PointF centerPoint = this.GetCenterPoint();
            foreach (PointF tf2 in list2)
            {
                list.Add(this.Arc2Rotate.GetRotatePoint(centerPoint, tf2, base.TotalRotateAngle));
            }
            return list;
        }

        /// <summary>
        /// Returns the live Shape list itself, so callers that change it change the polygon.
        /// </summary>
        protected override List<PointF> ToPointsWidthNoRotate()
        {
            return this.Shape;
        }

        /// <summary>
        /// Same splicing as GetMapPointWithoutRotateIncludeArcs, but over screen vertices and with
        /// no unit conversion.
        /// </summary>
        private List<PointF> ToPointsWidthNoRotateIncludeArcs()
        {
            List<PointF> collection = new List<PointF>();
            if (this._ArcIndexs.Count > 0)
            {
                int index = 0;
                foreach (KeyValuePair<int, ArcWidth2Points> pair in this._ArcIndexs)
                {
                    if (index <= pair.Key)
                    {
                        collection.AddRange(this.Shape.GetRange(index, (pair.Key - index) + 1).ToArray());
                    }
                    List<PointF> list2 = pair.Value.Arc.ToPoints();
                    list2.RemoveAt(0);
                    list2.RemoveAt(list2.Count - 1);
                    collection.AddRange(list2);
                    index = pair.Key + 1;
                }
                if (index <= (this._Shape.Count - 1))
                {
                    collection.AddRange(this.Shape.GetRange(index, ((this._Shape.Count - 1) - index) + 1).ToArray());
                }
            }
            else
            {
                collection.AddRange(this.Shape.ToArray());
            }
            return collection;
        }

        /// <summary>
        /// The mirror line is converted to Kip_Inch so it matches the cached points; each point is
        /// reflected, and the cache is replaced with the results.
        /// </summary>
        protected override void AfterMirror(MapPoint mp1, MapPoint mp2, MapPoint offset)
        {
            base.AfterMirror(mp1, mp2, offset);
            double num = UnitConvertLenght(base.BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, mp1.X);
            double num2 = UnitConvertLenght(base.BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, mp1.Y);
            double num3 = UnitConvertLenght(base.BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, mp2.X);
            double num4 = UnitConvertLenght(base.BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, mp2.Y);
            List<MapPoint> list = new List<MapPoint>();
            for (int i = 0; i < this.MapPointListInKipInch.Count; i++)
            {
                list.Add(this.GetMirrorMapPoint(this.MapPointListInKipInch[i], new MapPoint(num, num2), new MapPoint(num3, num4)));
            }
            this.MapPointListInKipInch.Clear();
            if (list.Count > 0)
            {
                this.MapPointListInKipInch.AddRange(list);
            }
        }

        /// <summary>
        /// Rotates every cached point by the angle about the base point, after converting that
        /// point to Kip_Inch, then replaces the cache.
        /// </summary>
        protected override void AfterRotate(MapPoint basePoint, float angle, MapPoint moffset)
        {
            base.AfterRotate(basePoint, angle, moffset);
            double num = UnitConvertLenght(base.BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, basePoint.X);
            double num2 = UnitConvertLenght(base.BuddyControl.PrestrainUnitSystem, UnitSystemWidthNexuiz.Kip_Inch, basePoint.Y);
            List<MapPoint> list = new List<MapPoint>();
            for (int i = 0; i < this.MapPointListInKipInch.Count; i++)
            {
                list.Add(MArc.GetRotatePoint(new MapPoint(num, num2), this.MapPointListInKipInch[i], (double) angle));
            }
            this.MapPointListInKipInch.Clear();
            if (list.Count > 0)
            {
                this.MapPointListInKipInch.AddRange(list);
            }
        }
    }
}
