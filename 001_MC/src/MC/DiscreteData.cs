/*
 * Groups a string ID, a Material and a list of Strip objects. The setters store the references
 * exactly as given, so the list is shared with whoever passed it rather than copied.
 */
using System.Collections.Generic;

namespace MC
{
    public  partial class DiscreteData
    {
        private string ID_;
        private Material mat_;
        private List<Strip> strips_;
        // Constructor
        public DiscreteData(string ID, Material mat, List<Strip> strips)
        {
            this.ID = ID;
            this.mat = mat;
            this.strips = strips;
        }
        /// <summary>
        /// Leaves ID, mat and strips all null until they are assigned.
        /// </summary>
        public DiscreteData()
        {
        }
        public string ID
        {
            get
            {
                return this.ID_;
            }
            set
            {
                this.ID_ = value;
            }
        }
        public Material mat
        {
            get
            {
                return this.mat_;
            }
            set
            {
                this.mat_ = value;
            }
        }
        public List<Strip> strips
        {
            get
            {
                return this.strips_;
            }
            set
            {
                this.strips_ = value;
            }
        }
    }
}
