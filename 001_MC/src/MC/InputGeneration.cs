using System;
using System.Collections.Generic;
using System.Linq;

namespace MC
{
    public static class InputGeneration
    {
        #region Confined Concrete

        /// <summary>   Calculates the confinement effectiveness factor for a circular core. </summary>
        /// <param name="coreDia">  Diameter of the concrete core. </param>
        /// <param name="transType"> Confining reinforcement type. </param>
        /// <param name="s_clear">  Clear spacing of the confining reinforcement. </param>
        /// <param name="As">       Total area of longitudinal steel. </param>
        /// <returns> The confinement effectiveness factor. </returns>
        private static double GetLambdaEconf(double coreDia, string transType,  double s_clear, double As)
        {
            double ke = 0.0;
            // Core area for the diameter; the longitudinal ratio uses it and must stay below 1, or
            // the division below changes sign or divides by zero.
            double Ae = 0.25 * Math.Pow(coreDia, 2) * Math.PI;
            double rho_cc = As / Ae;
            // Exact, case-sensitive comparison. Only "C" takes the first formula; any other value,
            // null included, gets the squared effectiveness.
            if (String.Equals(transType, "C"))
            {
                // Example: s_clear = 2, coreDia = 20 gives 1 - 0.05 = 0.95 before the steel-ratio
                // correction.
                ke = 1.0 - s_clear / coreDia * 0.5;
                ke /= 1.0 - rho_cc;
            }
            else
            {
                ke = 1.0 - s_clear / coreDia * 0.5;
                ke = Math.Pow(ke, 2) / (1.0 - rho_cc);
            }

            return ke;
        }

        /// <summary>   Creates points along a circular confined concrete curve. Uses the computed
        ///             confinement effectiveness if the user does not specify a custom value. </summary>
        /// <param name="fc">       Compressive strength (ksi) of the concrete (material object). </param>
        /// <param name="ft">       Tensile strength (positive) of the concrete. </param>
        /// <param name="Asp">      Cross-sectional area of the confining reinforcement (in^2). </param>
        /// <param name="s">        Center-to-center spacing of the confining reinforcement (in). </param>
        /// <param name="fyh">      Yield stress (ksi) of the confining reinforcement. </param>
        /// <param name="esu">       Strain at which the confining reinforcement fractures in tension. </param>
        /// <param name="coreDia">  Diameter (in) of the concrete core, measured to the outside of the
        ///                         confining reinforcement. </param>
        /// <param name="transType"> Confining reinforcement type. </param>
        /// <param name="simple"> Set true if the user has specified a custom confinement effectiveness. </param>
        /// <param name="inputKe">  User-provided value of the confinement effectiveness. Ignored if simple: false. </param>
        /// <returns>   A list of stress-strain points (strain, stress). </returns>
        public static List<KeyValuePair<double, double>>
            ConfinedConcCircular(double fc, double ft, double Asp, double s, double fyh, double esu,
            double coreDia, string transType, bool simple, double inputKe, double s_clear, double As)
        {
            // A user value replaces the computed one entirely, and the geometric inputs s_clear
            // and As are then unused.
            double keRect = 0.0;
            if (simple)
            {
                keRect = inputKe;
            }
            else
            { 
                keRect = GetLambdaEconf(coreDia, transType, s_clear, As);
            }

            // Volumetric-style ratio for a circular core; it feeds both the lateral pressure and
            // the ultimate strain.
            double k2 = (2.0 * Asp) / coreDia / s; // ratio of confining reinforcement to conc core
            double fl = keRect * k2 * fyh; // lateral confining pressure
            // With fl = 0 this reduces to fc * (2.254 - 2 * 0 - 1.254) = fc, so zero confinement
            // leaves the strength unconfined.
            double fcc = fc * (2.254 * Math.Sqrt(1 + 7.94 * fl / fc) - 2.0 * fl / fc - 1.254); // confined strength
            // Example: fyh = 60, esu = 0.09, k2 = 0.01, fcc = 5.2 gives ecu = 0.004 + 1.4 * 60 *
            // 0.09 * 0.01 / 5.2, about 0.0185.
            double ecu = 0.004 + 1.4 * fyh * esu * k2 / fcc; // ultimate strain

            List<KeyValuePair<double, double>> curvePoints = new List<KeyValuePair<double, double>>();

            // With fc in ksi, fc * 1000 is psi, and 57 * sqrt(psi) gives the modulus in ksi: fc =
            // 4 gives about 3605 ksi.
            double Ec = 57.0 * Math.Sqrt(fc * 1000.0); // initial elastic modulus

            #region Tension
            if (ft > 0)
            {
                // et = -ft/Ec * 0.04. For fc = 4 ksi, Ec is about 3605 ksi, so ft = 0.5 gives et
                // of about -5.5e-6. That is under the 1e-5 cutoff, and the point collapses to (0,
                // 0).
                double et = Math.Min(-ft / Ec * 0.04, 0);
                // A tension strain this small is treated as no tension: both strain and stress
                // become zero, giving a point at the origin.
                if (-et < 0.00001)
                {
                    ft = 0;
                    et = 0;
                }
                curvePoints.Add(new KeyValuePair<double, double>(et, -ft));
            }
            #endregion Tension

            // The peak strain grows with the strength gain: fcc / fc = 1.3 gives 0.002 * 2.5 =
            // 0.005.
            double ecc = 0.002 * (1 + 5.0 * (fcc / fc - 1.0)); // strain at peak confined stress
            double Esec = fcc / ecc;

            // Ec equal to Esec would make r divide by zero below.
            if (Ec == Esec)
            {
                throw (new Exception("Error A2 (Region 2) can't equal Region 3 in InputGeneration.ConfinedConcCircular"));
            }

            // r controls the curve shape and is greater than 1 when Esec < Ec. For fc = 4, fcc =
            // 5.2: ecc = 0.005, Esec = 1040, r = 3605 / 2565, about 1.41.
            double r = Ec / (Ec - Esec);
            double n = 0.0;
            double s2 = 0.0;
            double st = 0.0;
            // 15 evenly spaced strains from 0 to 14/15 of ecu. ecu itself is never reached. At i =
            // 0, n = 0 gives stress 0, provided r > 0.
            for (int i = 0; i < 15; ++i)
            {
                st = ecu / 15 * i;
                n = st / ecc;
                s2 = r - 1.0 + Math.Pow(n, r);
                // s2 = r - 1 + n^r. A zero here would divide by zero in the stress.
                if (s2 == 0.0)
                {
                    throw (new Exception("Error Denominator can't equal  " + "0.0" + "  in InputGeneration.ConfinedConcCircular"));
                }
                curvePoints.Add(new KeyValuePair<double, double>(st, fcc * n * r / s2));
            }

            return curvePoints;
        }

