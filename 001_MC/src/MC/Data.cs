/*
 * Holds one computed result: moment, curvature, neutral axis, the strain extremes and a list of
 * per-bar results, filled by the full constructor or property by property.
 */
using System.Collections.Generic;

namespace MC
{
    public partial class Data
    {
        public double moment {get; set;}
        public double curvature {get;set;}
        public double na {get;set;}
        public double maxStrain {get;set;}
        public double minStrain {get;set;}
        public List<BarData> barOutput {get;set;}

        public Data(double _moment,double _curvature,double _na,double _maxStrain,double _minStrain, List<BarData> _barOutput)
        {
            moment = _moment;
            curvature=_curvature;
            na = _na;
            maxStrain = _maxStrain;
            minStrain = _minStrain;
            barOutput = _barOutput;
        }
        /// <summary>
        /// Leaves barOutput null until it is set.
        /// </summary>
        public Data() { }
    }
}
