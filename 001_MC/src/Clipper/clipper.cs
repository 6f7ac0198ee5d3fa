/*
 * Enumerations selecting the boolean clip operation, the polygon fill rule, and each polygon's
 * subject-or-clip role.
 */
namespace Clipper
{
    using System.Security;

    public enum TClipType
    {
        ctIntersection,
        ctUnion,
        ctDifference,
        ctXor
    }

    public enum TPolyFillType
    {
        pftEvenOdd,
        pftNonZero
    }

    public enum TPolyType
    {
        ptSubject,
        ptClip
    }
}
