/*
 * A single point shape whose position is held as a screen-space PointF in Shape and drawn as a
 * marker with a chosen style and radius. Moving and mirroring update Shape, and moving also
 * updates the base center point. Cloning copies Shape and the base center point separately.
 * Serialization converts Shape to map coordinates through BuddyControl and writes them as
 * invariant "x,y" text, and Deserialization converts them back. BuddyControl must therefore be set
 * before either call.
 */
using System;
using System.Drawing;
using System.Globalization;
using DalbeTec.Data;
using System.Collections.Generic;

namespace DalbeTec.Shape
{
    public class CadPoint : CadShape
    {

        /// <summary>
        /// New points fill black, are typed ShapeType.Point, and keep the PointStyle.Diamand style
        /// and radius 4 from the field initializers.
        /// </summary>
        public CadPoint(PointF shape) :
            base()
        {
            Shape = shape;
            //Draw
            FillColor = Color.Black;
            Type = ShapeType.Point;
        }

        /// <summary>
        /// Places the point at PointF.Empty, the origin (0,0); Clone starts from this and then
        /// overwrites the values it copies.
        /// </summary>
        public CadPoint()
            : this(PointF.Empty)
        { }

        public PointF Shape { get; set; }

        private PointStyle _PointStyle = PointStyle.Diamand;
        /// <summary>
        /// 点样式
        /// </summary>
        public PointStyle PointStyle
        {
            get { return _PointStyle; }
            set { 
                _PointStyle = value; 
            }
        }

        /// <summary>
        /// Marker radius for drawing. PointProperties shows it multiplied by the control's
        /// ZoomScale and divides edits back by it.
        /// </summary>
        private float _Radius = 4;
        /// <summary>
        /// 半径
        /// </summary>
        public float Radius
        {
            get { return _Radius; }
            set { 
                _Radius = value;
            }
        }

        /// <summary>
        /// A point yields exactly one map point: its center in map units.
        /// </summary>
        public override List<MapPoint> GetMapPointWithoutRotate()
        {
            List<MapPoint> mapPtList = new List<MapPoint>();
            mapPtList.Add(GetCenterPointUnit());
            return mapPtList;
        }

        /// <summary>
        /// Only the new angle from MirrorBounds is used. The point itself is reflected across the
        /// line through pt1 and pt2.
        /// </summary>
        public override void Mirror(PointF pt1, PointF pt2)
        {
            RectangleF bounds; float newAngle;
            MirrorBounds(pt1, pt2, out bounds, out newAngle);
            Shape = GetMirrorPoint(Shape, pt1, pt2);
            RotateAngle = newAngle;
        }

        public override CadShape Clone()
        {
            // Built from the default constructor, so anything not copied below keeps the new-point
            // defaults. BuddyControl is shared, while Shape and CenterPointMap get new point
            // objects.
            CadPoint shape = new CadPoint();
            shape.BorderColor = this.BorderColor;
            shape.FillColor = this.FillColor;
            shape.Index = this.Index;
            shape.OutIndex = this.OutIndex;
            shape.IsSelected = this.IsSelected;
            shape.MaterialName = this.MaterialName;
            shape.MaterialType = this.MaterialType;
            shape.Name = this.Name;
            shape.SelectedNodeRadius = this.SelectedNodeRadius;
            shape.SelectedVetexIndex = this.SelectedVetexIndex;
            shape.Shape = new PointF(this.Shape.X, this.Shape.Y);
            shape.Type = this.Type;
            shape.PointStyle = this.PointStyle;
            shape.Radius = this.Radius;
            shape.TotalRotateAngle = this.TotalRotateAngle;
            shape.CenterPointMap = new MapPoint(this.CenterPointMap.X, this.CenterPointMap.Y);
            shape.BuddyControl = this.BuddyControl;
            return shape;
        }

        /// <summary>
        /// Runs the base update first, then sets Shape to the same point so the drawn marker
        /// follows the new center.
        /// </summary>
        public override void SetCenterPoint(PointF newCenter)
        {
            base.SetCenterPoint(newCenter);
            this.Shape = newCenter;
        }

        /// <summary>
        /// Draws the marker at Shape with the current style and radius through RenderPoint.
        /// </summary>
        protected void  Render(Graphics gs, RectangleF maxRect)
        {
            RenderPoint(gs, Shape, _PointStyle, _Radius);
        }

        protected override void RenderShapeFill(Graphics gs, RectangleF maxRect)
        {
            base.RenderShapeFill(gs, maxRect);
        }

        protected override void RenderShapeBorder(Graphics gs, RectangleF maxRect)
        {
            // The marker is drawn after the base border, so it appears on top of it.
            base.RenderShapeBorder(gs, maxRect);
            Render(gs, maxRect);
        }

        protected override List<PointF> ToPointsWidthNoRotate()
        {
            List<PointF> ptList = new List<PointF>();
            ptList.Add(Shape);
            return ptList;
        }

        /// <summary>
        /// The extent is a fixed 2-by-2 square around the point, independent of Radius: a point at
        /// (10,20) gives x 9, y 19, width 2, height 2.
        /// </summary>
        public override RectangleF GetExtent()
        {
            PointF pt = Shape;
            return new RectangleF(pt.X - 1, Shape.Y - 1, 2, 2);
        }

        public override ShapeSerialization Serialization()
        {
            ShapeSerialization serialization = base.Serialization();

            var mapPoint = BuddyControl.FromScreenPoint2MapPoint(Shape);
            // InvariantCulture keeps the dot as the decimal separator, so a map point (1.5, 2) is
            // written "1.5,2" and the comma only ever separates x from y.
            serialization.Location = string.Format(CultureInfo.InvariantCulture, "{0},{1}", mapPoint.X, mapPoint.Y);//所有图层都有自己的位置
            serialization.OtherInfo = "";

            return serialization;
        }

        public override void Deserialization(ShapeSerialization item)
        {
            // Base fields are restored before parsing, so they stay applied even if the location
            // text fails below.
            base.Deserialization(item);
            try
            {
                string[] pstrs = { };
                // Splits on commas and drops empty parts, so "1.5,2" gives "1.5" and "2". Fewer
                // than two parts, or bad number text, throws into the empty catch and leaves Shape
                // unchanged.
                pstrs = item.Location.Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                var pt = BuddyControl.FromMapPoint2ScreenPoint(new MapPoint(Convert.ToDouble(pstrs[0], CultureInfo.InvariantCulture), Convert.ToDouble(pstrs[1], CultureInfo.InvariantCulture)));
                Shape = pt;
                // Shape receives the converted screen position, while the center is set from the
                // same parsed values in map units.
                this.SetCenterPointUnit(new MapPoint(Convert.ToDouble(pstrs[0], CultureInfo.InvariantCulture), Convert.ToDouble(pstrs[1], CultureInfo.InvariantCulture)));
            }
            catch
            { }
        }
    }
}
