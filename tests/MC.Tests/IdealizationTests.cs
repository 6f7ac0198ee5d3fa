/*
 * Tests the bilinear idealization of a moment-curvature curve analysed once from a rectangular
 * section. The shared Curve is built when the class loads and is never modified; tests that need a
 * variant copy its steps into a new MCOutput. The first test checks the four-point result for two
 * method names, the plateau at 0.004 top strain, the area routine on a hand-made curve and the
 * effect of an earlier ultimate. The second checks the applicability messages and the exceptions.
 */
using System.Collections.Generic;
using System.Linq;
using MC;
using Xunit;

namespace MC.Tests
{
    public class IdealizationTests
    {
        private static readonly MCOutput Curve = Analyze.Run(AnalyzeTests.Rectangle());

        private static double UltimateCurvature
        {
            // The curvature of the last analysed step is used as the ultimate curvature.
            get { return Curve.secOutput[Curve.secOutput.Count - 1].curvature; }
        }

        [Fact]
        public void IdealizationCalculate_YieldsWhereTheBottomBarReachesYieldStrain()
        {
            // The yield strain is passed negative, the same sign the bottom bar strain takes in
            // the curve, as the FindIndex below shows.
            List<TPoint> motems = Idealization.IdealizationCalculate(Curve, UltimateCurvature, -0.00207, "Idealization 2012");
            List<TPoint> aashto = Idealization.IdealizationCalculate(Curve, UltimateCurvature, -0.00207, "AASHTO");

            // The first step at which the bottom bars (y = 2.5) are strained past yield.
            int i = Curve.secOutput.FindIndex(s => s.bo[0].strain <= -0.00207);
            foreach (List<TPoint> curve in new[] { motems, aashto })
            {
                Assert.Equal(4, curve.Count);
                Assert.Equal(0.0, curve[0].y);
                // The yield curvature must fall between the step before and the step at which the
                // bar passes yield, so this needs i of at least 1.
                Assert.InRange(curve[1].x, Curve.secOutput[i - 1].curvature, Curve.secOutput[i].curvature);
                // Points 2 and 3 share a moment, so the idealization ends in a flat plateau out to
                // ultimate.
                Assert.Equal(curve[2].y, curve[3].y);
                Assert.Equal(UltimateCurvature, curve[3].x);
            }
            // The 2012 plateau is the moment at a top strain of 0.004.
            SectionOutput at004 = Curve.secOutput.First(s => s.topStrain >= 0.004 - 1e-9);
            // Precision 0 compares the moments rounded to whole units.
            Assert.Equal(at004.moment, motems[2].y, 0);
            // Every segment past yield counts: a plateau of 10 over curvatures 1 to 3 gives 2 x 5
            // above a trial moment of 5, less the 1.25 triangle under the elastic line.
            MCOutput flat = new MCOutput();
            foreach (double x in new[] { 1.0, 2, 3 })
                flat.secOutput.Add(new SectionOutput { curvature = x, moment = 10 });
            Assert.Equal(8.75, Idealization.CurveArea(flat, new TPoint(0, 0), new TPoint(1, 10), new TPoint(3, 10), 5), 9);
            // Only the curve up to an earlier ultimate counts: the plateau is that of the curve
            // cut there.
            MCOutput cut = new MCOutput();
            // Dropping the last 10 steps gives a curve whose own ultimate is earlier.
            cut.secOutput.AddRange(Curve.secOutput.Take(Curve.secOutput.Count - 10));
            double ult = cut.secOutput[cut.secOutput.Count - 1].curvature;
            Assert.Equal(Idealization.IdealizedCurve_AASHTO(cut, ult, -0.00207)[2].y, Idealization.IdealizedCurve_AASHTO(Curve, ult, -0.00207)[2].y, 9);
        }

        [Fact]
        public void Idealization_RejectsCurvesItCannotIdealize()
        {
            MCOutput two = new MCOutput();
            two.secOutput.AddRange(Curve.secOutput.Take(2));
            Assert.Equal(ExceptionMsg.TOOFEWPOINTS, Idealization.IdealizationApplicability(two).Value);

            MCOutput mixed = new MCOutput();
            // AddRange copies the list, so replacing item 0 below leaves the shared Curve
            // unchanged.
            mixed.secOutput.AddRange(Curve.secOutput);
            SectionOutput first = new SectionOutput { so = Curve.secOutput[0].so };
            // Only bar B3 gets a prestrain of 0.001 and the others get 0, which gives the uneven
            // prestrain reported as PRESTRAIN.
            first.bo = Curve.secOutput[0].bo.Select(b => new BarOutput { materialName = b.materialName, prestrain = b.barName == "B3" ? 0.001 : 0 }).ToList();
            mixed.secOutput[0] = first;
            Assert.Equal(ExceptionMsg.PRESTRAIN, Idealization.IdealizationApplicability(mixed).Value);

            // An ultimate of twice the last curvature lies past the analysed range.
            SectionProgramException e = Assert.Throws<SectionProgramException>(() => Idealization.IdealizedCurve_AASHTO(Curve, 2 * UltimateCurvature, -0.00207));
            Assert.Equal(ExceptionMsg.NOCURVATURERANGE, e.Message);
            // A yield strain of -1.0 is beyond any strain the bars reach, and the test expects
            // NOHARDENING for it.
            e = Assert.Throws<SectionProgramException>(() => Idealization.IdealizedCurve_AASHTO(Curve, UltimateCurvature, -1.0));
            Assert.Equal(ExceptionMsg.NOHARDENING, e.Message);
        }
    }
}
