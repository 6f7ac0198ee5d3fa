namespace MC
{
    /// <summary>
    /// Result of one bar at one analysis step.
    /// </summary>
    public class BarOutput
    {
        public string barName;
        public string materialName;
        public double barArea;
        public double prestrain;
        public double x;
        public double y;
        public double strain;
        public double stress;
    }
}
