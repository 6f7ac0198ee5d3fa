namespace MC
{
    public partial class Bar
    {
        public double area {get; private set;}
        public double prestrain { get; private set; }
        public double xcoord { get; private set; }
        public double ycoord { get; private set; }
        public double maxStrain { get; private set; }
        public double minStrain { get; private set; }
        public string ID { get; private set; }
        public Material mat{ get; private set; }
        /// <summary>
        /// Strain limits are copied from the material once, so the bar keeps the limits it was
        /// built with.
        /// </summary>
        public Bar(string ID, double area, double prestrain, double xcoord, double ycoord, Material mat)
        {
            this.ID = ID;
            this.area = area;
            this.prestrain = prestrain;
            this.xcoord = xcoord;
            this.ycoord = ycoord;
            this.mat = mat;
            this.minStrain = mat.minStrain;
            this.maxStrain = mat.maxStrain;
        }
        /// <summary>
        /// Finds the range of neutral axis that satisfies top strain
        /// </summary>
        /// <param name="topStrain"></param>
        /// <param name="top"></param>
        /// <returns></returns>
        public Bound NARange(double topStrain, double top)
        {
            // Zero top strain gives a fixed bound of all zeros rather than a computed range.
            if (topStrain == 0)
                return new Bound(true, 0, true, 0, true);
            //pure compression NOT pure axial vertical compression
            if (topStrain > 0)
            {
                //will stress exceed strain limit
                if (this.maxStrain - this.prestrain >= topStrain)
                    //will not
                    return new Bound(true, 0, true, Utility.Strain(topStrain, top, this.minStrain - this.prestrain, this.ycoord, 0), true);
                else
                    //will
                    return new Bound(true, Utility.Strain(topStrain, top, this.maxStrain - this.prestrain, this.ycoord, 0), false, Utility.Strain(topStrain, top, this.minStrain - this.prestrain, this.ycoord, 0), true);
            }
            //pure tension NOT pure axial vertical tension
            else
            {
                //does not exceed limit
                if (this.minStrain - this.prestrain < topStrain)
                    return new Bound(true, Utility.Strain(topStrain, top, this.minStrain - this.prestrain, this.ycoord, 0), false, 0, false);
                //medium case not exceeded;
                else if (this.minStrain - this.prestrain == topStrain)
                    return new Bound(true, 0, true, 0, true);
                //exceeds limit
                else
                    return new Bound(true, 0, false, 0, true);
            }
        }
        /// <summary>
        /// Calculates the moment contribution of the steel
        /// </summary>
        /// <param name="naAxis"></param>
        /// <param name="topStrain"></param>
        /// <param name="top"></param>
        /// <param name="momentLocation"></param>
        /// <returns></returns>
        public double Moment(double naAxis, double topStrain, double top, double momentLocation)
        {
            // The lever arm is signed, so a bar below momentLocation gives a moment of opposite
            // sign to one above it.
            return this.Force(naAxis, topStrain,top) * (this.ycoord - momentLocation);
        }
        /// <summary>
        /// Calculates the axial force contribution of the steel.
        /// </summary>
        /// <param name="naAxis"></param>
        /// <param name="topStrain"></param>
        /// <param name="top"></param>
        /// <returns></returns>
        public double Force(double naAxis, double topStrain, double top)
        {
            double totalStrain = 0.0, totalStress = 0.0;
            // Section strain at the bar's height plus prestrain gives the strain the material
            // sees.
            totalStrain = Utility.Strain(naAxis, 0, top, topStrain, this.ycoord) + this.prestrain;
            totalStress = this.GetStress(totalStrain);
            return totalStress * this.area;
        }
        /// <summary>
        /// Gives force under one strain over the whole section, with prestrain optional.
        /// </summary>
        public double UniformForce(double strain, bool includePrestrain)
        {
            double total = 0, force = 0;
            if (includePrestrain)
                force = this.GetStress(strain + this.prestrain);
            else
                force = this.GetStress(strain);
            total += force * this.area;
            return total;
        }
        /// <summary>
        /// Rotates the axis based on the angle (in radians) theta
        /// </summary>
        /// <param name="basePoint"></param>
        /// <param name="theta"></param>
        /// <returns></returns>
        public Bar Rotate(TPoint basePoint, double theta)
        {
            // The stored coordinates are rotated about basePoint.
            TPoint p = new TPoint(this.xcoord, this.ycoord);
            TPoint rotated = Utility.rotateCoordinates(p, basePoint, theta);
            // Returns a new bar; this one is left as it is.
            Bar a = new Bar(this.ID, this.area, this.prestrain, rotated.x, rotated.y, this.mat);
            return a;
        }

        public bool ExceedStrainLimit(double naAxis, double topStrain, double top, bool traditional)
        {
            // As in Force, prestrain is added, since the limits are on the bar's total strain.
            double totalStrain = Utility.Strain(naAxis, 0, top, topStrain, this.ycoord) + this.prestrain;
            // Traditional mode checks only the lower limit; otherwise both limits are checked.
            if (traditional)
            {
                if (totalStrain < this.minStrain)
                    return true;
            }
            else
            {
                if (totalStrain > this.maxStrain || totalStrain < this.minStrain)
                    return true;
            }
            return false;
        }
        public double GetStress(double strain)
        {
            return this.mat.stressvsStrain(strain);
        }
    }
}
