namespace EvvaVia
{
    /// <summary>
    /// Message texts of the help commands.
    /// </summary>
    public static class Str
    {
        public const string M_MsgErr = "Error";
        public const string M_NoConnInfo = "The contact information file (Res\\Help\\WebUrl.txt) is missing.";
    }
}