        /// <summary>   Calculates confined effectiveness factor for a rectangular column. </summary>
        /// <param name="bc"> Hoop length measured to outside of transverse steel. </param>
        /// <param name="dc"> Hoop width measured to outside of transverse steel. </param>
        /// <param name="As"> Total area of longitudinal steel. </param>
        /// <param name="s_clear"> Space/clear distance between any two consecutive vertical bars. </param>
        /// <param name="wi"> A list of the distances each longitudinal bar is from center of the section. </param>
        /// <returns> keRect. </returns>
        private static double GetKeRect(double bc, double dc,
            double As, double s_clear, List<double> wi)
        {
            // Core area; bc and dc must be nonzero, and As / Ae must differ from 1.
            double Ae = bc * dc;
            double rho_c2 = As / Ae;

            double sum = 0.0;
            // Sums the squares of the listed distances. An empty list gives 0 and leaves the first
            // factor at 1.
            foreach (double di in wi)
            {
                sum += Math.Pow(di, 2);
            }

            // Product of three reduction factors divided by (1 - rho). Distances and spacings must
            // use the same length unit as bc and dc.
            double keRect = (1 - sum / 6.0 / bc / dc) *
                (1 - s_clear / 6.0 / bc) *
                (1 - s_clear / 6.0 / dc) /
                (1 - rho_c2);

            return keRect;
        }

