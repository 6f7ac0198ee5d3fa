/*
 * Presents a CadCircularPatternBar in a property grid and carries edits between the grid and the
 * shape. Load copies the shape's bar count, bar area, circle diameter and prestrain into the grid
 * properties, rounded; Refresh writes the grid values back, rescales lengths by the control's
 * ZoomScale and resizes the shape around its current center. The bar area travels as text so it
 * can be either a NumAndAreaList key or a typed number. OutputData adds the circular-pattern
 * values to the base export.
 */
using System;
using System.Collections.Generic;
using DalbeTec.Shape;
using DalbeTec.UI;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DalbeTec.Property
{
    public class CircularPatternBarProperties : ShapeProperties
    {
        /// <summary>
        /// BindingShapeMe and the base BindingShape refer to the same shape, so base members and
        /// the typed members below edit one object.
        /// </summary>
        public CircularPatternBarProperties(PropertyGridControl buddyFrm, CadCircularPatternBar bindingShapeMe)
        {
            BuddyFrm = buddyFrm;
            BindingShapeMe = bindingShapeMe;
            this.BindingShape = this.BindingShapeMe;
        }
        /// <summary>
        /// Hidden from the grid; it only gives typed access to the bound shape.
        /// </summary>
        [Browsable(false)]
        public DalbeTec.Shape.CadCircularPatternBar BindingShapeMe { get; set; }
        public override string Name
        {
            get
            {
                return base.Name;
            }
            internal set
            {
                base.Name = value;
            }
        }
        public override string Type
        {
            get
            {
                return base.Type;
            }
            internal set
            {
                base.Type = value;
            }
        }
        [TypeConverter(typeof(BarMaterialTypeCombolBox))]
        public override string MaterialType
        {
            get{return base.MaterialType;}set{base.MaterialType = value;}
        }
        [Description("Material name of current object")]
        [Category("ShapeProperties")]
        [TypeConverter(typeof(BarMaterialNameCombolBox))]
        public override string MaterialName
        {
            get{return base.MaterialName;}
            set
            {
                // The new name is also written straight to the bound shape here.
                base.MaterialName = value;
                BindingShape.MaterialName = value;
            }
        }
        [DisplayName("Circle centroid  X")]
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
        [DisplayName("Circle centroid  Y")]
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
        [Category("CircularPatternBarProperties")]
        [DisplayName("Circle diameter")]
        [Description("Diameter of bar group circular layout")]
        public double CircleDiameter { get; set; }
        [DisplayName("Numer of bars")]
        [Description("Number of bars in the group")]
        [Category("CircularPatternBarProperties")]
        public int NumberOfBars { get; set; }
        /// <summary>
        /// Text rather than a number so it can hold either a NumAndAreaList key or a numeric area;
        /// Refresh resolves it.
        /// </summary>
        [DisplayName("Bar area")]
        [Category("CircularPatternBarProperties")]
        [Description("Area of a single bar")]
        public string BarArea { get; set; }
        [Category("CircularPatternBarProperties")]
        [Description("Prestrain of bar")]
        public double Prestrain { get; set; }

        public override int Opacity
        {
            get { return base.Opacity; }
        }
        public override System.Drawing.Color Color
        {
            get { return base.Color; }set { base.Color = value; }
        }
        public override void Load()
        {
            base.Load();
            if (BindingShapeMe != null)
            {
                NumberOfBars = BindingShapeMe.EdgeNumber;
                // The area is derived from the shape's radius as πr²; a radius of 10 gives about
                // 314.16 before RoundNumberStr formats it.
                BarArea = RoundNumberStr(Math.Pow(BindingShapeMe.GetBarRadius(), 2) * Math.PI);
                CircleDiameter = RoundNumber(BindingShapeMe.GetDiameter());
                Prestrain = RoundNumber(BindingShapeMe.Prestrain);
            }
        }

        public override void Refresh()
        {
            base.Refresh();
            if (BindingShapeMe != null)
            {
                // The bar count is written first, so it takes effect even when the area text fails
                // to parse and Refresh returns early.
                BindingShapeMe.EdgeNumber = NumberOfBars;
                double barArea = 0;
                // A known key is looked up and, in the Millimeter unit system, multiplied by
                // 645.16; a listed area of 0.2 becomes 129.032.
                if (NumAndAreaList.ContainsKey(BarArea))
                {
                    barArea = NumAndAreaList[BarArea];
                    if (this.BuddyFrm.BuddyControl.UnitSystem == UnitSystem.Millimeter)
                    {
                        barArea = barArea * 645.16;
                    }
                }
                else
                {
                    try
                    {
                        // Any other text must parse as a number; on failure the user is told and
                        // the remaining shape values stay unchanged.
                        barArea = Convert.ToDouble(BarArea);
                    }
                    catch
                    {
                        MessageBox.Show("Please input a number!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                // The radius is recovered as sqrt(area/π) and divided by ZoomScale to get drawing
                // units; area 314.16 with ZoomScale 2 gives radius 10 and BarRadius 5.
                BindingShapeMe.BarRadius = Convert.ToSingle(Math.Sqrt(barArea / Math.PI) / this.BuddyFrm.BuddyControl.ZoomScale);
                float width = Convert.ToSingle(CircleDiameter / this.BuddyFrm.BuddyControl.ZoomScale);
                // The new square keeps the old center: center (50,50), diameter 40 and ZoomScale 2
                // give width 20 and the rectangle (40,40,20,20).
                System.Drawing.PointF center = GetRectCenter(BindingShapeMe.Shape);
                BindingShapeMe.Shape = new RectangleF(center.X - width / 2, center.Y - width / 2, width, width);
                BindingShapeMe.Prestrain = Prestrain;
                // 设置编辑时需要用到的属性!
                double radiu = Math.Sqrt(barArea / Math.PI);
                // Unlike BarRadius and Shape, these receive the radius and diameter without the
                // ZoomScale division.
                BindingShapeMe.SetBarRadius(radiu);
                BindingShapeMe.SetDiameter(CircleDiameter);
            }
        }

        public override Dictionary<string, string> OutputData()
        {
            Dictionary<string, string> result = base.OutputData();
            // These keys are added to the base result, so Dictionary.Add throws if the base output
            // already holds one of them.
            result.Add("Diameter", CircleDiameter.ToString());
            result.Add("Numer of bars", NumberOfBars.ToString());
            result.Add("Bar area", BarArea.ToString());
            return result;
        }
    }
}
