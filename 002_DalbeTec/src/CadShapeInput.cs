/*
 * Plain data carrier that describes one shape by its name, type, void and main flags, material,
 * vertices and the names of the shapes it includes.
 */
using System.Collections.Generic;

namespace DalbeTec
{
    public class CadShapeInput
    {
        public string shapeName;
        public string shapeType;
        public bool isVoid;
        public bool isMain;
        public List<string> includedShapes;
        public List<MapPoint> vertices;
        public string materialName;
        public string materialType;

        /// <summary>
        /// Both lists start empty rather than null, so callers can add to them directly.
        /// </summary>
        public CadShapeInput()
        {
            includedShapes = new List<string>();
            vertices = new List<MapPoint>();
        }
    }
}
