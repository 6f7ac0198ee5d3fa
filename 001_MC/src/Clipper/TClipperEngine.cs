/*
 * Converts double-precision polygons to Clipper2 paths and back, so that a boolean operation
 * (intersection, union, difference or xor) can run on them. TClipperBase holds small static
 * helpers over scaled integer positions and EdgeNode slopes. Callers add each polygon with
 * AddPolygon, tagging it as subject or clip, and then call Execute. Execute runs the operation
 * with even-odd fill on the paths held by the one ClipperD instance and writes the result polygons
 * into the caller's list.
 */
using System.Collections.Generic;
using Clipper2Lib;

namespace Clipper
{
    public class TDoublePoint
    {
        public double x;
        public double y;

        public TDoublePoint(double x, double y)
        {
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Edge helpers used by TClipper's edge ordering. Positions are scaled (integer) coordinates.
    /// </summary>
    public class TClipperBase
    {
        internal static bool PointsEqual(long a, long b)
        {
            return a == b;
        }

        internal static double EdgeDx(Support.EdgeNode edge)
        {
            return edge.Slope;
        }

        internal static int CompareCollinear(Support.EdgeNode edge, Support.EdgeNode other)
        {
            // Orders two edges by slope alone; their positions play no part in the comparison.
            return EdgeDx(edge).CompareTo(EdgeDx(other));
        }

        internal static double Orientation(long a, long b, long c)
        {
            // Both differences are widened to double before they are multiplied, so a=1, b=4, c=6
            // gives 3*2=6. The result is positive when both steps go the same way and negative
            // when they turn back.
            return (double)(b - a) * (double)(c - b);
        }
    }

    /// <summary>
    /// The polygon operations hand on to Clipper2 (ClipperD, even-odd fill).
    /// </summary>
    public partial class TClipper
    {
        /// <summary>
        /// The 8 is the ClipperD decimal precision: coordinates are scaled by 10^8 to integers
        /// inside Clipper2, so digits past the eighth decimal are rounded.
        /// </summary>
        private readonly ClipperD engine = new ClipperD(8);

        public void AddPolygon(List<TDoublePoint> polygon, TPolyType polyType)
        {
            PathD path = new PathD(polygon.Count);
            foreach (TDoublePoint p in polygon)
            {
                path.Add(new PointD(p.x, p.y));
            }
            // The final false means the path is added as closed, not open.
            engine.AddPath(path, polyType == TPolyType.ptSubject ? PathType.Subject : PathType.Clip, false);
        }

        public bool Execute(TClipType clipType, List<List<TDoublePoint>> solution)
        {
            PathsD result = new PathsD();
            // Any clip type other than intersection, union or difference maps to Xor.
            bool done = engine.Execute(clipType == TClipType.ctIntersection ? ClipType.Intersection
                : clipType == TClipType.ctUnion ? ClipType.Union
                : clipType == TClipType.ctDifference ? ClipType.Difference : ClipType.Xor, FillRule.EvenOdd, result);
            // The caller's list is emptied before filling, so its old contents are lost even when
            // done is false.
            solution.Clear();
            foreach (PathD path in result)
            {
                List<TDoublePoint> polygon = new List<TDoublePoint>();
                foreach (PointD p in path)
                {
                    polygon.Add(new TDoublePoint(p.x, p.y));
                }
                solution.Add(polygon);
            }
            return done;
        }
    }
}
