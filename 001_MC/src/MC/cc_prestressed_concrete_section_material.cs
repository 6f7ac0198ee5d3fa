/*
 * Field-only records for confined rectangular, confined circular and unconfined concrete, and for
 * prestressing steel. Nothing here validates or derives values, so units and ranges are set by the
 * code that fills and reads them.
 */
using System.Collections.Generic;

namespace MC
{
    public class ConfinedConcreteRectangular
    {
        public string name;
        public string transType;
        public double fc;
        public double ft;
        public double esu;
        public double rox;
        public double roy;
        public double fyh;
        public bool detailedConfinemnt;
        public double inputCoefficient;
        public double As;
        public double s_clr;
        public double bc;
        public double hc;

        /// <summary>
        /// The constructor creates this empty so values can be added at once; the circular variant
        /// has no list and no constructor.
        /// </summary>
        public List<double> wi;

        public ConfinedConcreteRectangular()
        {
            this.wi = new List<double>();
        }
    }

    public class ConfinedConcreteCircular
    {
        public string name;
        public string transType;
        public double fc;
        public double ft;
        public double esu;
        public double Asp;
        public double fyh;
        public double coreDia;
        public double s;
        public bool detailedConfinemnt;
        public double inputCoefficient;
        public double As;
        public double s_clr;
    }

    public class unConfinedConcrete
    {
        public string name;
        public double fc;
        public double ft;
        public double esp;
    }

    public class PrestressingSteel
    {
        public string name;
        public string type;
        public double esu;
    }
}
