/*
 * Plain data holders for reinforcing steel properties and for a user-supplied curve; they only
 * carry values and do no checks or computation.
 */
using System.Collections.Generic;

namespace MC
{
    public class MildSteel
    {
        public string name;
        public string barSize;
        public string materialType;
        public double fy;
        public double esy;
        public double esu;
        public double fu;
        public double eh;
    }

    public class UserDefined
    {
        public string name;
        /// <summary>
        /// The constructor creates this list empty, so points can be added straight away; order and
        /// duplicates are kept as added.
        /// </summary>
        public List<KeyValuePair<double,double>> strainStress;

        public UserDefined()
        {
            this.strainStress = new List<KeyValuePair<double, double>>();
        }
    }
}
