/*
 * Models a single bar as a circle found by its center Location and its Radius in screen units,
 * with a prestrain value carried along. For vertices and map points it counts as one center point.
 * Serialization writes the center in map units as "x,y", and writes "prestrain,radius" with the
 * radius in units. Deserialization reads both back, converting to screen space through
 * BuddyControl, so BuddyControl must be set first. OutputBars packs the bar's name, material and
 * prestrain into a CadBarInput, using area and coordinates the caller passes in.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using System.Xml.Serialization;
using System.Windows.Forms;
using DalbeTec.UI;
using DalbeTec.Material;
using DalbeTec.Property;
using DalbeTec.Properties;
using DalbeTec.Data;

namespace DalbeTec.Shape
{
    public class CadSingleBar : CadCircle
    {
        #region Properties
        /// <summary>
        /// Prestrain defaults to 0 until it is set or read back in Deserialization.
        /// </summary>
        private double _Prestrain = 0;
        /// <summary>
        /// Radius is set before Location. The Radius setter builds a 14 by 14 square around the
        /// current center, then the Location setter moves that square to the given point, keeping
        /// its size.
        /// </summary>
        public CadSingleBar(PointF location)
        {
            this.FillColor = Color.Black;
            this.Radius = 7;
            this.Location = location;
            this.Type = ShapeType.Bar;
        }

        public CadSingleBar()
            : this(PointF.Empty)
        { }

        #region Position
        public PointF Location
        {
            get
            {
                // The center is the middle of the bounding rectangle. For example, a rectangle at
                // (10,20) of size 14 gives (17,27).
                RectangleF mShapeRectF = this.Shape;
                return new PointF(mShapeRectF.Left + this.Shape.Width / 2, this.Shape.Top + this.Shape.Height / 2);
            }
            set
            {
                // Moves the rectangle without resizing it, so Radius must already be set.
                this.Shape = new RectangleF(
                    value.X - this.Radius, value.Y - this.Radius,
                    this.Radius * 2, this.Radius * 2);
            }
        }


        #endregion

        #region Size
        public double Prestrain
        {
            get
            {
                return this._Prestrain;

            }
            set
            {
                this._Prestrain = value;
            }
        }

        public Single Radius
        {
            get
            {
                // Reads half the rectangle's width. Width and height are kept equal by the setters
                // here.
                return this.Shape.Width / 2;
            }
            set
            {
                // Resizes around the current center. For example, center (17,27) and value 5 give
                // a 10 by 10 rectangle at (12,22).
                this.Shape = new RectangleF(
                    this.Location.X - value, this.Location.Y - value,
                    value * 2, value * 2);
            }
        }
        #endregion
        #endregion

        #region Methods
        public override void Mirror(PointF pt1, PointF pt2)
        {
            RectangleF rect = RectangleF.Empty;
            Single angle = 0.0F;
            // Only the angle from MirrorBounds is used. The circle keeps its radius and is moved
            // by reflecting its center across the line through pt1 and pt2.
            this.MirrorBounds(pt1, pt2, out rect, out angle);
            this.Location = this.GetMirrorPoint(this.Location, pt1, pt2);

            this.RotateAngle = angle;
        }

        public override CadShape Clone()
        {
            // Copies each listed member onto a new bar. Radius is assigned after Shape and
            // rebuilds the same rectangle around the copied center.
            CadSingleBar mNewShape = new CadSingleBar();
            mNewShape.BorderColor = this.BorderColor;
            mNewShape.FillColor = this.FillColor;
            mNewShape.Index = this.Index;
            mNewShape.OutIndex = this.OutIndex;
            mNewShape.IsSelected = this.IsSelected;
            mNewShape.MaterialName = this.MaterialName;
            mNewShape.MaterialType = this.MaterialType;
            mNewShape.Name = this.Name;
            mNewShape.SelectedNodeRadius = this.SelectedNodeRadius;
            mNewShape.SelectedVetexIndex = this.SelectedVetexIndex;
            mNewShape.Shape = this.Shape;
            mNewShape.Type = this.Type;
            mNewShape.Prestrain = this.Prestrain;
            mNewShape.Radius = this.Radius;
            mNewShape.TotalRotateAngle = this.TotalRotateAngle;
            mNewShape.DiameterInKipInch = this.DiameterInKipInch;
            // The map center is built anew from its X and Y.
            mNewShape.CenterPointMap = new MapPoint(this.CenterPointMap.X, this.CenterPointMap.Y);
            // The clone draws through the same BuddyControl as the original.
            mNewShape.BuddyControl = this.BuddyControl;

            return mNewShape;
        }
        /// <summary>
        /// Fill drawing is left empty. All drawing goes through the border pass below.
        /// </summary>
        protected override void RenderShapeFill(System.Drawing.Graphics eg, System.Drawing.RectangleF maxRect)
        {

        }

        protected override void RenderShapeBorder(System.Drawing.Graphics eg, System.Drawing.RectangleF maxRect)
        {
            this.Render(eg, maxRect);
        }

        public List<PointF> ToCirclePoints()
        {
            // Gives points on the circle outline from a CadCircle built on the same bounds. The
            // point methods below return only the center.
            CadCircle mCircle = new CadCircle(this.Shape);
            return mCircle.ToPoints();
        }

        protected override List<PointF> ToPointsWidthNoRotate()
        {
            // A single point, the center, stands for the bar in screen space.
            List<PointF> mList = new List<PointF>();
            mList.Add(this.Location);
            return mList;
        }

        public override List<MapPoint> GetMapPointWithoutRotate()
        {
            List<MapPoint> mList = new List<MapPoint>();
            // A single point, the center in map units, stands for the bar in map space.
            mList.Add(this.GetCenterPointUnit());
            return mList;
        }

        #region Overrides
        #region ICadData Members
        public override ShapeSerialization Serialization()
        {
            ShapeSerialization result = base.Serialization();
            MapPoint mCenterPoint = this.GetCenterPointUnit();
            // InvariantCulture keeps a dot as the decimal mark, so the comma can separate x from
            // y. For example, "1.5,2".
            result.Location = mCenterPoint.X.ToString(CultureInfo.InvariantCulture) + "," + mCenterPoint.Y.ToString(CultureInfo.InvariantCulture);

            Double mRadius = this.GetDiameter() / 2;
            // The radius saved here is half the diameter in units, not the screen Radius property.
            result.OtherInfo = (this.Prestrain).ToString(CultureInfo.InvariantCulture) + "," + mRadius.ToString(CultureInfo.InvariantCulture);
            return result;
        }

        public override void Deserialization(ShapeSerialization item)
        {
            base.Deserialization(item);
            try
            {
                #region Location
                // Empty entries are dropped, so "1.5,,2" still gives two values.
                String[] mLocationArray = item.Location.Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                // Converts the stored map center to screen coordinates through BuddyControl before
                // placing the bar.
                PointF mPointF = this.BuddyControl.FromMapPoint2ScreenPoint(new MapPoint(Convert.ToDouble(mLocationArray[0], CultureInfo.InvariantCulture), Convert.ToDouble(mLocationArray[1], CultureInfo.InvariantCulture)));
                this.Location = mPointF;
                #endregion

                #region Section
                String[] mSectionArray = item.OtherInfo.Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                this.Prestrain = Convert.ToDouble(mSectionArray[0], CultureInfo.InvariantCulture);
                // Turns the stored radius in units into screen size by dividing by ZoomScale. For
                // example, radius 2 with ZoomScale 0.5 gives a screen radius of 4.
                this.Radius = Convert.ToSingle((Convert.ToDouble(mSectionArray[1], CultureInfo.InvariantCulture)) / this.BuddyControl.ZoomScale);
                MapPoint mMapPoint = new MapPoint(Convert.ToDouble(mLocationArray[0], CultureInfo.InvariantCulture), Convert.ToDouble(mLocationArray[1], CultureInfo.InvariantCulture));
                this.SetCenterPointUnit(mMapPoint);
                // Stores the diameter in units, so a radius of 2 gives a diameter of 4.
                this.SetDiameter(Convert.ToDouble(mSectionArray[1], CultureInfo.InvariantCulture) * 2); 
                #endregion              
            }
            catch
            { }
        }
        /// <summary>
        /// Area and coordinates come from the arguments, not from the shape's own size or position.
        /// </summary>
        public CadBarInput OutputBars(double barArea, double x, double y)
        {
            CadBarInput mBar = new CadBarInput();
            mBar.barArea = barArea;
            mBar.barName = this.Name;
            mBar.materialName = this.MaterialName;
            mBar.materialType = this.MaterialType;
            mBar.prestrain = this.Prestrain;
            mBar.x = x;
            mBar.y = y;
            
            return mBar;
        }
        #endregion
        #endregion
        #endregion
    }
}
