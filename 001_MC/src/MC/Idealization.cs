/*
 * Reduces a moment–curvature history (mo.secOutput, one SectionOutput per step with curvature,
 * moment, top strain and neutral-axis depth) to a four-point idealized curve. The four points are
 * the start point, a yield point, the point where the elastic line reaches a plateau moment, and
 * the plateau end at the requested ultimate curvature. IdealizationApplicability validates the
 * history first. FindConcreteYield, FindSteelYield and FindNominalStrength each find the first
 * step that crosses a strain threshold, and the curve builders interpolate between that step and
 * the one before it. IdealizedCurve_MOTEMS takes its plateau at a fixed top strain, while
 * IdealizedCurve_AASHTO uses CurveArea to test candidate plateau moments; IdealizationCalculate
 * picks a builder from a criteria string.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace MC
{
    /// <summary>
    /// Holds no state between calls: every member but the empty constructor is static, and the
    /// fields are constants.
    /// </summary>
    public class Idealization
    {
        /// <summary>
        /// Top-strain threshold that FindConcreteYield searches for, and the strain at which point
        /// A is interpolated.
        /// </summary>
        private const double currentYield = 0.002;
        /// <summary>
        /// Top-strain threshold used by FindNominalStrength and for interpolating the plateau
        /// moment in IdealizedCurve_MOTEMS.
        /// </summary>
        private const double currentMax = 0.004;
        /// <summary>
        /// Number of equal steps between the lowest and highest post-yield moment in
        /// IdealizedCurve_AASHTO, which gives 101 candidate plateau moments.
        /// </summary>
        private const int maxNumberOfPoints = 100;

        public Idealization()
        { }

        /// <summary>
        /// Returns the index of the first step where the strain at the bar with the smallest y,
        /// plus the first bar's prestrain, is at or below yieldStrain, or -1 if no step gets there;
        /// index 0 can be returned. The bar depth and the reference coordinate come from step 0
        /// only and are then applied to every step.
        /// </summary>
        public static int FindSteelYield(MCOutput mo, double yieldStrain)
        {
            List<BarOutput> longBars = new List<BarOutput>();
            longBars = mo.secOutput[0].bo;
            double nAxis = mo.secOutput[0].so[0].topCoord;

            double top = longBars[0].y;
            double prestrain = longBars[0].prestrain;
            foreach(BarOutput b in longBars)
            {
                if (b.y < top)
                {
                    top = b.y;
                }
            }

            for (int i = 0; i < mo.secOutput.Count; i++)
            {
                // Strain at the extreme bar is interpolated linearly over depth. It equals
                // topStrain at nAxis and 0 at the neutral axis, nAxis - na.
                double ec = Methods.Linterpolate(nAxis, mo.secOutput[i].topStrain, nAxis - mo.secOutput[i].na, 0.0, top);
                // Uses the first bar's prestrain for all bars; IdealizationApplicability is what
                // rejects sections whose bars differ.
                if (ec + prestrain <= yieldStrain)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Returns the first step whose top strain is at least currentMax, or -1 if none is.
        /// </summary>
        public static int FindNominalStrength(MCOutput mo)
        {
            for (int i = 0; i < mo.secOutput.Count; i++)
            {
                if (mo.secOutput[i].topStrain >= currentMax)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Works the same way as FindNominalStrength but with the lower threshold currentYield.
        /// </summary>
        public static int FindConcreteYield(MCOutput mo)
        {
            for (int i = 0; i < mo.secOutput.Count; i++)
            {
                if (mo.secOutput[i].topStrain >= currentYield)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the signed area between the post-yield curve and the horizontal line at moment,
        /// minus the triangle between the start–yield line and that same line. Area above the line
        /// counts as positive and area below as negative, so IdealizedCurve_AASHTO looks for the
        /// moment whose result is nearest zero. The curve is made of the sections with curvature
        /// from yield.x up to, but not including, ultimate.x, closed by the ultimate point; the
        /// yield point itself is not added.
        /// </summary>
        public static double CurveArea(MCOutput mo, TPoint start, TPoint yield, TPoint ultimate, double moment)
        {
            List<TPoint> curves = new List<TPoint>();
            foreach (SectionOutput s in mo.secOutput)
            {
                // Only points from the yield curvature up to the ultimate curvature count toward
                // the post-yield area; the curve ends at the ultimate point itself.
                if (yield.x <= s.curvature && s.curvature < ultimate.x)
                {
                    curves.Add(new TPoint(s.curvature, s.moment));
                }
            }
            curves.Add(ultimate);
            int points = curves.Count;
            double area = 0;

            // Curvature where the straight line from start to yield reaches the trial moment;
            // areaB is the triangle from there to the yield point, bounded by the trial moment,
            // and it is negative when the trial moment lies above yield.y.
            double curvatureAtMoment = Methods.Linterpolate(start.y, start.x, yield.y, yield.x, moment);
            double areaB = 0.5 * Math.Abs(yield.x - curvatureAtMoment) * (yield.y - moment);
            for (int i = 0; i < points - 1; i++)
            {
                double areaSegment = 0.0;

                // A non-negative product means both ends lie on the same side of the line or touch
                // it, so a trapezoid gives the area; e.g. (1,14) and (3,16) against moment 12 give
                // 0.5*2*(14+16-24) = 6.
                if ((curves[i].y - moment) * (curves[i + 1].y - moment) >= 0.0)
                {
                    areaSegment = 0.5 * Math.Abs(curves[i].x - curves[i + 1].x) * (curves[i].y + curves[i + 1].y - 2.0 * moment);
                }
                else
                {
                    // Here the segment crosses the line: moment2 is the curvature at the crossing,
                    // and the two triangles take opposite signs; e.g. (1,10) and (3,14) against 12
                    // cross at curvature 2, giving -1 + 1 = 0.
                    double moment2 = Methods.Linterpolate(curves[i].y, curves[i].x, curves[i + 1].y, curves[i + 1].x, moment);
                    areaSegment = 0.5 * Math.Abs(curves[i].x - moment2) * (curves[i].y - moment) + 0.5 * Math.Abs(curves[i + 1].x - moment2) * (curves[i + 1].y - moment);
                }
                area += areaSegment;
            }
            area -= areaB;
            return area;
        }

        /// <summary>
        /// Returns Key 1 with an ExceptionMsg text on the first failed check, or Key 0 with an
        /// empty string if all pass. It requires at least three steps and strictly increasing
        /// curvature. Step 0 must have at least one bar, and its bars must share the exact same
        /// prestrain and material name; bars of later steps are not checked.
        /// </summary>
        public static KeyValuePair<int, string> IdealizationApplicability(MCOutput mo)
        {
            List<SectionOutput> secOut = new List<SectionOutput>();
            List<BarOutput> longBars = new List<BarOutput>();
            secOut = mo.secOutput;
            int nPoints = secOut.Count;
            if (nPoints < 3)
            {
                return new KeyValuePair<int, string>(1, ExceptionMsg.TOOFEWPOINTS);
            }

            for (int i = 0; i < nPoints - 1; i++)
            {
                if (secOut[i].curvature >= secOut[i + 1].curvature)
                {
                    return new KeyValuePair<int, string>(1, ExceptionMsg.NOCURVATURERETURN);
                }
            }

            longBars = secOut[0].bo;
            int nBars = longBars.Count;
            if (nBars == 0)
            {
                return new KeyValuePair<int, string>(1, ExceptionMsg.TOOFEWLONGBARS);
            }

            double prestrain = longBars[0].prestrain;
            string nameMat = longBars[0].materialName;
            foreach (BarOutput b in longBars)
            {
                if (b.prestrain != prestrain)
                {
                    return new KeyValuePair<int, string>(1, ExceptionMsg.PRESTRAIN);
                }
                if (b.materialName != nameMat)
                {
                    return new KeyValuePair<int, string>(1, ExceptionMsg.MATERIALS);
                }
            }
            return new KeyValuePair<int, string>(0, string.Empty);
        }

        /// <summary>
        /// Builds the curve with its plateau at the moment where top strain reaches currentMax.
        /// Point B is concrete yield (top strain at currentYield) or steel yield, whichever has the
        /// smaller curvature. The line from the start point through B is extended up to the plateau
        /// moment, and the plateau runs to ultCurvature. Any failed precondition or ordering check
        /// throws SectionProgramException.
        /// </summary>
        public static List<TPoint> IdealizedCurve_MOTEMS(MCOutput mo, double ultCurvature, double yieldStrain)
        {
            List<TPoint> refinedCurve = new List<TPoint>();

            // MC output has at least three points
            KeyValuePair<int, string> validity  = IdealizationApplicability(mo);
            if (validity.Key == 1)
            {
                throw new SectionProgramException(validity.Value);
            }

            List<SectionOutput> EDP = new List<SectionOutput>();
            EDP = mo.secOutput;
            int lastCurvature = EDP.Count;
            // ultCurvature must lie above the second step's curvature and not beyond the last
            // step's, so it falls inside the computed history.
            if (ultCurvature <= EDP[1].curvature || ultCurvature > EDP[lastCurvature - 1].curvature)
            {
                throw new SectionProgramException(ExceptionMsg.NOCURVATURERANGE);
            }

            int firstConcrete = Idealization.FindConcreteYield(mo);
            int firstSteel = Idealization.FindSteelYield(mo, yieldStrain);

            double nAxis = EDP[0].so[0].topCoord;
            double top = EDP[0].bo[0].y;
            foreach (BarOutput b in EDP[0].bo)
            {
                if (b.y < top)
                {
                    top = b.y;
                }
            }
            double prestrain = EDP[0].bo[0].prestrain;

            // At least one of the two yield criteria must be met somewhere in the history.
            if (firstConcrete < 0 && firstSteel < 0)
            {
                throw new SectionProgramException(ExceptionMsg.NOHARDENING);
            }

            // These starting values stay in effect when the matching index is 0 or -1, because
            // interpolation needs a preceding step.
            double curvatureA = 0.002;
            double momentA = 0.004;
            double curvatureB = 0.002;
            double momentB = 0.002;
            double curvatureYield = 0.002;
            double momentYield = 0.002;


            if (firstConcrete >= 1)
            {
                // Interpolates curvature and moment at the exact top strain currentYield, between
                // the step that first reaches it and the step before.
                curvatureA = Methods.Linterpolate(EDP[firstConcrete - 1].topStrain, EDP[firstConcrete - 1].curvature, EDP[firstConcrete].topStrain, EDP[firstConcrete].curvature, currentYield);
                momentA = Methods.Linterpolate(EDP[firstConcrete - 1].topStrain, EDP[firstConcrete - 1].moment, EDP[firstConcrete].topStrain, EDP[firstConcrete].moment, currentYield);
            }

            if (firstSteel >= 1)
            {
                // Bar strain at the previous and the current step; curvature and moment are then
                // interpolated at bar strain yieldStrain - prestrain, which is the same
                // total-strain condition FindSteelYield tests.
                double ecMinus = Methods.Linterpolate(nAxis, EDP[firstSteel - 1].topStrain, nAxis - EDP[firstSteel - 1].na, 0.0, top);
                double ec = Methods.Linterpolate(nAxis, EDP[firstSteel].topStrain, nAxis - EDP[firstSteel].na, 0.0, top);

                curvatureYield = Methods.Linterpolate(ecMinus, EDP[firstSteel - 1].curvature, ec, EDP[firstSteel].curvature, yieldStrain - prestrain);
                momentYield = Methods.Linterpolate(ecMinus, EDP[firstSteel - 1].moment, ec, EDP[firstSteel].moment, yieldStrain - prestrain);
            }

            // Point B takes whichever yield comes first in curvature; on a tie, steel yield wins.
            if (curvatureYield <= curvatureA)
            {
                curvatureB = curvatureYield;
                momentB = momentYield;
            }
            else
            {
                curvatureB = curvatureA;
                momentB = momentA;
            }

            int firstNominal = Idealization.FindNominalStrength(mo);
            if (firstNominal == -1)
            {
                throw new SectionProgramException(ExceptionMsg.NOUNIQUE);
            }

            // Interpolates the plateau moment at top strain currentMax between firstNominal and
            // the step before it.
            double momentNominal = Methods.Linterpolate(EDP[firstNominal - 1].topStrain, EDP[firstNominal - 1].moment, EDP[firstNominal].topStrain, EDP[firstNominal].moment, currentMax);

            // The start moment must be below B, and B no higher than the plateau, so the elastic
            // line rises to the plateau.
            if (EDP[0].moment >= momentB)
            {
                throw new SectionProgramException(ExceptionMsg.NOHARDENING);
            }

            if (momentB > momentNominal)
            {
                throw new SectionProgramException(ExceptionMsg.NOUNIQUE);
            }

            // Curvature at which the line through the start point and B reaches momentNominal;
            // e.g. start (0, 0), B (0.001, 100) and plateau 150 give 0.0015. It must stay below
            // ultCurvature so the plateau has positive length.
            double curvatureCheck = Methods.Linterpolate(EDP[0].moment, EDP[0].curvature,
                                                         momentB, curvatureB, momentNominal);
            if (curvatureCheck >= ultCurvature)
            {
                throw new SectionProgramException(ExceptionMsg.MISSINGPOINT);
            }

            // Points in order: start, B, end of the elastic line at the plateau, and end of the
            // plateau at ultCurvature.
            refinedCurve.Add(new TPoint(EDP[0].curvature, EDP[0].moment));
            refinedCurve.Add(new TPoint(curvatureB, momentB));
            refinedCurve.Add(new TPoint(curvatureCheck, momentNominal));
            refinedCurve.Add(new TPoint(ultCurvature , momentNominal));
            return refinedCurve;
        }

        /// <summary>
        /// Builds the curve from steel yield alone and chooses the plateau moment whose CurveArea
        /// result is nearest zero. The elastic line runs from the start point through the
        /// steel-yield point, and the plateau runs to ultCurvature. Any failed precondition or
        /// ordering check throws SectionProgramException.
        /// </summary>
        public static List<TPoint> IdealizedCurve_AASHTO(MCOutput mo, double ultCurvature, double yieldStrain)
        {
            // MC output has at least three points
            KeyValuePair<int, string> validity = IdealizationApplicability(mo);
            if (validity.Key == 1)
            {
                throw new SectionProgramException(validity.Value);
            }

            List<SectionOutput> EDP = new List<SectionOutput>();
            EDP = mo.secOutput;
            int lastCurvature = EDP.Count;
            if (ultCurvature <= EDP[1].curvature || ultCurvature > EDP[lastCurvature - 1].curvature)
            {
                throw new SectionProgramException(ExceptionMsg.NOCURVATURERANGE);
            }

            double nAxis = EDP[0].so[0].topCoord;
            double top = EDP[0].bo[0].y;
            foreach (BarOutput b in EDP[0].bo)
            {
                if (b.y < top)
                {
                    top = b.y;
                }
            }
            double prestrain = EDP[0].bo[0].prestrain;

            List<TPoint> refinedCurve = new List<TPoint>();

            int firstSteel = Idealization.FindSteelYield(mo, yieldStrain);

            // Rejects -1, 0 and 1, so at least two steps come before steel yield and the step
            // firstSteel - 1 exists.
            if (firstSteel < 2)
            {
                throw new SectionProgramException(ExceptionMsg.NOHARDENING);
            }

            double ecMinus = Methods.Linterpolate(nAxis, EDP[firstSteel - 1].topStrain, nAxis - EDP[firstSteel - 1].na, 0.0, top);
            double ec = Methods.Linterpolate(nAxis, EDP[firstSteel].topStrain, nAxis - EDP[firstSteel].na, 0.0, top);

            double ycurv = Methods.Linterpolate(ecMinus, EDP[firstSteel - 1].curvature, ec, EDP[firstSteel].curvature, yieldStrain - prestrain);
            double ymom = Methods.Linterpolate(ecMinus, EDP[firstSteel - 1].moment, ec, EDP[firstSteel].moment, yieldStrain - prestrain);

            // First step at index 2 or later whose curvature reaches ultCurvature; the range check
            // above makes sure one matches, at the latest the last step.
            int firstUlt = 2;
            for (int i = 2; i < lastCurvature; i++)
            {
                if (EDP[i].curvature >= ultCurvature)
                {
                    firstUlt = i;
                    break;
                }
            }
            // The yield step must come before the ultimate step, so the post-yield branch has at
            // least one point.
            if (firstUlt <= firstSteel)
            {
                throw new SectionProgramException(ExceptionMsg.NOCURVATURERETURN);
            }

            // Moment at ultCurvature, interpolated between firstUlt and the step before it.
            double momentAtLastCurv = Methods.Linterpolate(EDP[firstUlt - 1].curvature, EDP[firstUlt - 1].moment,
                                                         EDP[firstUlt].curvature, EDP[firstUlt].moment, ultCurvature);

            // Post-yield points from the yield point through ultCurvature, plus the step at
            // firstUlt beyond it; only their moments are used, to bound the search below.
            List<TPoint> curvesAfterYield = new List<TPoint>();
            curvesAfterYield.Add(new TPoint(ycurv, ymom));
            for (int i = firstSteel; i < firstUlt; i++)
            {
                curvesAfterYield.Add(new TPoint(EDP[i].curvature, EDP[i].moment));
            }
            curvesAfterYield.Add(new TPoint(ultCurvature, momentAtLastCurv));
            curvesAfterYield.Add(new TPoint(EDP[firstUlt].curvature, EDP[firstUlt].moment));

            // xmin and xmax hold the lowest and highest moment (the y values), not curvatures.
            double xmin = curvesAfterYield[0].y;
            double xmax = curvesAfterYield[0].y;
            foreach (TPoint p in curvesAfterYield)
            {
                if (p.y > xmax)
                {
                    xmax = p.y;
                }
                if (p.y < xmin)
                {
                    xmin = p.y;
                }
            }

            TPoint start = new TPoint(EDP[0].curvature, EDP[0].moment);
            TPoint yield = new TPoint(ycurv, ymom);
            TPoint ultimate = new TPoint(ultCurvature, momentAtLastCurv);
            // E.g. moments from 100 to 150 give deltaX 0.5 and the candidates 100, 100.5, ...,
            // 150.
            double deltaX = (xmax - xmin) / maxNumberOfPoints;
            
            List<TPoint> curvesIdealized = new List<TPoint>();
            for (int i = 0; i <= maxNumberOfPoints; i++)
            {
                // Each candidate is stored as (trial moment, area), so from here on x holds the
                // moment.
                curvesIdealized.Add(new TPoint(xmin + i * deltaX, Idealization.CurveArea(mo, start, yield, ultimate, xmin + i * deltaX)));
            }
            double minArea = Math.Abs(curvesIdealized[0].y);
            TPoint idealizedPoint = curvesIdealized[0];
            // Keeps the candidate with the smallest absolute area; the strict comparison keeps the
            // first one on ties.
            foreach (TPoint p in curvesIdealized)
            {
                if (Math.Abs(p.y) < minArea)
                {
                    minArea = Math.Abs(p.y);
                    idealizedPoint = p;
                }
            }

            // The same ordering checks as in IdealizedCurve_MOTEMS, with the steel-yield point as
            // B and the chosen moment as the plateau.
            if (EDP[0].moment >= ymom)
            {
                throw new SectionProgramException(ExceptionMsg.NOHARDENING);
            }

            if (ymom > idealizedPoint.x)
            {
                throw new SectionProgramException(ExceptionMsg.NOUNIQUE);
            }

            // Curvature where the line from the start point through the yield point reaches the
            // chosen plateau moment.
            double curvatureCheck = Methods.Linterpolate(EDP[0].moment, EDP[0].curvature,
                                                         ymom, ycurv, idealizedPoint.x);
            if (curvatureCheck >= ultCurvature)
            {
                throw new SectionProgramException(ExceptionMsg.MISSINGPOINT);
            }


            refinedCurve.Add(new TPoint(EDP[0].curvature, EDP[0].moment));
            refinedCurve.Add(new TPoint(ycurv, ymom));
            refinedCurve.Add(new TPoint(curvatureCheck, idealizedPoint.x));
            refinedCurve.Add(new TPoint(ultCurvature, idealizedPoint.x));

            return refinedCurve;
        }

        /// <summary>
        /// Picks the builder by an exact, case-sensitive match on criteria: "Idealization 2012"
        /// goes to IdealizedCurve_MOTEMS, and any other value, null included, goes to
        /// RefinedCurve.IdealizationOld. Exceptions from either builder propagate to the caller.
        /// </summary>
        public static List<TPoint> IdealizationCalculate(MCOutput mo, double ultCurvature, double yieldStrain, string criteria)
        {
            List<TPoint> refinedCurve = new List<TPoint>();
            if (String.Equals(criteria, "Idealization 2012"))
            {
                refinedCurve = Idealization.IdealizedCurve_MOTEMS(mo, ultCurvature, yieldStrain);
            }
            else
            {
                refinedCurve = RefinedCurve.IdealizationOld(mo, ultCurvature, yieldStrain);
            }
            return refinedCurve;
        }
    }
}
