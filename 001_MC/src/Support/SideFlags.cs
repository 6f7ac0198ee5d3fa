/*
 * Bit flags marking which of two sides apply.
 */
using System;

namespace Support
{
    [Flags()]
    internal enum SideFlags
    {
        None,
        First,
        Second,
        /// <summary>
        /// Implicit value 3, equal to First (1) | Second (2).
        /// </summary>
        Both
    }
}
