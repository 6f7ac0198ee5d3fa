namespace EvvaVia
{
    /// <summary>
    /// One row of a result table built by MCOutputBridge: a label and its value as text.
    /// </summary>
    public class OutputDataModel
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
