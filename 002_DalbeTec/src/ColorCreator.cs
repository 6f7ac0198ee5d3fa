using System;
using System.Linq;
using System.Drawing;

namespace DalbeTec
{
    /// <summary>
    /// Generate random colors.
    /// </summary>
    public static class ColorCreator
    {
        /// <summary>
        /// Random colors with same range of each color component.
        /// </summary>
        /// <param name="from">Start, from 0</param>
        /// <param name="to">End, max to 255</param>
        /// <returns>Random color from a sigle range.</returns>
        public static Color CreateSingle(int from, int to)
        {
            // Random.Next leaves out its upper bound, so each component falls in from..to-1; "to"
            // must not be more than 256 or FromArgb throws.
            return Color.FromArgb(_Random.Next(from, to), _Random.Next(from, to), _Random.Next(from, to));
        }
        /// <summary>
        /// Random colors with full range of each color component.
        /// </summary>
        /// <returns>Random color from a full range.</returns>
        public static Color CreateSingle()
        {
            // Because the upper bound is left out, this never gives a component of 255.
            return CreateSingle(0, 255);
        }

        /// <summary>
        /// Shared random generator.
        /// 
        /// <seealso cref="Random"/>
        /// </summary>
        public static readonly Random _Random = new Random();
    }
}
