/*
 * Groups four doubles (area, prestrain, strain and stress) with an optional string ID. Each
 * property is a plain get/set over its own backing field, with no checks on range or sign.
 */
using System.Windows.Forms;

namespace MC
{
    public partial class BarData
    {
        private string ID_;
        private double area_;
        private double prestrain_;
        private double strain_;
        private double stress_;
        /// <summary>
        /// ID comes last and defaults to null, so callers may pass only the four numbers and the ID
        /// then stays null.
        /// </summary>
        public BarData(double area, double prestrain, double strain, double stress, string ID = null)
        {
            this.ID = ID;
            this.strain = strain;
            this.stress = stress;
            this.area = area;
            this.prestrain = prestrain;
        }
        /// <summary>
        /// Leaves every number at zero and ID null until the properties are set.
        /// </summary>
        public BarData()
        {
        }
        public string ID
        {
            get { return this.ID_; }
            set { this.ID_ = value; }
        }
        public double area
        {
            get { return this.area_; }
            set { this.area_ = value; }
        }
        public double prestrain
        {
            get { return this.prestrain_; }
            set { this.prestrain_ = value; }
        }
        public double strain
        {
            get { return this.strain_; }
            set { this.strain_ = value; }
        }
        public double stress
        {
            get { return this.stress_; }
            set { this.stress_ = value; }
        }
    }
}
