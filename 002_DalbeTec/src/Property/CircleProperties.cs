/*
 * Exposes a CadCircle to a property grid. Load copies the shape's rounded diameter into Diameter.
 * Refresh writes an edited Diameter back to the shape, and OutputData adds it to the exported
 * fields. The overrides re-declare base properties so this class can set their accessors: Name and
 * Type get internal setters and Opacity only a getter. Grid edits therefore change only the
 * colour, material and centre fields.
 */
using System;
using System.Collections.Generic;
using DalbeTec.Shape;
using DalbeTec.UI;
using System.ComponentModel;
using System.Drawing;

namespace DalbeTec.Property
{
    public class CircleProperties : ShapeProperties
    {
        public CircleProperties(PropertyGridControl buddyFrm, CadCircle bindingShapeMe)
        {
            this.BuddyFrm = buddyFrm;
            this.BindingShapeMe = bindingShapeMe;
            // The shape is stored twice: as the base ShapeShape type for shared base logic and as
            // a CadCircle for the diameter accessors.
            this.BindingShape = this.BindingShapeMe;
        }

        /// <summary>
        /// Hidden from the grid so the bound shape object is not shown as an editable row.
        /// </summary>
        [Browsable(false)]
        public CadCircle BindingShapeMe { get; set; }

        public override string Name
        {
            get { return base.Name; }
            internal set { base.Name = value; }
        }
        public override string Type
        {
            get { return base.Type; }
            internal set { base.Type = value; }
        }
        public override string MaterialType
        {
            get { return base.MaterialType; }
            set { base.MaterialType = value; }
        }
        public override string MaterialName
        {
            get { return base.MaterialName; }
            set { base.MaterialName = value; }
        }
        public override double Center_X
        {
            get { return base.Center_X; }
            set { base.Center_X = value; }
        }
        public override double Center_Y
        {
            get { return base.Center_Y; }
            set { base.Center_Y = value; }
        }
        [Category("CircleProperties")]
        [Description("Diameter of circle")]
        public double Diameter { get; set; }

        public override int Opacity { get { return base.Opacity; } }

        public override Color Color { get { return base.Color; } set { base.Color = value; } }

        public override void Load()
        {
            base.Load();
            if (this.BindingShapeMe != null)
            {
                this.Diameter = RoundNumber(this.BindingShapeMe.GetDiameter());
            }
        }

        public override void Refresh()
        {
            base.Refresh();
            if (this.BindingShapeMe != null)
            {
                // Diameter is in the display units and the shape rectangle is in screen units, so
                // it is divided by the zoom scale. For example, 10 at zoom scale 0.5 gives 20.
                float diameter = Convert.ToSingle(this.Diameter / this.BuddyFrm.BuddyControl.ZoomScale);

                // The centre of the current bounds stays fixed while the circle is resized.
                PointF centerPoint = new PointF(this.BindingShapeMe.Shape.Left + this.BindingShapeMe.Shape.Width / 2, this.BindingShapeMe.Shape.Top + this.BindingShapeMe.Shape.Height / 2);
                // With centre (100,100) and a screen diameter of 20, this gives the square
                // (90,90,20,20).
                this.BindingShapeMe.Shape = new System.Drawing.RectangleF(centerPoint.X - diameter / 2, centerPoint.Y - diameter / 2, diameter, diameter);

                this.BindingShapeMe.SetDiameter(this.Diameter);
            }
        }
        public override Dictionary<string, string> OutputData()
        {
            Dictionary<string, string> dataContent = base.OutputData();
            // Dictionary.Add throws if the base output already holds a "Diameter" key.
            dataContent.Add("Diameter", this.Diameter.ToString());

            return dataContent;
        }
    }
}
