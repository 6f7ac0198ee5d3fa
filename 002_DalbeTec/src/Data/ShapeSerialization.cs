/*
 * Carries one shape as nine strings and turns it back into a drawable shape. The strings are kept
 * in one fixed field order, used for saving and loading. The list constructor, ToValues, GetItems
 * and GetContentByIndex share the order Type, Location, OtherInfo, RotateAngle, MaterialName,
 * Color, ToPoints, MaterialType, OutIndex. So position i of a saved row matches item i of the
 * header and index i+1 of GetContentByIndex. ToShape looks Type up in a name-to-ShapeType map
 * filled by InitTypeStr, builds the matching CadShape subclass and passes this record to its
 * Deserialization.
 */
using System;
using System.Collections.Generic;

namespace DalbeTec.Data
{
    public class ShapeSerialization
    {
        /// <summary>
        /// Maps the exact, case-sensitive Type text to a ShapeType; each instance holds its own
        /// map, filled by InitTypeStr.
        /// </summary>
        private Dictionary<string, ShapeType> String2Type = new Dictionary<string, ShapeType>();

        public ShapeSerialization()
        {
            InitTypeStr();
        }

        /// <summary>
        /// Reads the nine fields by position, in the same order ToValues writes them; entries past
        /// the ninth are ignored. With fewer than nine entries it returns at once, leaving every
        /// property null and the type map empty; ToShape refills the map later.
        /// </summary>
        public ShapeSerialization(List<string> values)
        {
            if (values.Count<9)
            {
                return;
            }
            Type = values[0];
            Location = values[1];
            OtherInfo = values[2];
            RotateAngle = values[3];
            MaterialName = values[4];
            Color = values[5];
            ToPoints = values[6];
            MaterialType = values[7];
            OutIndex = values[8];
            InitTypeStr();
        }

        /// <summary>
        /// Arguments are assigned by name, so putting materialType before materialName here does
        /// not change the saved order, where MaterialName is at position 4 and MaterialType at 7.
        /// </summary>
        public ShapeSerialization(string type, string location, string otherInfo, string rotateAngle,string materialType, string materialName,
            string color, string toPoints,string outIndex)
        {
            Type = type;
            Location = location;
            OtherInfo = otherInfo;
            RotateAngle = rotateAngle;
            MaterialType = materialType;
            MaterialName = materialName;
            Color = color;
            ToPoints = toPoints;
            OutIndex = outIndex;
            InitTypeStr();
        }
        public string Type { get; set; }
        public string Location { get; set; }
        public string OtherInfo { get; set; }
        public string RotateAngle { get; set; }
        public string MaterialType { get; set; }
        public string MaterialName { get; set; }
        public string Color { get; set; }
        public string ToPoints { get; set; }
        public string OutIndex { get; set; }

        /// <summary>
        /// Returns the nine values in save order as an object array, the same order the list
        /// constructor reads back; null properties stay null in the array.
        /// </summary>
        public object[] ToValues()
        {
            var values = new List<string>();
            values.Add(Type);
            values.Add(Location);
            values.Add(OtherInfo);
            values.Add(RotateAngle);
            values.Add(MaterialName);
            values.Add(Color);
            values.Add(ToPoints);
            values.Add(MaterialType);
            values.Add(OutIndex);
            return values.ToArray();
        }

        /// <summary>
        /// Gives the field names as column headers, in the same order as ToValues, so header i
        /// labels value i.
        /// </summary>
        public static List<string> GetItems()
        {
            var items = new List<string>();
            items.Add("Type");
            items.Add("Location");
            items.Add("OtherInfo");
            items.Add("RotateAngle");
            items.Add("MaterialName");
            items.Add("Color");
            items.Add("ToPoints");
            items.Add("MaterialType");
            items.Add("OutIndex");
            return items;

        }