        /// <summary>   Creates points along a rectangular confined concrete curve. Uses the computed
        ///             confinement effectiveness if the user does not specify a custom value. </summary>
        /// <param name="fc">       Compressive strength (ksi) of the concrete (material object). </param>
        /// <param name="ft">       Tensile strength (positive) of the concrete. </param>
        /// <param name="fyh">      Yield stress (ksi) of the confining reinforcement. </param>
        /// <param name="esu">       Strain at which the confining reinforcement fractures in tension. </param>
        /// <param name="rox">      Ratio of confining reinforcement by area to confined core area in the
        ///                         longitudinal (length) direction. </param>
        /// <param name="roy">      Ratio of confining reinforcement by area to confined core area in the
        ///                         transverse (width) direction. </param>
        /// <param name="simple"> Set true if the user has specified a custom confinement effectiveness. </param>
        /// <param name="inputKe">  User-provided value of the confinement effectiveness. Ignored if simple: false. </param>
        /// <returns>   A list of stress-strain points (strain, stress). </returns>
        public static List<KeyValuePair<double, double>> ConfinedConcRect(double fc, double ft, double fyh, double esu, double rox,
            double roy, bool simple, double inputKe, double bc, double dc, double As, double s_clear, List<double> wi)
        {
            double keRect = 0.0;
            if (simple)
            {
                keRect = inputKe;
            }
            else
            { 
                keRect = GetKeRect(bc, dc, As, s_clear, wi);
            }
            // The two directional ratios are added, so the confining pressure uses their sum
            // rather than each direction separately.
            double roMain = rox + roy;
            // Example: rox = roy = 0.005, ke = 0.8, fyh = 60 gives fl = 2 * 0.01 * 0.8 * 60 = 0.96
            // ksi.
            double fl = 2.0 * roMain * keRect * fyh; // lateral confining pressure
            double fcc = fc * (2.254 * Math.Sqrt(1 + 7.94 * fl / fc) - 2.0 * fl / fc - 1.254); // confined strength
            double ecu = 0.004 + 1.4 * fyh * roMain * esu / fcc; // ultimate strain

            List<KeyValuePair<double, double>> curvePoints = new List<KeyValuePair<double, double>>();

            double Ec = 57.0 * Math.Sqrt(fc * 1000.0); // initial elastic modulus
            double ecc = 0.002 * (1 + 5.0 * (fcc / fc - 1.0)); // strain at peak confined stress
            double Esec = fcc / ecc;

            if (Ec == Esec)
            {
                throw (new Exception("Error A2 (Region 2) can't equal Region 3 in InputGeneration.ConfinedConcCircular"));
            }

            double r = Ec / (Ec - Esec);
            double n = 0.0;
            double s2 = 0.0;
            double st = 0.0;

            #region Tension
            // Same tension handling as the circular curve; it runs after r is computed here, but
            // the order does not affect the points.
            if (ft > 0)
            {
                double et = Math.Min(-ft / Ec * 0.04, 0);
                if (-et < 0.00001)
                {
                    ft = 0;
                    et = 0;
                }
                curvePoints.Add(new KeyValuePair<double, double>(et, -ft));
            }
            #endregion Tension

            // Same 15-point sampling from 0 to 14/15 of ecu as the circular curve.
            for (int i = 0; i < 15; ++i)
            {
                st = ecu / 15 * i;
                n = st / ecc;
                s2 = r - 1.0 + Math.Pow(n, r);
                if (s2 == 0.0)
                {
                    throw (new Exception("Error Denominator can't equal  " + "0.0" + "  in InputGeneration.ConfinedConcCircular"));
                }
                curvePoints.Add(new KeyValuePair<double, double>(st, fcc * n * r / s2));
            }

            return curvePoints;
        }
        #endregion Confined Concrete

        /// <summary>   Creates 3 points along a bilinear steel curve. </summary>
        /// <param name="moe">  Modulus of elasticity, E, in stress units. </param>
        /// <param name="fy">   Yield stress (ksi) of the steel. </param>
        /// <param name="fu">   Ultimate strength of steel. </param>
        /// <param name="eu">    Ultimate strain of the steel. </param>
        /// <returns>   A list of stress-strain points (strain, stress). </returns>
        public static List<KeyValuePair<double, double>> BiLinear(double moe, double fy, double fu, double eu)
        {
            // Three points: origin, yield at fy / moe, and ultimate at (eu, fu). moe must be
            // nonzero.
            double strain = 0, stress = 0;
            List<KeyValuePair<double, double>> curvePoints = new List<KeyValuePair<double, double>>();
            // 0
            curvePoints.Add(new KeyValuePair<double, double>(strain, stress));
            // 1
            strain = fy / moe;
            stress = fy;
            curvePoints.Add(new KeyValuePair<double, double>(strain, stress));
            // 2
            strain = eu;
            stress = fu;
            curvePoints.Add(new KeyValuePair<double, double>(strain, stress));

            return curvePoints;
        }

