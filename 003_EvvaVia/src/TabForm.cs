namespace EvvaVia
{
    /// <summary>
    /// The pages of FrmMain's results tab control (tabOutputData), in page order.
    /// </summary>
    public enum TabForm
    {
        General,
        Envelope,
        Chart
    }
}
