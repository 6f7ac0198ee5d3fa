/*
 * Adapts a CadShape to a WinForms PropertyGrid. Assigning BindingShape runs Load, which copies the
 * shape's name, color, type label, material and centroid into grid-editable properties, then
 * points the buddy form's grid at this object. Edits flow back through Refresh, which writes name,
 * color, material and centroid onto the shape. DoRefresh runs Refresh then Load, so the grid shows
 * what the shape actually kept. Material type and name are coupled: setting the type reloads the
 * material-name combo list from BuddyFrm.Materials and may replace the name. SingleBarProperties
 * adds bar area and prestrain, turning a typed area or bar designation into a diameter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DalbeTec.UI;
using DalbeTec.Shape;

namespace DalbeTec.Property
{
    /// <summary>
    /// Handler signature taking the properties object and the material name being switched to.
    /// </summary>
    public delegate void ChangeShapeMaterialHandle(ShapeProperties obj, string newMaterial);
    public class ShapeProperties
    {
        /// <summary>
        /// Shape whose values this object mirrors; while it is null, Load and Refresh return at
        /// once and the grid is cleared.
        /// </summary>
        private CadShape _BindingShape;
        /// <summary>
        /// Label shown as Type for each shape kind, filled by InitTypeStr; Load leaves Type
        /// unchanged for a kind missing from it.
        /// </summary>
        private Dictionary<ShapeType, string> Type2String = new Dictionary<ShapeType, string>();
        /// <summary>
        /// Midpoint of a rectangle, e.g. Left 2, Top 4, Width 6, Height 10 gives (5, 9).
        /// </summary>
        protected PointF GetRectCenter(RectangleF rect)
        {
            return new PointF(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
        }

        /// <summary>
        /// get and set the shape that been shown in text box.
        /// </summary>
        [Browsable(false)]
        public virtual CadShape BindingShape
        {
            get
            {
                return _BindingShape;
            }
            set
            {
                // The field is stored first so Load reads the new shape, and the grid is bound
                // only after Load so it shows the fresh values; a null shape clears the grid
                // instead.
                _BindingShape = value;
                if (_BindingShape != null)
                {
                    Load();
                    if (BuddyFrm != null)
                    {
                        BuddyFrm.propertyGrid1.SelectedObject = this;
                    }
                }
                else
                {
                    if (BuddyFrm != null)
                    {
                        BuddyFrm.propertyGrid1.SelectedObject = null;
                    }
                }
            }
        }

        /// <summary>
        /// return bool value indicates if the shape is the main shape or subdomain
        /// </summary>
        [Browsable(false)]
        public bool IsMain
        {
            // Reads through to the bound shape, so it needs a non-null BindingShape.
            get { return BindingShape.IsMain; }
        }

        /// <summary>
        /// get the form contain the property grid control
        /// </summary>
        [Browsable(false)]
        public PropertyGridControl BuddyFrm { get; set; }

        /// <summary>
        /// output this shape's vertices to string.
        /// </summary>
        public virtual Dictionary<string, string> OutputData()
        {
            // Builds a flat string record keyed Name, Type, IsVoid, IsMain, IncludedShapes,
            // Vertices and Material; the two flags are "1" or "0", and IsVoid is "1" only when the
            // material name is exactly "Void".
            Dictionary<string, string> output = new Dictionary<string, string>();
            output.Add("Name", Name);
            output.Add("Type", Type);
            string IsHole = "0";
            if (this.MaterialName == "Void")
            {
                IsHole = "1";
            }

            string isMain = "0";
            if (IsMain)
            {
                isMain = "1";
            }
            output.Add("IsVoid", IsHole);
            output.Add("IsMain", isMain);
            // Included shape names are joined with commas and the trailing comma trimmed, so an
            // empty list yields an empty string.
            string temp = "";
            List<string> IncludedShapes = this.BindingShape.IncludedShapes;
            foreach (var item in IncludedShapes)
            {
                temp += item + ",";
            }
            temp = temp.TrimEnd(',');
            output.Add("IncludedShapes", temp);

            temp = "";
            List<MapPoint> mps = this.BindingShape.GetMapPoint();
            // Irregular polygons take their point list from GetMapPointWidthArc instead of
            // GetMapPoint.
            if (this.BindingShape.Type == ShapeType.IrregularPolygon)
            {
                mps = (this.BindingShape as CadIrregularPolygon).GetMapPointWidthArc();
            }
            foreach (var item in mps)
            {
                // Points are flattened as x,y pairs in invariant culture, so (1.5, 2) and (3, 4)
                // give "1.5,2,3,4" whatever the machine locale.
                temp += string.Format(CultureInfo.InvariantCulture, "{0},{1},", item.X, item.Y);
            }
            temp = temp.TrimEnd(',');
            output.Add("Vertices", temp);
            output.Add("Material", MaterialName);
            return output;
        }

        /// <summary>
        /// Name of current object
        /// </summary>
        [Category("ShapeProperties")]
        [Description("Name of current object")]
        public virtual string Name { get; internal set; }

        /// <summary>
        /// Type of current object
        /// </summary>
        [Category("ShapeProperties")]
        [Description("Type of current object")]
        public virtual string Type { get; internal set; }

        /// <summary>
        /// Backing field for MaterialType; the setter may overwrite it with a fallback key.
        /// </summary>
        private string _MaterialType = "";
        /// <summary>
        /// Material type of current object
        /// </summary>
        [TypeConverter(typeof(ShapeMaterialTypeCombolBox))]
        [Category("ShapeProperties")]
        [Description("Material type of current object")]
        [DisplayName("Material type")]
        public virtual string MaterialType
        {
            get { return _MaterialType; }
            set
            {
                // A known type reloads the name combo items with that type's list and, if the
                // current name is not in it, switches to the first entry and pushes it to the
                // shape. An unknown type falls back to the first key in Materials with a non-empty
                // list, else to "None". If anything throws, the catch forces "None" and reloads
                // from that entry. Without a BuddyFrm, only the field changes.
                try
                {
                    _MaterialType = value;

                    if (BuddyFrm != null)
                    {

                        if (BuddyFrm.Materials.ContainsKey(_MaterialType))
                        {
                            List<string> data = BuddyFrm.Materials[_MaterialType];
                            ShapeMaterialNameCombolBox.LoadItems(data.ToArray());
                            if (!data.Contains(MaterialName))
                            {
                                // Goes through the MaterialName property, so that setter's Void
                                // color rule also runs here.
                                MaterialName = data[0];

                                if (_BindingShape != null)
                                {
                                    _BindingShape.MaterialName = MaterialName;
                                }
                            }
                        }
                        else
                        {
                            bool b = false;
                            // Dictionary enumeration order decides which type is picked when
                            // several have materials.
                            foreach (var item in BuddyFrm.Materials)
                            {
                                if (item.Value.Count > 0)
                                {
                                    _MaterialType = item.Key;
                                    _BindingShape.MaterialType = _MaterialType;
                                    b = true;
                                    break;
                                }
                            }
                            if (!b)
                            {
                                _MaterialType = "None";
                                _BindingShape.MaterialType = "None";
                            }
                            List<string> data = BuddyFrm.Materials[_MaterialType];
                            ShapeMaterialNameCombolBox.LoadItems(data.ToArray());
                            if (!data.Contains(MaterialName))
                            {
                                // Writes the field directly, so unlike the branch above, the Void
                                // color rule in the MaterialName setter is not applied.
                                _MaterialName = data[0];

                                if (_BindingShape != null)
                                {
                                    _BindingShape.MaterialName = MaterialName;
                                }
                            }
                        }
                    }
                }
                catch
                {
                    _MaterialType = "None";
                    _BindingShape.MaterialType = "None";
                    List<string> data = BuddyFrm.Materials[_MaterialType];
                    ShapeMaterialNameCombolBox.LoadItems(data.ToArray());
                    if (!data.Contains(MaterialName))
                    {
                        _MaterialName = data[0];

                        if (_BindingShape != null)
                        {
                            _BindingShape.MaterialName = MaterialName;
                        }
                    }
                }
            }
        }

        private string _MaterialName = "";
        /// <summary>
        /// Material name of current object
        /// </summary>
        [Category("ShapeProperties")]
        [Description("Material name of current object")]
        [TypeConverter(typeof(ShapeMaterialNameCombolBox))]
        [DisplayName("Material name")]
        public virtual string MaterialName
        {
            get { return _MaterialName; }
            set
            {

                // Any value is stored. For kinds other than single bars, bar groups and points,
                // the name "Void" also forces the color to white and paints the bound shape white.
                _MaterialName = value;
                if (!(this is CircularPatternBarProperties) && !(this is RegularPatternBarProperties) && !(this is SingleBarProperties) && !(this is PointProperties))
                {
                    if (_MaterialName == "Void")
                    {
                        _Color = Color.White;
                        if (_BindingShape != null)
                        {
                            _BindingShape.FillColor = _Color;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// centroid X of the shape
        /// </summary>
        [Category("ShapeProperties")]
        [Description("X coordinate of object centroid ")]
        [DisplayName("Centroid  X")]
        public virtual double Center_X { get; set; }

        /// <summary>
        /// centroid Y of the shape
        /// </summary>
        [Category("ShapeProperties")]
        [Description("Y coorinate of object centroid")]
        [DisplayName("Centroid  Y")]
        public virtual double Center_Y { get; set; }

        /// <summary>
        /// Default fill until Load copies the shape's own color.
        /// </summary>
        private Color _Color = Color.DeepSkyBlue;
        /// <summary>
        /// Color of current object
        /// </summary>
        [ReadOnly(false)]
        [Category("ShapeProperties")]
        [Description("Color of current object")]
        public virtual Color Color
        {
            get { return _Color; }
            set
            {
                // While the material is Void, any color assigned becomes white.
                if (_MaterialName == "Void")
                {
                    value = Color.White;
                }
                _Color = value;
            }
        }

        /// <summary>
        /// Fixed at fully opaque; there is no setter.
        /// </summary>
        private readonly int _Opacity = 255;
        /// <summary>
        /// opacity of the shape
        /// </summary>
        [Category("ShapeProperties")]
        [Description("opacity of the shape")]
        [Browsable(false)]
        public virtual int Opacity
        {
            get { return _Opacity; }
        }

        /// <summary>
        /// Set only by Load, as the negated TotalRotateAngle of the shape.
        /// </summary>
        private float _RotateAngle;
        [Browsable(false)]
        public float RotateAngle
        {
            get { return _RotateAngle; }
        }

        /// <summary>
        /// Bar designation to area table; SingleBarProperties.Refresh uses it when the typed
        /// BarArea matches a key.
        /// </summary>
        private readonly Dictionary<string, double> _NumAndAreaList = new Dictionary<string, double>();
        protected Dictionary<string, double> NumAndAreaList
        {
            get { return _NumAndAreaList; }
        }
        private void Init()
        {
            // Cleared first so the table holds one entry per designation. Refresh multiplies these
            // values by 645.16 (25.4 squared) in the millimetre unit system, so they act as
            // square-inch areas.
            _NumAndAreaList.Clear();
            _NumAndAreaList.Add("#3", 0.11);
            _NumAndAreaList.Add("#4", 0.20);
            _NumAndAreaList.Add("#5", 0.31);
            _NumAndAreaList.Add("#6", 0.44);
            _NumAndAreaList.Add("#7", 0.60);
            _NumAndAreaList.Add("#8", 0.79);
            _NumAndAreaList.Add("#9", 1);
            _NumAndAreaList.Add("#10", 1.27);
            _NumAndAreaList.Add("#11", 1.56);
            _NumAndAreaList.Add("#14", 2.25);
            _NumAndAreaList.Add("#18", 4);
        }

        private void InitTypeStr()
        {
            Type2String.Clear();
            Type2String.Add(ShapeType.Bar, "Bar");
            Type2String.Add(ShapeType.Circle, "Circle");
            Type2String.Add(ShapeType.CircularPatternBarGroup, "Circular pattern bar group");
            Type2String.Add(ShapeType.Ellipse, "Ellipse");
            Type2String.Add(ShapeType.IrregularPolygon, "Irregular polygon");
            Type2String.Add(ShapeType.Point, "Point");
            Type2String.Add(ShapeType.Rectangle, "Rectangle");
            Type2String.Add(ShapeType.RegularPolygon, "Regular polygon");
            Type2String.Add(ShapeType.RectangularPatternBarGroup, "Rectangular pattern bar group");
        }

        public ShapeProperties()
        {
            // Both lookup tables are filled before any BindingShape assignment can call Load.
            Init();
            InitTypeStr();
        }

        /// <summary>
        /// show the properties of specific shape at the text box's form.
        /// </summary>
        public virtual void Load()
        {
            if (_BindingShape == null)
            {
                return;
            }
            Name = _BindingShape.Name;
            // Color is set before MaterialName, so a Void material then overrides it with white.
            Color = _BindingShape.FillColor;
            if (Type2String.ContainsKey(_BindingShape.Type))
            {
                Type = Type2String[_BindingShape.Type];
            }
            // Name comes before type because the MaterialType setter checks the current name
            // against the reloaded list and may swap in that list's first entry.
            MaterialName = _BindingShape.MaterialName;
            MaterialType = _BindingShape.MaterialType;
            // Stored negated, so a shape total of 30 gives -30.
            _RotateAngle = -_BindingShape.TotalRotateAngle;
            if (BuddyFrm != null)
            {
                // The centroid is read in map units and rounded for display, e.g. 12.34567 becomes
                // 12.346; it is only read when a BuddyFrm is attached.
                MapPoint cp = _BindingShape.GetCenterPointUnit();
                Center_X = RoundNumber(cp.X);
                Center_Y = RoundNumber(cp.Y);
            }
        }

        /// <summary>
        /// Refresh the parameter of specific shape.
        /// </summary>
        public virtual void Refresh()
        {
            if (_BindingShape == null)
            {
                return;
            }
            // Name and color are written back unconditionally.
            _BindingShape.Name = Name;
            _BindingShape.FillColor = Color;
            // A name or type that is not in its combo list is rejected and restored from the
            // shape.
            if (ShapeMaterialNameCombolBox.Items.Contains(this.MaterialName))
            {
                _BindingShape.MaterialName = MaterialName;
            }
            else
            {
                this.MaterialName = this._BindingShape.MaterialName;

                this.BuddyFrm?.propertyGrid1.Refresh();
            }

            if (ShapeMaterialTypeCombolBox.Items.Contains(this.MaterialType))
            {
                _BindingShape.MaterialType = MaterialType;
            }
            else
            {
                this.MaterialType = this._BindingShape.MaterialType;

                this.BuddyFrm?.propertyGrid1.Refresh();
            }
            if (BuddyFrm != null)
            {
                // The centroid is applied twice: converted to a screen point through the buddy
                // control for drawing, and stored in map units on the shape.
                PointF pf = BuddyFrm.BuddyControl.FromMapPoint2ScreenPoint(new MapPoint(Center_X, Center_Y));
                _BindingShape.SetCenterPoint(pf);
                _BindingShape.SetCenterPointUnit(new MapPoint(Center_X, Center_Y));
            }
        }

        /// <summary>
        /// refresh & load
        /// </summary>
        public void DoRefresh()
        {
            // Refresh pushes the edits, then Load reads the shape back, so any rejected or
            // adjusted value reappears in the grid.
            Refresh();
            Load();

        }


        public string RoundNumberStr(double x)
        {
            // Magnitudes of 10 or more round to three decimals (123.45678 gives "123.457");
            // smaller ones keep five significant digits (3.14159265 gives "3.1416").
            if (Math.Abs(x) >= 10)
            {
                return Math.Round(x, 3).ToString();
            }
            else
            {
                return x.ToString("G5");
            }
        }


        public double RoundNumber(double x)
        {
            // Same rule as RoundNumberStr, with the rounded text parsed back to a double using the
            // current culture.
            if (Math.Abs(x) >= 10)
            {
                return Convert.ToDouble(Math.Round(x, 3).ToString());
            }
            else
            {
                string s = x.ToString("G5");
                return Convert.ToDouble(s);

            }
        }
    }


    /// <summary>
    /// Property view for a single bar, with editable area and prestrain, bar material lists, and
    /// bar sizing driven by the area.
    /// </summary>
    public class SingleBarProperties : ShapeProperties
    {
        public SingleBarProperties(PropertyGridControl buddyFrm, CadSingleBar bindingShapeMe)
            : base()
        {
            this.BuddyFrm = buddyFrm;
            // BindingShapeMe must be set before BindingShape, because assigning BindingShape runs
            // the overridden Load, which reads BindingShapeMe. BuddyFrm is set first so that Load
            // reads the centroid and the grid gets bound.
            this.BindingShapeMe = bindingShapeMe;
            this.BindingShape = this.BindingShapeMe;

        }

        [Browsable(false)]
        public CadSingleBar BindingShapeMe { get; set; }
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

        /// <summary>
        /// Only the converter changes, so the grid offers the bar material type list; the base
        /// setter still does the work.
        /// </summary>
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

            }
        }

        /// <summary>
        /// Holds either a designation key such as "#5" or a typed number; Refresh interprets it.
        /// </summary>
        [Category("SingleBarProperties")]
        [Description("Area of bar")]
        [DisplayName("Bar area")]
        public string BarArea { get; set; }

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
        [Category("SingleBarProperties")]
        [Description("Prestrain of bar")]
        public double Prestrain { get; set; }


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

        public override void Load()
        {
            base.Load();
            // Area is pi times the radius squared from the bar diameter, e.g. diameter 2 gives
            // 3.1416.
            BarArea = RoundNumberStr(Math.Pow(this.BindingShapeMe.GetDiameter() * 0.5, 2) * Math.PI);
            Prestrain = RoundNumber(this.BindingShapeMe.Prestrain);
        }

        public override void Refresh()
        {
            base.Refresh();
            double area = 0;
            // A designation key takes its tabulated area, scaled in millimetres ("#4" gives 0.20,
            // or 129.032). Any other text must parse as a number; otherwise an error box appears
            // and the method stops, leaving the bar's size and prestrain unchanged.
            if (NumAndAreaList.ContainsKey(BarArea))
            {
                area = NumAndAreaList[this.BarArea];
                if (this.BuddyFrm.BuddyControl.UnitSystem == UnitSystem.Millimeter)
                {
                    area *= 645.16;
                }
            }
            else
            {
                try
                {
                    area = Convert.ToDouble(BarArea);
                }
                catch
                {
                    MessageBox.Show("Please input a number!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // A non-positive area shows an error, and Load restores the grid values from the
            // shape.
            if (area <= 0)
            {
                MessageBox.Show("Bar area should be positive!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Load();


                this.BuddyFrm.propertyGrid1.Refresh();
            }
            else
            {
                // sqrt(area / pi) divided by the zoom scale is a screen-unit radius, and the
                // rectangle spans it on each side of Location; e.g. area pi at zoom 1 gives a 2 by
                // 2 square.
                Single diameter = Convert.ToSingle(Math.Sqrt(area / Math.PI) / BuddyFrm.BuddyControl.ZoomScale);
                this.BindingShapeMe.Shape = new RectangleF(BindingShapeMe.Location.X - diameter, BindingShapeMe.Location.Y - diameter, diameter * 2, diameter * 2);
            }

            //Change Bar.Prestrain.
            this.BindingShapeMe.Prestrain = Prestrain;


            //update diameter
            double diametermm = Math.Sqrt((area > 0 ? area : Convert.ToDouble(this.BarArea)) / Math.PI);
            // The stored diameter is twice sqrt(area / pi) in model units, without the zoom scale.
            this.BindingShapeMe.SetDiameter(diametermm * 2);
        }

        public override Dictionary<string, string> OutputData()
        {
            // Bars export their own key set (Name, X, Y, Area, Prestrain, Material). The numbers
            // use current-culture ToString, unlike the invariant vertex text of the base.
            Dictionary<string, string> output = new Dictionary<string, string>();
            output.Add("Name", Name);

            output.Add("X", Center_X.ToString());
            output.Add("Y", Center_Y.ToString());
            output.Add("Area", BarArea.ToString());
            output.Add("Prestrain", Prestrain.ToString());
            output.Add("Material", MaterialName);
            return output;
        }
    }
}