        /// <summary>   Prepends a negative mirror image of the bilinear curve points. </summary>
        /// <param name="moe">  Modulus of elasticity, E, in stress units. </param>
        /// <param name="fy">   Yield stress (ksi) of the steel. </param>
        /// <param name="fu">   Ultimate strength of steel. </param>
        /// <param name="eu">    Ultimate strain of the steel. </param>
        /// <returns>   A list of full stress-strain points (strain, stress). </returns>
        public static List<KeyValuePair<double, double>> BiLinear_Full(double moe, double fy, double fu, double eu)
        {
            List<KeyValuePair<double, double>> result = BiLinear(moe, fy, fu, eu);

            List<KeyValuePair<double, double>> fullResult = new List<KeyValuePair<double, double>>();
            foreach (KeyValuePair<double, double> point in result)
            {
                fullResult.Add(new KeyValuePair<double, double>(point.Key, point.Value));
            }
            // Iterates over the copy, not over result, because inserting into a list while
            // enumerating it throws. Each point goes in at index 0, so the last positive point
            // ends up first and the negative branch runs in ascending strain order, e.g.
            // (0.002,60),(0.1,75) gives (-0.1,-75),(-0.002,-60),(0,0),(0.002,60),(0.1,75).
            foreach (KeyValuePair<double, double> point in fullResult)
            {
                // The origin is skipped so the mirrored curve holds a single zero-strain point.
                if (point.Key != 0)
                {
                    result.Insert(0, new KeyValuePair<double, double>(-point.Key, -point.Value));
                }
            }

            return result;
        }

        /// <summary>   Inserts a zero-stress point and a (0,0) point at the beginning of the circular
        ///             confined concrete curve. </summary>
        /// <param name="fc">       Compressive strength (ksi) of the concrete (material object). </param>
        /// <param name="ft">       Tensile strength (positive) of the concrete. </param>
        /// <param name="Asp">      Cross-sectional area of the confining reinforcement (in^2). </param>
        /// <param name="s">        Center-to-center spacing of the confining reinforcement (in). </param>
        /// <param name="fyh">      Yield stress (ksi) of the confining reinforcement. </param>
        /// <param name="esu">       Strain at which the confining reinforcement fractures in tension. </param>
        /// <param name="coreDia">  Diameter (in) of the concrete core, measured to the outside of the
        ///                         confining reinforcement. </param>
        /// <param name="transType"> Confining reinforcement type. </param>
        /// <param name="simple"> Set true if the user has specified a custom confinement effectiveness. </param>
        /// <param name="inputKe">  User-provided value of the confinement effectiveness. Ignored if simple: false. </param>
        /// <returns>   A list of full stress-strain points (strain, stress). </returns>
        public static List<KeyValuePair<double, double>> ConfinedConcCircular_Full(double fc, double ft, double Asp, double s,
            double fyh, double esu, double coreDia, string transType, bool simple, double inputKe, double s_clear, double As)
        {
            List<KeyValuePair<double, double>> result = ConfinedConcCircular(fc, ft, Asp, s, fyh, esu, coreDia, transType, simple, inputKe, s_clear, As);

            // result[0] is either the tension point, with strain of zero or below, or the
            // zero-strain compression point, so Key > 0 depends on that first strain only.
            KeyValuePair<double, double> first = result[0];
            if (first.Key > 0)
            {
                result.Insert(0, new KeyValuePair<double, double>(result[0].Key, 0.0));
                result.Insert(0, new KeyValuePair<double, double>(0.0, 0.0));
            }
            return result;
        }

