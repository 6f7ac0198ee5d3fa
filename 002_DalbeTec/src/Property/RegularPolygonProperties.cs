/*
 * Wraps a CadRegularPolygon for the property grid, with its center, radius, side count,
 * inscribed/circumscribed choice and one selected vertex. Load copies the radius, side count and
 * circle choice from the shape. Refresh writes them back by rebuilding a square bounding rectangle
 * around the current center, scaled by the zoom. Center, side count and circle-choice setters all
 * assign SelectedVertexIndex to itself. That reruns its setter, which clamps the index, reads the
 * chosen vertex's map coordinates into VertexX and VertexY, and redraws the grid. The vertex
 * number shown is one more than the shape's zero-based index, so 0 means no vertex.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DalbeTec.Shape;
using DalbeTec.UI;

namespace DalbeTec.Property
{
    public class RegularPolygonProperties : ShapeProperties
    {
        /// <summary>
        /// BindingShape points at the same polygon, so the base class's members act on it as well.
        /// </summary>
        public RegularPolygonProperties(PropertyGridControl buddyFrm, CadRegularPolygon bindingShapeMe)
        {
            this.BuddyFrm = buddyFrm;
            this.BindingShapeMe = bindingShapeMe;
            this.BindingShape = this.BindingShapeMe;
        }

        [Browsable(false)]
        public CadRegularPolygon BindingShapeMe { get; set; }

        [Category("ShapeProperties")]
        [DisplayName("Name")]
        [Description("Shape name")]
        [ReadOnly(true)]
        public override String Name
        {
            get { return base.Name; }
            // The internal setter keeps Name read-only in the grid while assembly code can still
            // assign it.
            internal set { base.Name = value; }
        }

        [Category("ShapeProperties")]
        [DisplayName("Type")]
        [Description("Shape type")]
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
        [TypeConverter(typeof(ShapeMaterialNameCombolBox))]
        public override string MaterialName
        {
            get { return base.MaterialName; }
            set
            {
                base.MaterialName = value;
            }
        }

        #region Shape Position Properties
        [Category("RegularPolygonProperties")]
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
                // Assigning the property to itself reruns its setter, so the vertex coordinates
                // shown are read again after the center moves.
                this.SelectedVertexIndex = this.SelectedVertexIndex;
            }
        }

        [Category("RegularPolygonProperties")]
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
                this.SelectedVertexIndex = this.SelectedVertexIndex;
            }
        }
        #endregion

        #region Shape Size Properties

        /// <summary>
        /// Half of the shape's diameter after rounding. Refresh turns it into the side of the
        /// square bounding rectangle.
        /// </summary>
        [Category("RegularPolygonProperties")]
        [Description("Inradius or circumradius of regular polygon")]
        public Double Radius { get; set; }

        /// <summary>
        /// Starts at 5 and is overwritten by Load from the shape's edge count. Refresh copies it
        /// into the shape's EdgeNumber.
        /// </summary>
        public int _Num_Of_Sides = 5;
        [Category("RegularPolygonProperties")]
        [DisplayName("Number of sides")]
        [Description("Number of sides of regular polygon")]
        public Int32 Num_Of_Sides
        {
            get { return _Num_Of_Sides; }
            set
            {
                // Values under 3 become 3. For example, entering 2 stores 3.
                if (value < 3) value = 3; // regular polygon must have three or more sides
                _Num_Of_Sides = value;
                // The reselection clamps against the shape's current EdgeNumber, which only takes
                // the new count on Refresh.
                this.SelectedVertexIndex = this.SelectedVertexIndex;
            }
        }
        [Category("RegularPolygonProperties")]
        [DisplayName("Inscribed or circumscribed")]
        [Description("Indicate radius above is for inscribed or circumscribed circle of regular polygon")]
        public InscribedOrCircumscribed InscribedOrCircumscribed
        {
            get
            {
                // Reads and writes go straight to the bound shape, so a null BindingShapeMe makes
                // this property throw.
                return this.BindingShapeMe.InscribedOrCircumscribed;
            }
            set
            {
                this.BindingShapeMe.InscribedOrCircumscribed = value;
                this.SelectedVertexIndex = this.SelectedVertexIndex;
            }
        }
        #endregion


        [DisplayName("Vertex")]
        [Category("RectangleProperties")]
        [Description("Current vertex number")]
        public Int32 SelectedVertexIndex
        {
            get
            {
                // Shown as one-based. A shape index of -1, meaning no vertex, displays as 0.
                return this.BindingShapeMe.SelectedVetexIndex + 1;
            }
            set
            {
                // Clamps to the range 0 to EdgeNumber, then subtracts one. For example, with 5
                // edges an entry of 7 becomes 5, the shape index becomes 4, and the fifth map
                // point is shown. An entry of 0 gives index -1.
                if (value < 0) value = 0;
                if (value > this.BindingShapeMe.EdgeNumber) value = this.BindingShapeMe.EdgeNumber;

                this.BindingShapeMe.SelectedVetexIndex = value - 1;

                if (this.BindingShapeMe.SelectedVetexIndex >= 0)
                {
                    // Takes the vertex from the shape's map-unit points, so VertexX and VertexY
                    // are in units, not screen pixels.
                    MapPoint mt = this.BindingShapeMe.GetMapPoint()[this.BindingShapeMe.SelectedVetexIndex];
                    this.VertexX = RoundNumber(mt.X);
                    this.VertexY = RoundNumber(mt.Y);
                }
                else
                {
                    // With no vertex selected, both coordinates read as zero.
                    this.VertexX = 0;
                    this.VertexY = 0;
                }
                // Redraws the grid so the vertex fields and the clamped number show at once.
                this.BuddyFrm.propertyGrid1.Refresh();
            }
        }

        /// <summary>
        /// Computed only by the SelectedVertexIndex setter. The internal setter keeps the value
        /// read-only in the grid.
        /// </summary>
        [DisplayName("Vertex X")]
        [Category("RectangleProperties")]
        [Description("X coordinate of current vertex")]
        public Double VertexX { get; internal set; }

        [DisplayName("Vertex Y")]
        [Category("RectangleProperties")]
        [Description("Y coordinate of current vertex")]
        public Double VertexY { get; internal set; }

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
        #region Methods
        /// <summary>
        /// Fills the editable values from the bound shape after the base class loads.
        /// </summary>
        public override void Load()
        {
            base.Load();
            if (this.BindingShapeMe != null)
            {
                this.Radius = RoundNumber(BindingShapeMe.GetDiameter() / 2);
                // Writes the field directly, which skips the setter's lower limit of 3 and its
                // vertex reselection.
                this._Num_Of_Sides = this.BindingShapeMe.EdgeNumber;
                // Assigning the shape's own value through the property runs its setter, which
                // reselects the vertex and refreshes the grid.
                this.InscribedOrCircumscribed = this.BindingShapeMe.InscribedOrCircumscribed;
            }
        }

        public override void Refresh()
        {
            base.Refresh();
            if (this.BindingShapeMe != null)
            {
                // The polygon fits in a square whose side is the diameter divided by ZoomScale.
                // For example, Radius 3 with ZoomScale 0.5 gives 6 / 0.5 = 12.
                Single newLength = Convert.ToSingle(this.Radius * 2 / this.BuddyFrm.BuddyControl.ZoomScale);
                // Takes the center from the old rectangle, so the resize keeps the polygon
                // centered there.
                PointF s = new PointF(this.BindingShapeMe.Shape.Left + this.BindingShapeMe.Shape.Width / 2, this.BindingShapeMe.Shape.Top + this.BindingShapeMe.Shape.Height / 2);
                this.BindingShapeMe.Shape = new RectangleF(
                    s.X - newLength / 2, s.Y - newLength / 2, newLength, newLength);
                // The edge count is pushed before the reselection below, so clamping uses the new
                // number of sides.
                this.BindingShapeMe.EdgeNumber = _Num_Of_Sides;
                
                this.BindingShapeMe.InscribedOrCircumscribed = this.InscribedOrCircumscribed;
                this.SelectedVertexIndex = this.SelectedVertexIndex;

                // Also stores the full diameter in units on the shape.
                this.BindingShapeMe.SetDiameter(this.Radius * 2);
            }
        }
        public override Dictionary<string, string> OutputData()
        {
            Dictionary<string, string> result = base.OutputData();

            // Dictionary.Add throws if the base result already uses any of these three keys.
            result.Add("Numer of sides", this._Num_Of_Sides.ToString());
            result.Add("Inscribed or circumscribed", this.InscribedOrCircumscribed.ToString());
            result.Add("Radius", this.Radius.ToString());
            return result;
        }
        #endregion
    }
}
