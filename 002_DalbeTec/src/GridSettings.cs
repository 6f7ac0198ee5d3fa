/*
 * Holds the grid layout: spacing along X and Y (default 3) and the point count on each axis
 * (default 40), with plain setters.
 */
namespace DalbeTec
{
    public class GridSettings
    {
        private double _SpacingX = 3;
        public double SpacingX
        {
            get { return _SpacingX; }
            set
            {
                _SpacingX = value;
            }
        }
        private double _SpacingY = 3;
        public double SpacingY { get { return _SpacingY; } set { _SpacingY = value; } }

        /// <summary>
        /// Counts are stored as given, including zero or negative values.
        /// </summary>
        private int _NumX = 40;
        public int NumX { get { return _NumX; } set { _NumX = value; } }
        private int _NumY = 40;
        public int NumY { get { return _NumY; } set { _NumY = value; } }
    }
}
