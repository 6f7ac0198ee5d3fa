/*
 * Declares two exception types that carry only a message, and the message texts of the checks made
 * when a moment-curvature curve is idealized.
 */
using System;

namespace MC
{
    public class SectionProgramException : Exception
    {
        public SectionProgramException(string message) : base(message)
        {
        }
    }

    public class UnitConversionException : Exception
    {
        public UnitConversionException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Messages of the idealization checks.
    /// </summary>
    public static class ExceptionMsg
    {
        /// <summary>
        /// These are const, so assemblies compiled against them hold their own copies of the text
        /// until they are rebuilt.
        /// </summary>
        public const string TOOFEWPOINTS = "The moment-curvature curve has fewer than three points.";
        public const string NOCURVATURERETURN = "The curvature does not increase at every point of the curve.";
        public const string TOOFEWLONGBARS = "The section has no longitudinal bars.";
        /// <summary>
        /// PRESTRAIN and MATERIALS each demand one shared value across every longitudinal bar.
        /// </summary>
        public const string PRESTRAIN = "All longitudinal bars must have the same prestrain.";
        public const string MATERIALS = "All longitudinal bars must have the same material.";
        /// <summary>
        /// NOCURVATURERANGE and MISSINGPOINT concern where the ultimate curvature falls relative to
        /// the curve.
        /// </summary>
        public const string NOCURVATURERANGE = "The ultimate curvature lies outside the computed curvature range.";
        public const string NOHARDENING = "No yield point was found on the curve.";
        public const string NOUNIQUE = "No unique nominal moment was found on the curve.";
        public const string MISSINGPOINT = "The idealized curve reaches the nominal moment after the ultimate curvature.";
    }
}
