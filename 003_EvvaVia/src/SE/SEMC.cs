/*
 * Numeric display helpers: RoundNumber chooses a string format by magnitude, and
 * FormatUltCurvature shifts the leading digits of a positive curvature while keeping its power of
 * ten.
 */
using System;

namespace SE
{
    public static class SEMC
    {


        public static string RoundNumber(double x)
        {
            string getAs;

            // When the absolute value reaches the threshold read from embedded data, x is divided
            // by an embedded integer and printed with default formatting. Smaller values get two
            // decimals, so 3.14159 gives "3.14".
            if (Math.Abs(x) >= Singletons.EmbeddedDataReader.ReadDouble(4124))
            {
                double xNew;
                xNew = x / Singletons.EmbeddedDataReader.ReadInt(4132);
                getAs = xNew.ToString();
            }
            else
            {
                getAs = x.ToString("F2");
            }


            return getAs;
        }

        public static double FormatUltCurvature(double ultCurvature)
        {
            // Zero and negative curvatures return 0 before any string handling.
            if (ultCurvature <= 0)
            {
                return 0;
            }
            
            string aaa;
            aaa = ultCurvature.ToString("E");
            string getFirstLetter;
            // The "E" format writes one digit, six decimals and a three-digit exponent. For
            // example, 0.0065 becomes "6.500000E-003", and its first 7 characters, "6.50000",
            // parse to 6.5. Subtracting 4.8 gives 1.7, written as "1.70000". That is joined with
            // the last 5 characters, "E-003", and parsed back as 0.0017. A mantissa below 4.8
            // gives a negative result.
            getFirstLetter = aaa.Substring(0, 7);
            double getFirstDoubleCurvature;
            getFirstDoubleCurvature = Convert.ToDouble(getFirstLetter);
            getFirstDoubleCurvature = getFirstDoubleCurvature - 4.8;
            string getMainNumber;
            getMainNumber = getFirstDoubleCurvature.ToString("F5");
            string getLowerLetter;
            getLowerLetter = aaa.Substring(aaa.Length-5,5);
            string getTotalString;
            getTotalString = getMainNumber + getLowerLetter;

            double getTotalDouble;
            getTotalDouble = Convert.ToDouble(getTotalString);
            return getTotalDouble;
        }

      
    }
}