        /// <summary>   Inserts a zero-stress point and a (0,0) point at the beginning of the rectangular
        ///             confined concrete curve. </summary>
        /// <param name="fc">       Compressive strength (ksi) of the concrete (material object). </param>
        /// <param name="ft">       Tensile strength (positive) of the concrete. </param>
        /// <param name="fyh">      Yield stress (ksi) of the confining reinforcement. </param>
        /// <param name="esu">       Strain at which the confining reinforcement fractures in tension. </param>
        /// <param name="rox">      Ratio of confining reinforcement by area to confined core area in the
        ///                         longitudinal (length) direction. </param>
        /// <param name="roy">      Ratio of confining reinforcement by area to confined core area in the
        ///                         transverse (width) direction. </param>
        /// <param name="simple"> Set true if the user has specified a custom confinement effectiveness. </param>
        /// <param name="inputKe">  User-provided value of the confinement effectiveness. Ignored if simple: false. </param>
        /// <returns>   A list of full stress-strain points (strain, stress). </returns>
        public static List<KeyValuePair<double, double>> ConfinedConcRect_Full(double fc, double ft, double fyh, double esu, double rox,
            double roy, bool simple, double inputKe, double bc, double dc, double As, double s_clear, List<double> wi)
        {
            List<KeyValuePair<double, double>> result = ConfinedConcRect(fc, ft, fyh, esu, rox, roy, simple, inputKe, bc, dc, As, s_clear, wi);

            KeyValuePair<double, double> first = result[0];
            if (first.Key > 0)
            {
                result.Insert(0, new KeyValuePair<double, double>(result[0].Key, 0.0));
                result.Insert(0, new KeyValuePair<double, double>(0.0, 0.0));
            }
            return result;
        }

        /// <summary>   Creates points along an unconfined concrete curve. </summary>
        /// <param name="fc">       Compressive strength (ksi) of the concrete (material object). </param>
        /// <param name="ft">       Tensile strength (positive) of the concrete. </param>
        /// <param name="spallStrain">  Strain at which the curve truncates, due to spalling concrete. </param>
        /// <returns>   A list of stress-strain points (strain, stress). </returns>
        public static List<KeyValuePair<double, double>> UnconfinedConc(double fc, double ft, double spallStrain)
        {
            double Ec = 57.0 * Math.Sqrt(fc * 1000.0);
            // Peak strain is fixed at 0.002, so Esec = fc / 0.002; fc = 4 gives 2000 against Ec of
            // about 3605.
            double eco = 0.002;
            double Esec = fc / eco;

            if (Ec == Esec)
            {
                throw (new Exception("Error A2 (Region 2) can't equal Region 3 in InputGeneration.ConfinedConcCircular"));
            }

            double r = Ec / (Ec - Esec);

            double n = 0.0;
            double s2 = 0.0;
            double st = 0.0;

            List<KeyValuePair<double, double>> curvePoints = new List<KeyValuePair<double, double>>();

            if (ft > 0)
            {
                // Uses a smaller factor than the confined curves, and the clamp below keeps the
                // tension strain no more negative than -0.001.
                double et = Math.Min(-ft / Ec * 0.0250, 0);
                et = Math.Max(et, -0.001);
                curvePoints.Add(new KeyValuePair<double, double>(et, -ft));
            }

            // 20 strains from 0 to 19/20 of 2 * eco (0 to 0.0038), then a zero-stress point at
            // spallStrain drops the curve to zero.
            for (int i = 0; i < 20; ++i)
            {
                st = 2.0 * eco / 20.0 * i;
                n = st / eco;
                s2 = r - 1.0 + Math.Pow(n, r);
                if (s2 == 0.0)
                {
                    throw (new Exception("Error Denominator can't equal  " + "0.0" + "  in InputGeneration.ConfinedConcCircular"));
                }
                curvePoints.Add(new KeyValuePair<double, double>(st, fc * n * r / s2));
            }
            // spallStrain should exceed 0.0038 to keep strains in ascending order.
            curvePoints.Add(new KeyValuePair<double, double>(spallStrain, 0.0));

            return curvePoints;
        }

        /// <summary>   Inserts a zero-stress point and a (0,0) point at the beginning of the unconfined
        ///             concrete curve. </summary>
        /// <param name="fc">       Compressive strength (ksi) of the concrete (material object). </param>
        /// <param name="ft">       Tensile strength (positive) of the concrete. </param>
        /// <param name="spallStrain">  Strain at which the curve truncates, due to spalling concrete. </param>
        /// <returns>   A list of full stress-strain points (strain, stress). </returns>
        public static List<KeyValuePair<double, double>> UnconfinedConc_Full(double fc, double ft, double spallStrain)
        {
            List<KeyValuePair<double, double>> result = UnconfinedConc(fc, ft, spallStrain);

            KeyValuePair<double, double> first = result[0];
            if (first.Key > 0)
            {
                result.Insert(0, new KeyValuePair<double, double>(result[0].Key, 0.0));
                result.Insert(0, new KeyValuePair<double, double>(0.0, 0.0));
            }

            return result;
        }

