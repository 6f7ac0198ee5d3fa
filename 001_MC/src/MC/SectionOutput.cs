/*
 * Holds one section result: moment, curvature, top and bottom strain, and lists of ShapeOutput and
 * BarOutput entries.
 */
using System.Collections.Generic;

namespace MC
{
    public class SectionOutput
    {
        /// <summary>
        /// Both lists start empty rather than null, so entries can be added at once.
        /// </summary>
        public SectionOutput()
        {
            so = new List<ShapeOutput>();
            bo = new List<BarOutput>();
        }

        public double moment;
        public double curvature;
        public double na;
        public double topStrain;
        public double botStrain;
        public List<ShapeOutput> so;
        public List<BarOutput> bo;

    }
}
