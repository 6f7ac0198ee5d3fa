/*
 * Holds an X and Y coordinate pair, set at construction or afterwards.
 */
namespace DalbeTec
{
    public class MapPoint
    {
        public double X { get; set; }
        public double Y { get; set; }
        public MapPoint(double x, double y)
        {
            this.X = x;
            this.Y = y;
        }
        public MapPoint()
        {
        }

    }
}
