using System;
using System.Drawing;

namespace DalbeTec.Shape
{
    /// <summary>
    /// Customized rectangle.
    /// </summary>
    public class mRectangle
    {
        /// <summary>
        /// Leftdown point of the rectangle.
        /// </summary>
        public PointF Point1 { get; set; }
        /// <summary>
        /// Rightup point of the rectangle.
        /// </summary>
        public PointF Point2 { get; set; }

        /// <summary>
        /// Smallest X value of the two points.
        /// <example>
        /// 0,0 1,1 --- Left is 0.
        /// <img href="exp/矩形left.jpg"  width="100" height="100">1</img>
        /// </example>
        /// </summary>
        public float Left 
        {
            get
            {
                PointF pt = Point1; 
                // Left, Top, Right and Bottom take the min or max of the two points, so they are
                // right whichever corner each point is.
                return Math.Min(pt.X, Point2.X);
            }
        }
        /// <summary>
        /// Smallest Y value of the two points.
        /// <example>
        /// 0,0 1,1 --- Top is 0.
        /// <img href="exp/矩形top.jpg"  width="100" height="100"/>
        /// </example>
        /// </summary>
        public float Top 
        {
            get 
            {
                PointF pt = Point1;
                // Top is the smaller Y, which in screen coordinates is the top edge.
                return Math.Min(pt.Y, Point2.Y);
            }
        }
        /// <summary>
        /// Largest X value of the two points.
        /// <example>
        /// 0,0 1,1 --- Right is 1.
        /// <img href="exp/矩形right.jpg"  width="100" height="100"/>
        /// </example>
        /// </summary>
        public float Right
        {
            get
            {
                PointF pt = Point1;
                return Math.Max(pt.X, Point2.X);
            }
        }
        /// <summary>
        /// Largest Y value of the two points.
        /// <example>
        /// 0,0 1,1 --- Bottom is 1.
        /// <img href="exp/矩形bottom.jpg"  width="100" height="100"/>
        /// </example>
        /// </summary>
        public float Bottom
        {
            get
            {
                PointF pt = Point1;
                return Math.Max(pt.Y, Point2.Y);
            }
        }

        /// <summary>
        /// Create a rectangle
        /// </summary>
        /// <param name="pt1">Leftdown point</param>
        /// <param name="pt2">Rightup point</param>
        public mRectangle(PointF pt1, PointF pt2)
        {
            // Stored as given, with no reordering or check; equal points give a rectangle of zero
            // size.
            Point1 = pt1;
            Point2 = pt2;
        }
    }
}
