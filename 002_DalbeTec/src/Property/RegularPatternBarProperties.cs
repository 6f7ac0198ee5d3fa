/*
 * Adapts a CadRectangularPatternBar for editing in a property grid. Load copies the shape's size,
 * bar area, prestrain and side into rounded display properties. Refresh writes the edited values
 * back, dividing lengths by the buddy control's ZoomScale and turning the bar area, either a key
 * of NumAndAreaList or numeric text, into a bar radius. Side picks which of the shape's four
 * per-side bar counts BarNum shows and edits. BuddyFrm must be set, because Side and Refresh use
 * its grid and its buddy control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DalbeTec.UI;
using System.Drawing;
using DalbeTec.Shape;
using System.Windows.Forms;

namespace DalbeTec.Property
{
    /// <summary>
    /// Bar group properties
    /// </summary>
    public class RegularPatternBarProperties : ShapeProperties
    {
        #region Public
        /// <summary>
        /// Create a bar group property
        /// </summary>
        /// <param name="buddyFrm">Buddy object, which is <see cref="PropertyGridControl"/></param>
        /// <param name="bindingShapeMe">Binding shape, which is <see cref="CadRectangularPatternBar"/></param>
        public RegularPatternBarProperties(PropertyGridControl buddyFrm, CadRectangularPatternBar bindingShapeMe)
        {
            BuddyFrm = buddyFrm;
            BindingShapeMe = bindingShapeMe;
            // Both references point to one object, so inherited members that use BindingShape act
            // on the same shape as BindingShapeMe.
            base.BindingShape = BindingShapeMe;
        }

        /// <summary>
        /// Bar group object itself.
        /// </summary>
        [Browsable(false)]
        public CadRectangularPatternBar BindingShapeMe { get; set; }

        #region Override Shape Properties

        /// <summary>
        /// Name of the bar group.
        /// </summary>
        public override string Name
        {
            get
            {
                return base.Name;
            }
            // The setter is not public, so the property grid shows the value as read-only.
            internal set
            {
                base.Name = value;
            }
        }

        /// <summary>
        /// Type of the bar group.
        /// </summary>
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
            get
            {
                return base.MaterialType;
            }
            set
            {
                base.MaterialType = value;
            }
        }

        [Category("ShapeProperties")]
        [Description("Material name of current object")]
        [TypeConverter(typeof(BarMaterialNameCombolBox))]
        public override string MaterialName
        {
            get
            {
                return base.MaterialName;
            }
            set
            {
                base.MaterialName = value;
                // This value goes to the shape at once, unlike the other edits, which reach the
                // shape only in Refresh.
                this.BindingShape.MaterialName = value;
            }
        }

        /// <summary>
        /// X value of bar group rectangular centroid.
        /// </summary>
        [DisplayName("Rect. centroid X")]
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

        /// <summary>
        /// Y vale of bar group rectangular centroid.
        /// </summary>
        [DisplayName("Rect. centroid Y")]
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

        /// <summary>
        /// Width of current rectangle
        /// </summary>
        [DisplayName("Rect. width")]
        [Description("Width of bar group rectangular layout")]
        [Category("RegularPatternBarProperties")]
        public double Width { get; set; }

        /// <summary>
        /// Height of current rectangle
        /// </summary>
        [Category("RegularPatternBarProperties")]
        [DisplayName("Rect. height")]
        [Description("Height of bar group rectangular layout")]
        public double Height { get; set; }

        #region Prestrain

        /// <summary>
        /// Prestrain of bar group.
        /// </summary>
        [Category("RegularPatternBarProperties")]
        [Description("Prestrain of bar")]
        public double Prestrain
        {
            get;
            set;
        }
        #endregion
        /// <summary>
        /// Area of any bar which from the bar group.
        /// </summary>
        [Category("RegularPatternBarProperties")]
        [DisplayName("Bar area")]
        [Description("Area of a single bar")]
        public string BarArea
        {
            get;
            set;
        }
        #region Side

        /// <summary>
        /// Defaults to None, so BarNum is 0 until a side is chosen.
        /// </summary>
        private Side _Side = Side.None;
        /// <summary>
        /// Current side of bar group.
        /// </summary>
        [Category("RegularPatternBarProperties")]
        [Description("Current side number of bar group")]
        public Side Side
        {
            get
            {
                return _Side;
            }
            set
            {
                _Side = value;
                // Picking a side loads that side's stored count into BarNum, and None resets it to
                // 0. An edited BarNum reaches the shape only in Refresh, and only for the side
                // selected at that time, so changing Side first discards the unsaved count. A null
                // BindingShapeMe throws here.
                switch (_Side)
                {
                    case Side.Left:
                        BarNum = this.BindingShapeMe.LeftSideBarNum;
                        break;
                    case Side.Right:
                        BarNum = this.BindingShapeMe.RightSideBarNum;
                        break;
                    case Side.Top:
                        BarNum = this.BindingShapeMe.TopSideBarNum;
                        break;
                    case Side.Bottom:
                        BarNum = this.BindingShapeMe.BottomtSideBarNum;
                        break;
                    case Side.None:
                        this.BarNum = 0;
                        break;
                    default:
                        break;
                }
                // Redraws the grid so the newly loaded BarNum appears.
                BuddyFrm.propertyGrid1.Refresh();
            }
        }

        #endregion
        /// <summary>
        /// Number of bar which on current side.
        /// </summary>
        [Category("RegularPatternBarProperties")]
        [Description("Number of bars on current side")]
        [DisplayName("Numer of bars")]
        public int BarNum
        {
            get;
            set;
        }

        public override int Opacity
        {
            get
            {
                return base.Opacity;
            }
        }

        public override Color Color
        {
            get
            {
                return base.Color;
            }
            set
            {
                base.Color = value;
            }
        }
        #endregion

        #region Override Opreations

        public override void Load()
        {
            base.Load();
            if (BindingShapeMe != null)
            {
                Width = this.RoundNumber(BindingShapeMe.GetWidth());
                Height = this.RoundNumber(BindingShapeMe.GetHeight());
                // Area is πr², so a radius of 2 gives about 12.566 before rounding. It is kept as
                // text so the user can type either a table key or a number.
                this.BarArea = this.RoundNumberStr(Math.Pow(BindingShapeMe.GetBarRadius(), 2) * Math.PI);
                Prestrain = this.RoundNumber(BindingShapeMe.Prestrain);
                // Assigning through the property rather than the field also loads BarNum for that
                // side and refreshes the grid.
                this.Side = BindingShapeMe.Side;
            }
        }

        public override void Refresh()
        {
            base.Refresh();
            if (BindingShapeMe != null)
            {
                // The rectangle keeps its current centre and takes the edited size in drawing
                // units. A width of 100 at ZoomScale 2 becomes 50, so the left edge lies 25 left
                // of the centre.
                PointF pt = this.GetRectCenter(BindingShapeMe.Shape);
                float w = Convert.ToSingle(this.Width / BuddyFrm.BuddyControl.ZoomScale);
                float h = Convert.ToSingle(this.Height / BuddyFrm.BuddyControl.ZoomScale);
                BindingShapeMe.Shape = new RectangleF(pt.X - w / 2, pt.Y - h / 2, w, h);
                BindingShapeMe.Prestrain = this.Prestrain;
                BindingShapeMe.Side = this.Side;
                // The count is written only to the selected side. With None, BarNum is forced to 0
                // and no side changes.
                switch (Side)
                {
                    case Side.Left:
                        BindingShapeMe.LeftSideBarNum = BarNum;
                        break;
                    case Side.Right:
                        BindingShapeMe.RightSideBarNum = BarNum;
                        break;
                    case Side.Top:
                        BindingShapeMe.TopSideBarNum = BarNum;
                        break;
                    case Side.Bottom:
                        BindingShapeMe.BottomtSideBarNum = BarNum;
                        break;
                    case Side.None:
                        this.BarNum = 0;
                        break;
                    default:
                        break;
                }
                double doubleArea = 0;
                // Areas from the table are multiplied by 645.16 (25.4², the mm² in one in²) in the
                // millimetre unit system, so a table value of 0.2 becomes 129.032.
                if (NumAndAreaList.ContainsKey(this.BarArea))
                {
                    doubleArea = NumAndAreaList[this.BarArea];
                    if (BuddyFrm.BuddyControl.UnitSystem == UnitSystem.Millimeter)
                    {
                        doubleArea = doubleArea * 645.16;
                    }
                }
                else
                {
                    try
                    {
                        // Any text that is not a key is parsed as a number. If parsing fails, the
                        // method returns after the message, so the rectangle, prestrain and side
                        // already written stay, but the radius, width and height steps below are
                        // skipped.
                        doubleArea = Convert.ToDouble(this.BarArea);
                    }
                    catch
                    {
                        MessageBox.Show(@"Please input a number!", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                if (doubleArea > 0)
                {
                    // A radius is derived from the area and scaled to drawing units. An area of
                    // 12.566 at ZoomScale 2 gives sqrt(12.566/π)/2 = 1.
                    this.BindingShapeMe.BarRadius = Convert.ToSingle(Math.Sqrt(doubleArea / Math.PI) / BuddyFrm.BuddyControl.ZoomScale);
                }
                else
                {
                    MessageBox.Show(@"Bar area should be positive!", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Zero or a negative area reloads every property from the shape, discarding
                    // pending grid edits. The SetWidth and SetHeight calls below then use the
                    // reloaded values.
                    this.Load();
                    this.BuddyFrm.propertyGrid1.Refresh();
                }
                // The radius comes from the area worked out above, so the table and unit
                // conversions are kept; a rejected area keeps the stored radius.
                double area = doubleArea > 0 ? System.Math.Sqrt(doubleArea / Math.PI) : BindingShapeMe.GetBarRadius();
                // This call gets the radius without the ZoomScale division used for BarRadius. An
                // area of 12.566 passes 2 here.
                BindingShapeMe.SetBarRadius(area);
                BindingShapeMe.SetWidth(Width);
                BindingShapeMe.SetHeight(Height);
            }
        }

        public override Dictionary<string, string> OutputData()
        {
            Dictionary<string, string> attributes = base.OutputData();
            attributes.Add("Width", Width.ToString());
            // Dictionary.Add throws ArgumentException if the base already added a "Width" or
            // "Height" key. The values use the current culture's number format.
            attributes.Add("Height", Height.ToString());
            
            return attributes;
        }

        #endregion
    }
}
