/*
 * A straight segment between two screen points, with its direction vector and length.
 */
namespace DalbeTec.Shape
{
    using System;
    using System.Drawing;

    public class Segment
    {
        public Segment(PointF startPoint, PointF endPoint)
        {
            this.StartPoint = startPoint;
            this.EndPoint = endPoint;
        }

        public PointF StartPoint { get; set; }

        public PointF EndPoint { get; set; }

        public PointF Vector
        {
            get
            {
                PointF endPoint = this.EndPoint;
                return new PointF(endPoint.X - this.StartPoint.X, this.EndPoint.Y - this.StartPoint.Y);
            }
        }

        /// <summary>
        /// Euclidean length of Vector; for (0,0) to (3,4) the vector is (3,4) and the length is 5.
        /// </summary>
        public double Mode
        {
            get
            {
                PointF vector = this.Vector;
                return Math.Sqrt((double) ((vector.X * this.Vector.X) + (this.Vector.Y * this.Vector.Y)));
            }
        }
    }
}
