namespace cGE
{
    /// <summary>
    /// Program-wide settings of the drawing part.
    /// </summary>
    public static class MCGeoGlobal
    {
        public static class Settings
        {
            /// <summary>
            /// Longest name, in characters, that a project info text box keeps.
            /// </summary>
            public const int TEXT_WIDTH_LIMIT = 32;
        }
    }
}
