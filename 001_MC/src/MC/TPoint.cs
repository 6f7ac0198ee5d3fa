namespace MC
{
    /// <summary>
    /// A point of the section plane (x to the right, y upward).
    /// </summary>
    public class TPoint
    {
        public double x;
        public double y;

        public TPoint(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public double X
        {
            get { return this.x; }
            set { this.x = value; }
        }

        public double Y
        {
            get { return this.y; }
            set { this.y = value; }
        }

        public static TPoint rotatePoint(TPoint targetPoint, TPoint basePoint, double theta)
        {
            return Mathtool.RotatePoint(targetPoint, basePoint, theta);
        }
    }
}
