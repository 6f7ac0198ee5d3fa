using System.Collections.Generic;

namespace MC
{
    /// <summary>
    /// Strain and coordinate helpers used by Bar; they hand on to Mathtool.
    /// </summary>
    public static class Utility
    {
        public static double Strain(double x1, double y1, double x2, double y2, double x)
        {
            return Mathtool.Interpolate(x1, y1, x2, y2, x);
        }

        public static TPoint rotateCoordinates(TPoint targetPoint, TPoint basePoint, double theta)
        {
            return Mathtool.RotatePoint(targetPoint, basePoint, theta);
        }
    }

    /// <summary>
    /// Interpolation used by Idealization; it hands on to Mathtool.
    /// </summary>
    public static class Methods
    {
        public static double Linterpolate(double x1, double y1, double x2, double y2, double x)
        {
            return Mathtool.Interpolate(x1, y1, x2, y2, x);
        }
    }

    /// <summary>
    /// The idealization used when no criteria is named: the AASHTO curve.
    /// </summary>
    public static class RefinedCurve
    {
        public static List<TPoint> IdealizationOld(MCOutput mo, double ultCurvature, double yieldStrain)
        {
            return Idealization.IdealizedCurve_AASHTO(mo, ultCurvature, yieldStrain);
        }
    }
}
