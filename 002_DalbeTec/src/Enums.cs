/*
 * Declares the enumerations for shape kinds, arc size, sweep direction, sides and unit systems; no
 * member sets a value, so each is numbered by its position from zero, and reordering members
 * changes those numbers.
 */
namespace DalbeTec
{
    public enum ShapeType
    {
        Point,
        Circle,
        Rectangle,
        Ellipse,
        RegularPolygon,
        IrregularPolygon,
        Bar,
        CircularPatternBarGroup,
        RectangularPatternBarGroup
    }

    public enum SmallOrLargeArc
    {
        Small,
        Large
    }

    public enum SweepDirection
    {
        Clockwise,
        Counterclockwise
    }

    public enum Side
    {
        Left,
        Right,
        Top,
        Bottom,
        /// <summary>
        /// None comes last, so its value is 4, and a Side left at its default is Left.
        /// </summary>
        None
    }

    public enum UnitSystem
    {
        Inch,
        Millimeter,
        Feet,
        Meters,
        None
    }

    public enum UnitSystemWidthNexuiz
    {
        Kip_Inch,
        Kip_Feet,
        KN_MM,
        KN_M,
        LB_Inch,
        LB_Feet,
        N_MM,
        N_M,
        None
    }
}
