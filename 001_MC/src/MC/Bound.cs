namespace MC
{
    /// <summary>
    /// A range of neutral-axis positions: hi and lo, each with a flag telling whether it is set,
    /// and whether the range is valid.
    /// </summary>
    public class Bound
    {
        public bool isHi;
        public double hi;
        public bool isLo;
        public double lo;
        public bool isValid;

        public Bound(bool isHi, double hi, bool isLo, double lo, bool isValid)
        {
            this.isHi = isHi;
            this.hi = hi;
            this.isLo = isLo;
            this.lo = lo;
            this.isValid = isValid;
        }

        /// <summary>
        /// The line through (x1, y1) and (x2, y2) at x.
        /// </summary>
        public static double mSolveStrain(double x1, double y1, double x2, double y2, double x)
        {
            return Mathtool.Interpolate(x1, y1, x2, y2, x);
        }
    }
}
