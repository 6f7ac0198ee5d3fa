/*
 * Wraps a CadEllipse for the property grid and shows its center, half-width, half-height, material
 * and color as editable properties. Load reads the shape's stored width and height, halves them
 * and rounds them into Major_Axis and Minor_Axis. After the user edits these, Refresh writes them
 * back: it rebuilds the screen rectangle around the current center using the zoom scale, then
 * stores the full width and height on the shape. Refresh reads the axis properties, so Load must
 * run first or the shape is resized from zero axes. OutputData adds both axes to the base class's
 * key/value list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DalbeTec.Shape;
using DalbeTec.UI;

namespace DalbeTec.Property
{
    public class EllipseProperties : ShapeProperties
    {
        #region Constructors
        /// <summary>
        /// BindingShape is set to the same ellipse, so the base class's Load, Refresh and
        /// OutputData act on this shape too.
        /// </summary>
        public EllipseProperties(PropertyGridControl buddyFrm, CadEllipse bindingShapeMe)
        {
            this.BuddyFrm = buddyFrm;
            this.BindingShapeMe = bindingShapeMe;
            this.BindingShape = this.BindingShapeMe;
        }
        [Browsable(false)]
        public CadEllipse BindingShapeMe { get; set; }
        #endregion

        #region ColumnShape Property
        #region Shape Material and Class Properties
        #region Name
        [Category("ShapeProperties")]
        [DisplayName("Name")]
        [Description("Shape name")]
        [ReadOnly(true)]
        public override String Name
        {
            get { return base.Name; }
            // The setter is internal, so the grid treats Name as read-only while code in this
            // assembly can still set it.
            internal set { base.Name = value; }
        }
        [Category("ShapeProperties")]
        [DisplayName("Type")]
        [Description("Column type")]
        [ReadOnly(true)]
        public override String Type
        {
            get { return base.Type; }
            internal set { base.Type = value; }
        }
        [DisplayName("Material type")]
        [Category("ShapeProperties")]
        [Description("Material type")]
        public override string MaterialType
        {
            get
            {
                return base.MaterialType;
            }
            set
            {
                base.MaterialType = value;
            }
        }

        [DisplayName("Material name")]
        [Category("ShapeProperties")]
        [Description("Material name")]
        public override string MaterialName
        {
            get { return base.MaterialName; }
            set
            {
                base.MaterialName = value;
            }
        }
        #endregion
        #endregion

        #region Shape Position Properties
        [Category("EllipseProperties")]
        [DisplayName("X of center point")]
        [Description("X coordinate of center point")]
        public override double Center_X
        {
            get
            {
                return base.Center_X;
            }
            set
            {
                base.Center_X = value;
            }
        }

        [Category("EllipseProperties")]
        [DisplayName("Y of center point")]
        [Description("Y coordinate of center point")]
        public override double Center_Y
        {
            get
            {
                return base.Center_Y;
            }
            set
            {
                base.Center_Y = value;
            }
        }
        #endregion

        #region Shape Size Properties
        /// <summary>
        /// Holds half of the shape's stored width. Load fills it and Refresh writes twice its value
        /// back, so an edit only reaches the shape on Refresh.
        /// </summary>
        [Category("EllipseProperties")]
        [DisplayName("Semimajor axis")]
        [Description("Semimajor axis of ellipse")]
        public Double Major_Axis { get; set; }

        /// <summary>
        /// Backing value for Minor_Axis, which holds half of the shape's stored height.
        /// </summary>
        private double _Minor_Axis;
        [Category("EllipseProperties")]
        [DisplayName("Semiminor axis")]
        [Description("Semiminor axis of ellipse")]
        public Double Minor_Axis
        {
            get
            {
                return _Minor_Axis;
            }
            set
            {
                _Minor_Axis = value;
            }
        }
        #endregion

        #region Appearance Properties
        /// <summary>
        /// Opacity of ShapeMe.
        /// </summary>
        [Browsable(false)]
        [Description("Opacity of shape to be draw with")]
        public override Int32 Opacity { get { return base.Opacity; } }

        /// <summary>
        /// Color of ShapeMe.
        /// </summary>
        [Category("Appearance")]
        [DisplayName("Color")]
        [Description("Border color of shape")]
        public override Color Color
        {
            get { return base.Color; }
            set
            {
                base.Color = value;
            }
        }
        #endregion
        #endregion

        #region Methods
        /// <summary>
        /// The base class loads first, then the axes are filled. With no bound ellipse the axes
        /// keep their previous values.
        /// </summary>
        public override void Load()
        {
            base.Load();
            if (this.BindingShapeMe != null)
            {
                // Halves the full width. For example, a stored width of 10 gives Major_Axis 5,
                // after RoundNumber.
                this.Major_Axis = RoundNumber(this.BindingShapeMe.GetWidth() / 2);
                this.Minor_Axis = RoundNumber(this.BindingShapeMe.GetHeight() / 2);
            }
        }

        /// <summary>
        /// Rebuilds the ellipse from the edited axes and keeps its current center fixed.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            if (this.BindingShapeMe != null)
            {
                // The center is taken from the old rectangle before it is replaced, so the resize
                // happens around that point.
                PointF p = GetRectCenter(this.BindingShapeMe.Shape);
                // Turns the full axis length into screen size by dividing by ZoomScale. For
                // example, Major_Axis 5 with ZoomScale 0.5 gives a width of 10 / 0.5 = 20.
                Single width = Convert.ToSingle(this.Major_Axis * 2 / this.BuddyFrm.BuddyControl.ZoomScale);
                Single height = Convert.ToSingle(this.Minor_Axis * 2 / this.BuddyFrm.BuddyControl.ZoomScale);
                // The new rectangle is offset by half its size from the saved center, so its
                // middle stays at p.
                this.BindingShapeMe.Shape = new System.Drawing.RectangleF(
                    p.X - width / 2, p.Y - height / 2, width, height);

                // Stores the unscaled full lengths as well, so the shape keeps both its screen
                // rectangle and its width and height in units.
                this.BindingShapeMe.SetWidth(this.Major_Axis * 2);
                this.BindingShapeMe.SetHeight(this.Minor_Axis * 2);
            }
        }
        /// <summary>
        /// Dictionary.Add throws if the base result already holds the key "Major axis" or "Minor
        /// axis".
        /// </summary>
        public override Dictionary<string, string> OutputData()
        {
            Dictionary<string, string> result = base.OutputData();

            result.Add("Major axis", this.Major_Axis.ToString());
            result.Add("Minor axis", this.Minor_Axis.ToString());
            return result;
        }
        #endregion
    }
}