        /// <summary>   Creates points along the prestressing steel curve. </summary>
        /// <param name="ustrength">    Ultimate stress of the longitudinal reinforcement. </param>
        /// <param name="ustrain">      Ultimate strain of the longitudinal reinforcement. </param>
        /// <returns>   A list of stress-strain points (strain, stress). </returns>
        public static List<KeyValuePair<double, double>> PreSteel(double ustrength, double ustrain)
        {
            double strain = 0.0;
            double stress = 0.0;

            List<KeyValuePair<double, double>> curvePoints = new List<KeyValuePair<double, double>>();


            // Chooses the branch by exact floating-point equality, so only a value of exactly 0.1
            // takes the first branch.
            if (ustrength == 0.1)
            {
                // Holds a strain step, and inside the loops the variable named stress carries
                // strain. Here 20 steps of 0.0005 reach a strain of 0.01 on a line of slope 210.
                strain = 0.01 / 20;
                for (int j = 1; j <= 20; j += 1)
                {
                    stress = j * strain;
                    curvePoints.Add(new KeyValuePair<double, double>(stress, 210.0 * stress));
                }
                // i runs 2, 4, ..., 42 (21 points), starting past the last elastic strain (20 *
                // strain) and stopping at 42/44 of the way to ustrain, so ustrain itself is not
                // produced.
                for (int i = 2; i <= 42; i += 2)
                {
                    stress = 20 * strain + i * (ustrain - 20 * strain) / 44.0;
                    // Guards the division in the else branch, where the strain itself is the
                    // denominator.
                    if (stress == 0.0)
                    {
                        throw (new Exception("Error Denominator can't equal  " + "0.0" + "  in InputGeneration.ConfinedConcCircular"));
                    }
                    curvePoints.Add(new KeyValuePair<double, double>(stress, 7.6 - 0.00922 / (stress - 0.004263)));
                }
            }
            else
            {
                // 20 steps of 0.0008 reach a strain of 0.016 on a line of slope 280.
                strain = 0.01 / 12.5;
                for (int j = 1; j <= 20; j += 1)
                {
                    stress = j * strain;
                    curvePoints.Add(new KeyValuePair<double, double>(stress, 280.0 * stress));
                }
                for (int i = 2; i <= 42; i += 2)
                {
                    stress = 20 * strain + i * (ustrain - 20 * strain) / 44.0;
                    if (stress == 0.0)
                    {
                        throw (new Exception("Error Denominator can't equal  " + "0.0" + "  in InputGeneration.ConfinedConcCircular"));
                    }
                    curvePoints.Add(new KeyValuePair<double, double>(stress, 7.6 - 0.00886 / (stress)));
                }
            }
            return curvePoints;
        }

        /// <summary>   Prepends a negative mirror image of the input curve points. </summary>
        /// <param name="ustrength">    Ultimate stress of the longitudinal reinforcement. </param>
        /// <param name="ustrain">      Ultimate strain of the longitudinal reinforcement. </param>
        /// <returns>   A list of full stress-strain points (strain, stress). </returns>
        public static List<KeyValuePair<double, double>> PreSteel_Full(double ustrength, double ustrain)
        {
            List<KeyValuePair<double, double>> result = PreSteel(ustrength, ustrain);
            List<KeyValuePair<double, double>> fullResult = new List<KeyValuePair<double, double>>();

            foreach (KeyValuePair<double, double> point in result)
            {
                fullResult.Add(new KeyValuePair<double, double>(point.Key, point.Value));
            }
            foreach (KeyValuePair<double, double> point in fullResult)
            {
                if (point.Key != 0)
                {
                    result.Insert(0, new KeyValuePair<double, double>(-point.Key, -point.Value));
                }
            }

            return result;
        }

