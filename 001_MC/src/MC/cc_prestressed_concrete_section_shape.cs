/*
 * Input records for a section: shapes given by vertex lists, flags and names of other shapes, and
 * bars placed at x, y with an area and a prestrain.
 */
using System.Collections.Generic;

namespace MC
{
    public class ShapeInput
    {
        public string shapeName;
        public string shapeType;
        public bool isVoid;
        public bool isMain;
        public List<string> includedShapes;
        public List<TPoint> vertices;
        public string materialName;
        public string materialType;

        /// <summary>
        /// Both lists start empty, so a shape with no vertices or included shapes holds no nulls.
        /// </summary>
        public ShapeInput()
        {
            this.includedShapes = new List<string>();
            this.vertices = new List<TPoint>();
        }
    }

    public class BarInput
    {
        public string barName;
        public double barArea;
        public double prestrain;
        public double x;
        public double y;
        public string materialName;
        public string materialType;
    }
}
