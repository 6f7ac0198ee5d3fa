namespace EvvaVia.Res
{
    /// <summary>
    /// Texts of the main window's file, print and message commands.
    /// </summary>
    public static class Strings
    {
        public const string NewFile = "New File";
        /// <summary>
        /// Empty, so the file dialogs open in their default folder.
        /// </summary>
        public const string GeneralString = "";
        public const string Remind = "Reminder";
        public const string PrintTitle = "Section Analysis";
        public const string PrintUnit = "Unit: ";
        public const string PrintDate = "Date: ";
        public const string PrintFile = "File: ";
        public const string NoShapeSelected = "No shape is selected.";
    }
}