        /// <summary>   Creates points along a mild steel curve with strain hardening. </summary>
        /// <param name="uStrength">    Ultimate stress of the longitudinal reinforcement. </param>
        /// <param name="yStrength">    Yield stress of the longitudinal reinforcement. </param>
        /// <param name="yStrain">      Yield strain of the longitudinal reinforcement. </param>
        /// <param name="hStrain">      Strain at the start of strain hardening of the longitudinal
        ///                             reinforcement. </param>
        /// <param name="uStrain">      Ultimate strain of the longitudinal reinforcement. </param>
        /// <returns>   A list of stress-strain points (strain, stress). </returns>
        public static List<KeyValuePair<double, double>> MildSteel(double uStrength, double yStrength,
            double yStrain, double hStrain, double uStrain)
        {
            double strain = 0.0;
            double stress = 0.0;
            List<KeyValuePair<double, double>> curvePoints = new List<KeyValuePair<double, double>>();

            // Elastic line up to yield, then a flat plateau at yStrength until hStrain, where
            // hardening starts.
            curvePoints.Add(new KeyValuePair<double, double>(0, 0));
            // first one - elastic
            curvePoints.Add(new KeyValuePair<double, double>(yStrain, yStrength));
            // second one - yield
            curvePoints.Add(new KeyValuePair<double, double>(hStrain, yStrength));

            double b_ = uStrain - hStrain;
            // b_ is the hardening strain range and must be nonzero, since R divides by its square.
            double R = (uStrength / yStrength * Math.Pow(30.0 * b_ + 1, 2) - 60.0 * b_ - 1.0) / 15.0 / Math.Pow(b_, 2);

            // i/1000 runs 0, 0.004, ..., 1 (251 points), so strain runs from hStrain to
            // uStrain.
            for (int i = 0; i <= 1000; i += 4)
            {
                strain = hStrain + i * (uStrain - hStrain) / 1000.0;
                // Checks denominators that can reach zero, so a zero term fails with an exception
                // instead of producing Infinity or NaN.
                if (30 * (strain - hStrain) + 1 == 0 || 60.0 * b_ + 1 == 0)
                {
                    throw (new Exception("Error Denominator can't equal  " + "0.0" + "  in InputGeneration.ConfinedConcCircular"));
                }
                // At strain = hStrain the first term is 1 and the second is 0, so the hardening
                // branch starts at yStrength; at uStrain it reaches uStrength.
                stress = yStrength * ((R * (strain - hStrain) + 2) / (60 * (strain - hStrain) + 2) + (strain - hStrain) * (60 - R) / 2.0 / Math.Pow(30.0 * b_ + 1, 2));
                curvePoints.Add(new KeyValuePair<double, double>(strain, stress));
            }
            return curvePoints;
        }

        /// <summary>   Prepends a negative mirror image of the input curve points. </summary>
        /// <param name="uStrength">    Ultimate stress of the longitudinal reinforcement. </param>
        /// <param name="yStrength">    Yield stress of the longitudinal reinforcement. </param>
        /// <param name="yStrain">      Yield strain of the longitudinal reinforcement. </param>
        /// <param name="hStrain">      Strain at the start of strain hardening of the longitudinal
        ///                             reinforcement. </param>
        /// <param name="uStrain">      Ultimate strain of the longitudinal reinforcement. </param>
        /// <returns>   A list of full stress-strain points (strain, stress). </returns>
        public static List<KeyValuePair<double, double>> MildSteel_Full(double uStrength, double yStrength,
            double yStrain, double hStrain, double uStrain)
        {
            List<KeyValuePair<double, double>> result = MildSteel(uStrength, yStrength, yStrain, hStrain, uStrain);

            List<KeyValuePair<double, double>> fullResult = new List<KeyValuePair<double, double>>();
            foreach (KeyValuePair<double, double> point in result)
            {
                fullResult.Add(new KeyValuePair<double, double>(point.Key, point.Value));
            }
            foreach (KeyValuePair<double, double> point in fullResult)
            {
                if (point.Key != 0)
                {
                    result.Insert(0, new KeyValuePair<double, double>(-point.Key, -point.Value));
                }
            }

            return result;
        }

