/*
 * Converts values between two compound unit strings written as "a/b". The constructor turns each
 * half into one multiplier, and the methods then scale quantities with those two numbers. It
 * builds a table of unit pairs with a parallel list of factors and matches the lowercased from and
 * to strings half by half against it. Each conversion method combines the first-half factor and
 * the second-half factor with the power its quantity needs. The methods share only those two
 * fields, so after construction they can be called in any order.
 */
using System;
using System.Collections.Generic;
using Support;
namespace MC
{
    public class UnitConvert
    {
        /// <summary>
        /// Lowercased copies of the constructor arguments. Lowercasing lets mixed-case input match
        /// the all-lowercase table keys.
        /// </summary>
        string units1, units2;
        /// <summary>
        /// unitmul1 holds the factor found for the text before the slash and unitmul2 the factor
        /// for the text after it. Each stays 1 when no row matches.
        /// </summary>
        double unitmul1, unitmul2;
        /// <summary>
        /// Row i of this table uses facts[i] as its factor, so both lists must keep the same order
        /// and the same length, 32 here.
        /// </summary>
        List<KeyValuePair<string, string>> knownunits;
        List<double> facts;
        public UnitConvert(string _fromUnit, string _toUnit)
        {
            units1 = _fromUnit.ToLower();
            units2 = _toUnit.ToLower();
            knownunits = new List<KeyValuePair<string, string>>();
            facts = new List<double>();
            facts.Add(1000);
            facts.Add(0.4535924);
            facts.Add(0.3048);
            facts.Add(0.0254);
            facts.Add(2.54);
            facts.Add(1.0e-3);
            facts.Add(1.0e3);
            facts.Add(4.88242764);
            facts.Add(0.2923877296);
            facts.Add(2.59);
            facts.Add(0.09290304);
            facts.Add(1.0e-3);
            facts.Add(1.0e3);
            // The remaining factors are read from a binary table at fixed offsets that step by 8.
            facts.Add(BinaryTableReader.ReadDouble(6824));
            facts.Add(BinaryTableReader.ReadDouble(6832));
            facts.Add(BinaryTableReader.ReadDouble(6840));
            knownunits.Add(new KeyValuePair<string, string>("mmm", "mmm"));
            knownunits.Add(new KeyValuePair<string, string>("mmm", "mmk"));
            knownunits.Add(new KeyValuePair<string, string>("mmm", "in"));
            knownunits.Add(new KeyValuePair<string, string>("mmm", "ft"));
            knownunits.Add(new KeyValuePair<string, string>("in", "in"));
            knownunits.Add(new KeyValuePair<string, string>("in", "mmk"));
            knownunits.Add(new KeyValuePair<string, string>("in", "mmm"));
            knownunits.Add(new KeyValuePair<string, string>("in", "ft"));
            knownunits.Add(new KeyValuePair<string, string>("ft", "ft"));
            knownunits.Add(new KeyValuePair<string, string>("ft", "mmk"));
            knownunits.Add(new KeyValuePair<string, string>("ft", "mmm"));
            knownunits.Add(new KeyValuePair<string, string>("ft", "in"));
            knownunits.Add(new KeyValuePair<string, string>("mmk", "mmk"));
            knownunits.Add(new KeyValuePair<string, string>("mmk", "mmm"));
            knownunits.Add(new KeyValuePair<string, string>("mmk", "in"));
            knownunits.Add(new KeyValuePair<string, string>("mmk", "ft"));
            knownunits.Add(new KeyValuePair<string, string>("mm", "mm"));
            knownunits.Add(new KeyValuePair<string, string>("mm", "cm"));
            knownunits.Add(new KeyValuePair<string, string>("mm", "m"));
            knownunits.Add(new KeyValuePair<string, string>("mm", "in"));
            knownunits.Add(new KeyValuePair<string, string>("cm", "cm"));
            knownunits.Add(new KeyValuePair<string, string>("cm", "mm"));
            knownunits.Add(new KeyValuePair<string, string>("cm", "m"));
            knownunits.Add(new KeyValuePair<string, string>("cm", "in"));
            knownunits.Add(new KeyValuePair<string, string>("m", "m"));
            knownunits.Add(new KeyValuePair<string, string>("m", "in"));
            knownunits.Add(new KeyValuePair<string, string>("m", "mm"));
            knownunits.Add(new KeyValuePair<string, string>("m", "cm"));
            // This repeats the in/in pair at index 4. Because the loop keeps the last match, the
            // factor at index 28 is the one used for that pair.
            knownunits.Add(new KeyValuePair<string, string>("in", "in"));
            knownunits.Add(new KeyValuePair<string, string>("in", "m"));
            knownunits.Add(new KeyValuePair<string, string>("in", "mm"));
            knownunits.Add(new KeyValuePair<string, string>("in", "cm"));
            // These 16 factors pair with table rows 16 through 31, so adding or removing a row
            // above means shifting both lists together.
            facts.Add(BinaryTableReader.ReadDouble(6848));
            facts.Add(BinaryTableReader.ReadDouble(6856));
            facts.Add(BinaryTableReader.ReadDouble(6864));
            facts.Add(BinaryTableReader.ReadDouble(6872));
            facts.Add(BinaryTableReader.ReadDouble(6880));
            facts.Add(BinaryTableReader.ReadDouble(6888));
            facts.Add(BinaryTableReader.ReadDouble(6896));
            facts.Add(BinaryTableReader.ReadDouble(6904));
            facts.Add(BinaryTableReader.ReadDouble(6912));
            facts.Add(BinaryTableReader.ReadDouble(6920));
            facts.Add(BinaryTableReader.ReadDouble(6928));
            facts.Add(BinaryTableReader.ReadDouble(6936));
            facts.Add(BinaryTableReader.ReadDouble(6944));
            facts.Add(BinaryTableReader.ReadDouble(6952));
            facts.Add(BinaryTableReader.ReadDouble(6960));
            facts.Add(BinaryTableReader.ReadDouble(6968));
            // Both strings must contain a slash. Without one, index 1 is out of range and the
            // constructor throws before any lookup. Text after a second slash is ignored.
            string[] fza = units1.Split('/');
            string fz1 = fza[0];
            string fz2 = fza[1];
            string[] tza = units2.Split('/');
            string tz1 = tza[0];
            string tz2 = tza[1];
            unitmul1 = 1; unitmul2 = 1;
            // Each half is matched against every row on its own, and a later match overwrites an
            // earlier one. For example, "in/mm" to "in/cm" takes unitmul1 from row 28, not row 4,
            // and unitmul2 from row 17.
            for(int i=0;i<knownunits.Count;i++)
            {
                KeyValuePair<string, string> ku_i = knownunits[i];
                if (fz1 == ku_i.Key)
                {
                    ku_i = knownunits[i];
                    if (tz1 == ku_i.Value)
                        unitmul1 = facts[i];
                }
                ku_i = knownunits[i];
                if (fz2 == ku_i.Key)
                {
                    ku_i = knownunits[i];
                    if (tz2 == ku_i.Value)
                        unitmul2 = facts[i];
                }
            }
            // A product of 1 is treated as failure. That covers both halves unmatched, but also
            // any matches whose factors multiply to 1. A single matched half whose factor is not 1
            // passes.
            if ((unitmul1 * unitmul2) == 1)
                throw new UnitConversionException("Unit conversion failed.");
        }
        /// <summary>
        /// Length scales once by the second-half factor.
        /// </summary>
        public double Length(double length)
        {
            return length * unitmul2;
        }
        /// <summary>
        /// Area uses the second power of the factor and Inertia below the fourth. With unitmul2 =
        /// 2, Area(3) gives 12 and Inertia(1) gives 16.
        /// </summary>
        public double Area(double area)
        {
            return area * Math.Pow(unitmul2, 2);
        }
        public double Inertia(double inertia)
        {
            return inertia * Math.Pow(unitmul2, 4);
        }
        /// <summary>
        /// Curvature divides by the length factor. With unitmul2 = 2, Curvature(6) gives 3.
        /// </summary>
        public double Curvature(double curvature)
        {
            return curvature / unitmul2;
        }
        /// <summary>
        /// Moment multiplies the first-half factor by one power of the length factor.
        /// </summary>
        public double Moment(double moment)
        {
            return moment * unitmul2 * unitmul1;
        }
        /// <summary>
        /// Force uses only the first-half factor.
        /// </summary>
        public double Force(double force)
        {
            return force * unitmul1;
        }
        /// <summary>
        /// Stress is the first-half factor over the squared length factor. With unitmul1 = 1000 and
        /// unitmul2 = 10, Stress(5) gives 50.
        /// </summary>
        public double Stress(double stress)
        {
            return stress * unitmul1 / Math.Pow(unitmul2, 2);
        }
    }
}