        /// <summary>
        /// The index is one-based: 1 returns Type and 9 returns OutIndex, each matching
        /// GetItems()[index - 1]; for example 5 returns MaterialName. Zero, negative numbers and
        /// numbers above 9 return an empty string.
        /// </summary>
        public string GetContentByIndex(int index)
        {
            var result = string.Empty;
            switch (index)
            {
                case 1:
                    result= Type;
                    break;
                case 2:
                    result = Location;
                    break;
                case 3:
                    result = OtherInfo;
                    break;
                case 4:
                    result = RotateAngle;
                    break;
                case 5:
                    result = MaterialName;
                    break;
                case 6:
                    result = Color;
                    break;
                case 7:
                    result = ToPoints;
                    break;
                case 8:
                    result = MaterialType;
                    break;
                case 9:
                    result = OutIndex;
                    break;
                default:
                    result = "";
                    break;
            }
            return result;
        }

        public Shape.CadShape ToShape(System.Drawing.RectangleF maxRect, UI.CadControl buddyControl)
        {
            // A record built by the list constructor from too few values skipped InitTypeStr, so
            // the map is refilled here before the lookup.
            if (String2Type.Count==0)
            {
                InitTypeStr();
            }
            Shape.CadShape result = null;
            // An unknown or null Type yields null.
            if (Type != null && String2Type.ContainsKey(Type))
            {
                var type = String2Type[Type];
                // Each case sets MaxRect and BuddyControl before Deserialization reads this
                // record, so both are already in place during that call.
                switch (type)
                {
                    case ShapeType.Bar:
                        result = new Shape.CadSingleBar();
                        result.MaxRect = maxRect;
                        result.BuddyControl = buddyControl;
                        result.Deserialization(this);
                        break;
                    case ShapeType.Circle:
                        result = new Shape.CadCircle();
                        result.MaxRect = maxRect;
                        result.BuddyControl = buddyControl;
                        result.Deserialization(this);
                        break;
                    case ShapeType.CircularPatternBarGroup:
                        result = new Shape.CadCircularPatternBar();
                        result.MaxRect = maxRect;
                        result.BuddyControl = buddyControl;
                        result.Deserialization(this);
                        break;
                    case ShapeType.Ellipse:
                        result = new Shape.CadEllipse();
                        result.MaxRect = maxRect;
                        result.BuddyControl = buddyControl;
                        result.Deserialization(this);
                        break;
                    case ShapeType.IrregularPolygon:
                        result = new Shape.CadIrregularPolygon();
                        result.MaxRect = maxRect;
                        result.BuddyControl = buddyControl;
                        result.Deserialization(this);
                        break;
                    case ShapeType.Point:
                        result = new Shape.CadPoint();
                        result.MaxRect = maxRect;
                        result.BuddyControl = buddyControl;
                        result.Deserialization(this);
                        break;
                    case ShapeType.Rectangle:
                        result = new Shape.CadRectangle();
                        result.MaxRect = maxRect;
                        result.BuddyControl = buddyControl;
                        result.Deserialization(this);
                        break;
                    case ShapeType.RectangularPatternBarGroup:
                        result = new Shape.CadRectangularPatternBar();
                        result.MaxRect = maxRect;
                        result.BuddyControl = buddyControl;
                        result.Deserialization(this);
                        break;
                    case ShapeType.RegularPolygon:
                        result = new Shape.CadRegularPolygon();
                        result.MaxRect = maxRect;
                        result.BuddyControl = buddyControl;
                        result.Deserialization(this);
                        break;
                }
            }
            return result;
        }



        /// <summary>
        /// Clearing first lets a second call rebuild the map without Dictionary.Add throwing on
        /// keys already present. Keys are compared exactly, so "circle" or " Circle" would not be
        /// found.
        /// </summary>
        void InitTypeStr()
        {
            String2Type.Clear();
            String2Type.Add("Bar", ShapeType.Bar);
            String2Type.Add("Circle", ShapeType.Circle);
            String2Type.Add("CircularPatternBarGroup", ShapeType.CircularPatternBarGroup);
            String2Type.Add("Ellipse", ShapeType.Ellipse);
            String2Type.Add("IrregularPolygon", ShapeType.IrregularPolygon);
            String2Type.Add("Point", ShapeType.Point);
            String2Type.Add("Rectangle", ShapeType.Rectangle);
            String2Type.Add("RegularPolygon", ShapeType.RegularPolygon);
            String2Type.Add("RectangularPatternBarGroup", ShapeType.RectangularPatternBarGroup);
        }
    }
}
