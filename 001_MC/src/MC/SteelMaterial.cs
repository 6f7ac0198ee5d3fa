using System;
using System.Collections.Generic;

namespace MC
{
    /// <summary>
    /// The material curves that Analyze.BuildMaterial asks for, under the names it uses. Each gives
    /// (strain, stress) pairs ascending in strain, compression positive; all but the prestressing
    /// strand hand on to InputGeneration (their full, mirrored forms).
    /// </summary>
    public static class SteelMaterial
    {
        public static List<KeyValuePair<double, double>> UnConfinedConcrete(double fc, double ft, double esp)
        {
            return InputGeneration.UnconfinedConc_Full(fc, ft, esp);
        }

        public static List<KeyValuePair<double, double>> ConfinedConcreteCircular(double fc, double ft, double Asp, double s,
            double fyh, double esu, double coreDia, string transType, bool detailedConfinemnt, double inputCoefficient, double s_clr, double As)
        {
            return InputGeneration.ConfinedConcCircular_Full(fc, ft, Asp, s, fyh, esu, coreDia, transType, detailedConfinemnt, inputCoefficient, s_clr, As);
        }

        public static List<KeyValuePair<double, double>> ConfinedConcreteRectangular(double fc, double ft, double fyh, double esu, double rox,
            double roy, bool detailedConfinemnt, double inputCoefficient, double bc, double hc, double As, double s_clr, List<double> wi)
        {
            return InputGeneration.ConfinedConcRect_Full(fc, ft, fyh, esu, rox, roy, detailedConfinemnt, inputCoefficient, bc, hc, As, s_clr, wi);
        }

        public static List<KeyValuePair<double, double>> TrilinearSteel(double fu, double fy, double esy, double eh, double esu)
        {
            return InputGeneration.MildSteel_Full(fu, fy, esy, eh, esu);
        }

        public static List<KeyValuePair<double, double>> BilinearSteel(double moe, double fy, double fu, double esu)
        {
            return InputGeneration.BiLinear_Full(moe, fy, fu, esu);
        }

        public static List<KeyValuePair<double, double>> APISteel(string type, double esu)
        {
            return InputGeneration.APISteel_Full(type, esu);
        }

        /// <summary>
        /// Seven-wire strand, 1860 MPa grade (es in MPa): the elastic line es * strain, capped by
        /// 1860 - 0.276 / (strain - 0.007), from 0 to esu in 40 steps, mirrored into compression.
        /// </summary>
        public static List<KeyValuePair<double, double>> PrestressingSteel(double es, double esu)
        {
            List<KeyValuePair<double, double>> curvePoints = new List<KeyValuePair<double, double>>();
            for (int i = 0; i <= 40; i += 1)
            {
                double strain = esu * i / 40.0;
                double stress = es * strain;
                if (strain > 0.0075)
                {
                    stress = Math.Min(stress, 1860.0 - 0.276 / (strain - 0.007));
                }
                curvePoints.Add(new KeyValuePair<double, double>(strain, stress));
            }
            for (int i = 1; i <= 40; i += 1)
            {
                curvePoints.Insert(0, new KeyValuePair<double, double>(-curvePoints[2 * i - 1].Key, -curvePoints[2 * i - 1].Value));
            }
            return curvePoints;
        }

        /// <summary>
        /// The line through (x1, y1) and (x2, y2) at x.
        /// </summary>
        public static double ColinearTriangle(double x1, double y1, double x2, double y2, double x)
        {
            return Mathtool.Interpolate(x1, y1, x2, y2, x);
        }
    }
}