        /// <summary>   For a given type of steel and a desired ultimate strain, returns
        ///             a complete stress-strain curve. </summary>
        /// <param name="type">     Type of steel. Only 4 available. They are not all the same, but are similar. </param>
        /// <param name="esu"> Maximum strain value of the returned stress-strain curve. </param>
        /// <returns>   A list of stress-strain points (strain, stress), or null for an unknown type. </returns>
        public static List<KeyValuePair<double, double>> APISteel(string type, double esu)
        {
            List<KeyValuePair<double, double>> curvePoints = new List<KeyValuePair<double, double>>();

            // Each name must keep the same position as its values in A, Su and E.
            List<string> s = new List<string>();
            s.Add("AP 4,216 - 8.33");
            s.Add("AP 5,250 - 9.23");
            s.Add("AP 5,250 - 10.50");
            s.Add("AP 5,250 - 11.76");
            List<string> types = s;

            List<double> s2 = new List<double>();
            s2.Add(4216.0);
            s2.Add(5250.0);
            s2.Add(5250.0);
            s2.Add(5250.0);
            List<double> A = s2;

            List<double> s3 = new List<double>();
            s3.Add(6088.0);
            s3.Add(7250.0);
            s3.Add(7250.0);
            s3.Add(7250.0);
            List<double> Su = s3;

            List<double> s4 = new List<double>();
            s4.Add(99000.0);
            s4.Add(110400.0);
            s4.Add(110400.0);
            s4.Add(110400.0);
            List<double> E = s4;

            int index = -1;
            // Match is exact and case-sensitive on the whole name. The four lists are parallel, so
            // an index found in types also selects A, Su and E.
            for (int i = 0; i < 4; ++i)
            {
                if (String.Equals(types[i], type))
                {
                    index = i;
                    break;
                }
            }
            if (index == -1)
            {
                return null;
            }
            double A_ = A[index];
            double Su_ = Su[index];
            double E_ = E[index];

            double stress = 0.0;
            double strain = 0.0;
            double fu = 0.0;
            // Quarter steps of A_ below it, e.g. 4216 / 4 = 1054.
            double dStress = A_ / 4.0;

            // Points at 0, 1/4, 1/2 and 3/4 of A_; the j = 0 point is the origin.
            for (int j = 0; j < 4; ++j)
            {
                stress = j * dStress;
                // Strain is the elastic part stress/28500 scaled by a power term in stress/A_.
                // With exponents this large the term stays near zero below A_ and rises very
                // steeply above it.
                strain = stress / 28500.0 * (1.0 + Su_ / (E_ + 1.0) * Math.Pow(stress / A_, E_));
                curvePoints.Add(new KeyValuePair<double, double>(strain, stress));
            }
            stress = A_;
            strain = stress / 28500.0 * (1.0 + Su_ / (E_ + 1.0) * Math.Pow(stress / A_, E_));
            curvePoints.Add(new KeyValuePair<double, double>(strain, stress));
            // Scans stress upward in whole steps of 1.0 until the curve's strain reaches esu; fu
            // is then the last step whose strain was still below esu. If esu is not above the
            // strain at A_, the loop never runs and fu comes out as A_ - 1.
            while (strain < esu)
            {
                stress += 1.0;
                strain = stress / 28500.0 * (1.0 + Su_ / (E_ + 1.0) * Math.Pow(stress / A_, E_));
            }
            fu = stress - 1.0;
            double dif = (fu - A_) / 4.0;
            // Four points from A_ up to fu, the last one (k = 4) landing exactly on fu at its
            // computed strain.
            for (int k = 1; k < 5; ++k)
            {
                stress = A_ + k * dif;
                strain = stress / 28500.0 * (1.0 + Su_ / (E_ + 1.0) * Math.Pow(stress / A_, E_));
                curvePoints.Add(new KeyValuePair<double, double>(strain, stress));
            }
            stress = fu;
            // Closes the curve at exactly esu, so the returned strain range always ends at the
            // requested maximum, repeating fu as its stress.
            curvePoints.Add(new KeyValuePair<double, double>(esu, stress));
            return curvePoints;
        }

        /// <summary>   Prepends a negative mirror image of the catalogued steel curve points. </summary>
        /// <param name="type">     Type of steel. </param>
        /// <param name="esu"> Maximum strain value of the returned stress-strain curve. </param>
        /// <returns>   A list of full stress-strain points (strain, stress). </returns>
        public static List<KeyValuePair<double, double>> APISteel_Full(string type, double esu)
        {
            List<KeyValuePair<double, double>> result = APISteel(type, esu);

            List<KeyValuePair<double, double>> fullResult = new List<KeyValuePair<double, double>>();
            foreach (KeyValuePair<double, double> point in result)
            {
                fullResult.Add(new KeyValuePair<double, double>(point.Key, point.Value));
            }
            // Same copy-then-prepend mirror as BiLinear_Full. result is null when type is not one
            // of the four catalogued names, so type must be one of them.
            foreach (KeyValuePair<double, double> point in fullResult)
            {
                if (point.Key != 0)
                {
                    result.Insert(0, new KeyValuePair<double, double>(-point.Key, -point.Value));
                }
            }

            return result;
        }
    }
}
