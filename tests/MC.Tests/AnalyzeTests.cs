/*
 * Tests the MC moment-curvature engine directly, mostly on the 12x24 reinforced section that
 * Rectangle builds. The tests cover the curve Run produces and the neutral-axis search and inertia
 * on MCSection. They also cover the curves BuildMaterial makes, a shape whose material is unknown,
 * a shallow section against a hand calculation, the strain readout for a mouse position, and the
 * exported files. Run returns section states in order of rising curvature, each with results per
 * shape and per bar.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MC;
using Xunit;

namespace MC.Tests
{
    public class AnalyzeTests
    {
        // A 12 x 24 rectangle of 4 ksi concrete with three #8 bars (Grade 60) near top and bottom.
        internal static MCInput Rectangle(double axial = 0)
        {
            MCInput input = new MCInput();
            input.axial = axial;
            input.UnconfinedConcreteList.Add(new unConfinedConcrete { name = "Concrete", fc = 4.0, ft = 0.4, esp = 0.005 });
            input.MildSteelList.Add(new MildSteel { name = "A615", fy = 60.0, fu = 90.0, esy = 0.00207, eh = 0.0115, esu = 0.09 });
            ShapeInput shape = new ShapeInput { shapeName = "Column", isMain = true, materialName = "Concrete" };
            shape.vertices = new List<TPoint> { new TPoint(0, 0), new TPoint(12, 0), new TPoint(12, 24), new TPoint(0, 24) };
            input.shapes.Add(shape);
            // Six bars, three at y 2.5 and three at y 21.5, are named B0..B5 from the running
            // count.
            foreach (double y in new[] { 2.5, 21.5 })
                foreach (double x in new[] { 2.5, 6.0, 9.5 })
                    input.bars.Add(new BarInput { barName = "B" + input.bars.Count, barArea = 0.79, x = x, y = y, materialName = "A615" });
            return input;
        }

        [Fact]
        public void Run_GivesMomentRisingWithCurvatureUpToTheConcreteLimit()
        {
            MCOutput output = Analyze.Run(Rectangle());

            // The area is 12 x 24 = 288, with the centroid at mid-depth, 12.
            Assert.Equal(288.0, output.area, 6);
            Assert.Equal(12.0, output.cgy, 6);
            Assert.True(output.secOutput.Count > 40);
            Assert.Equal(0.0, output.secOutput[0].curvature);
            Assert.Equal(0.0, output.secOutput[0].moment);
            for (int i = 1; i < output.secOutput.Count; i++)
            {
                Assert.True(output.secOutput[i].curvature > output.secOutput[i - 1].curvature);
            }
            // The moment only has to rise over the first 20 steps.
            for (int i = 1; i < 20; i++)
            {
                Assert.True(output.secOutput[i].moment > output.secOutput[i - 1].moment);
            }
            SectionOutput last = output.secOutput[output.secOutput.Count - 1];
            // The last step ends just below the concrete's spalling strain, esp 0.005.
            Assert.InRange(last.topStrain, 0.0049, 0.005);
            Assert.Equal(6, last.bo.Count);
            // The bottom bars are past yield, the top bars in compression.
            Assert.True(last.bo[0].strain < -0.00207 && last.bo[5].strain > 0);
        }

        [Fact]
        public void NeutralAxisSearch_FindsTheAxisThatBalancesTheAxialLoad()
        {
            MCInput input = Rectangle(100);
            List<Material> materials = Analyze.BuildMaterial(input);
            Section section = new Section("Column", materials[0], new UPolygon(input.shapes[0].vertices), true, false, new List<string>());
            List<Bar> bars = input.bars.Select(b => new Bar(b.barName, b.barArea, 0, b.x, b.y, materials[1])).ToList();
            MCSection mc = new MCSection(new List<Section> { section }, bars);

            // With no clip, the whole 288 is counted.
            Assert.Equal(288.0, mc.ClipArea(), 6);
            Bound range = mc.NARange(0.002, 24);
            Assert.True(range.isValid && range.hi < range.lo);
            // The returned depth must lie within the section's 24 in.
            KeyValuePair<string, double> na = mc.FindNeutral(0.002, 100, 0.001, 100);
            Assert.Equal("0", na.Key);
            Assert.InRange(na.Value, 0.0, 24.0);
            // At that depth the internal force balances the 100 axial load, to within 0.001.
            Assert.InRange(mc.DetermineP(na.Value, 0.002, 100), -0.001, 0.001);
            // A clip listed before the main shape is still taken off the main shape's inertia.
            Section hole = new Section("Hole", materials[0], new UPolygon(new List<TPoint> { new TPoint(4, 10), new TPoint(8, 10), new TPoint(8, 14), new TPoint(4, 14) }), false, true, new List<string>());
            // 12 x 24^3 / 12 = 13824, less the 4x4 hole's 4^4 / 12, about 21.33; the hole is
            // centred on the section's centroid (6,12), so there is no offset term.
            Assert.Equal(12 * Math.Pow(24, 3) / 12 - Math.Pow(4, 4) / 12, new MCSection(new List<Section> { hole, section }, bars).MomentOfInertia, 3);
            // The strain limits hold for the bar's total strain: prestrain -0.05 plus a section
            // strain of -0.05 is past the steel's -0.09.
            Assert.True(new Bar("P", 0.79, -0.05, 0, 0, materials[1]).ExceedStrainLimit(10, 0.05, 20, true));
        }

        [Fact]
        public void BuildMaterial_GivesEachOfTheEightKindsItsCurve()
        {
            MCInput input = Rectangle();
            input.CircularConfinedConcreteList.Add(new ConfinedConcreteCircular { name = "CCC", fc = 4, ft = 0, Asp = 0.31, s = 4, fyh = 60, esu = 0.09, coreDia = 20, transType = "C", s_clr = 3.5, As = 6 });
            input.RectangularConfinedConcreteList.Add(new ConfinedConcreteRectangular { name = "CCR", fc = 4, ft = 0, fyh = 60, esu = 0.09, rox = 0.01, roy = 0.01, bc = 9, hc = 21, As = 4.74, s_clr = 3, wi = new List<double> { 3.5, 3.5 } });
            input.PrestressingSteelList.Add(new PrestressingSteel { name = "PS", type = "Type II", esu = 0.05 });
            input.PrestressingSteelList.Add(new PrestressingSteel { name = "PS1", type = "Type I", esu = 0.05 });
            input.UserDefinedCurveList.Add(new UserDefined { name = "UD", strainStress = new List<KeyValuePair<double, double>> { new KeyValuePair<double, double>(-0.01, -50), new KeyValuePair<double, double>(0.01, 50) } });
            input.BiLinearCurveList.Add(new BiLinear { name = "BL", moe = 29000, fy = 60, fu = 80, esu = 0.05 });
            input.api.Add(new APISteel { name = "API", type = "AP 4,216 - 8.33", esu = 0.2 });

            List<Material> materials = Analyze.BuildMaterial(input);

            // Materials come out grouped by kind: unconfined, circular confined, rectangular
            // confined, prestressing, mild steel, user-defined, bilinear, then API. That is not
            // the order they were added in, since A615 was added second.
            Assert.Equal(new[] { "Concrete", "CCC", "CCR", "PS", "PS1", "A615", "UD", "BL", "API" }, materials.Select(m => m.ID));
            foreach (Material m in materials)
            {
                for (int i = 1; i < m.strain.Count; i++)
                    Assert.True(m.strain[i] >= m.strain[i - 1], m.ID);
                // Each curve must rise in strain and give a positive stress at a strain of +0.001.
                Assert.True(m.StrainToStress(0.001) > 0, m.ID);
            }
            // Only index 3 onward, the steels and the user curve, must give a negative stress at
            // -0.001.
            foreach (Material m in materials.Skip(3))
                Assert.True(m.StrainToStress(-0.001) < 0, m.ID);
            // Concrete carries nothing past its spalling strain.
            Assert.Equal(0.0, materials[0].StrainToStress(0.006));
            // Only "Type I" strand takes the 206843 modulus.
            Assert.Equal(200.0, materials[3].StrainToStress(0.001), 6);
            // 206843 x 0.001 = 206.843, while "Type II" gives 200, as from a modulus of 200000.
            Assert.Equal(206.843, materials[4].StrainToStress(0.001), 6);
            // Mild steel: yield plateau up to hardening, ultimate strength at the ultimate strain.
            Assert.Equal(60.0, materials[5].StrainToStress(0.0115), 6);
            Assert.Equal(90.0, materials[5].StrainToStress(0.09), 6);
            // The lower strain limit is the negative of esu.
            Assert.Equal(-0.09, materials[5].minStrain);
            // The strand curves of the prestressing dialog rise in strain past their elastic part.
            foreach (double type in new[] { 0.1, 1.0 })
            {
                // Both strand curves, from the 0.1 and 1.0 arguments, must list strictly
                // increasing strains.
                List<double> strains = InputGeneration.PreSteel(type, 0.05).Select(p => p.Key).ToList();
                Assert.True(strains.Zip(strains.Skip(1), (a, b) => b > a).All(up => up), type.ToString());
            }
        }

        [Fact]
        public void Run_ShapeWithoutMaterial_CarriesNoStress()
        {
            MCInput input = Rectangle();
            // "missing" matches no material in the input.
            input.shapes[0].materialName = "missing";

            MCOutput output = Analyze.Run(input);

            SectionOutput last = output.secOutput[output.secOutput.Count - 1];
            // Such a shape is reported under the material name "cir", with zero stress.
            Assert.Equal("cir", last.so[0].materialName);
            Assert.Equal(0.0, last.so[0].topStress);
            // The curve then ends near 0.003 instead of at the concrete's 0.005.
            Assert.InRange(last.topStrain, 0.0029, 0.003);
        }

        [Fact]
        public void Run_SectionShallowerThan12_MeshesItsConcrete()
        {
            // A slab strip 12 wide x 10 deep with two #5 bars at 2 in, their steel not yet hardening:
            // hand As fy (d - a/2) = 280.6 kip-in.
            MCInput input = Rectangle();
            input.MildSteelList[0].eh = 0.05;
            input.shapes[0].vertices = new List<TPoint> { new TPoint(0, 0), new TPoint(12, 0), new TPoint(12, 10), new TPoint(0, 10) };
            // Keeps B0 and B1, then moves B1 to x 9.5, so two 0.31 bars sit at y 2.
            input.bars.RemoveRange(2, 4);
            input.bars[1].x = 9.5;
            input.bars.ForEach(b => { b.barArea = 0.31; b.y = 2.0; });

            MCOutput output = Analyze.Run(input);

            // Hand value at a top strain of 0.003: As fy = 0.62 x 60 = 37.2, a = 37.2 / (0.85 x 4
            // x 12) = 0.912, d = 8, so 37.2 x (8 - 0.456) = 280.6.
            SectionOutput step = output.secOutput.First(s => s.topStrain >= 0.003);
            Assert.InRange(step.moment, 270.0, 290.0);
        }

        [Fact]
        public void MouseCalculate_InterpolatesStrainToTheNeutralAxis()
        {
            SectionOutput so = new SectionOutput { topStrain = 0.003, na = 200 };
            so.so.Add(new ShapeOutput { topCoord = 500 });

            // y 400 is 100 below the top at 500; with the neutral axis 200 below the top, the
            // strain is 0.003 x (200 - 100) / 200 = 0.0015.
            MouseResult result = Analyze.MouseCalculate(so, 400);

            Assert.Equal(100.0, result.deltaY);
            Assert.Equal(0.0015, result.strain, 10);
        }

        [Fact]
        public void Export_WritesTheInputAndResultFiles()
        {
            string folder = Path.Combine(Path.GetTempPath(), "mc_export_" + Guid.NewGuid().ToString("N"));
            MCInput input = Rectangle();
            MCOutput output = Analyze.Run(input);
            try
            {
                input.Export_MCInput(folder);
                output.Export_MCOutput(folder);

                // The input and result exports together write 12 files into the one folder.
                Assert.Equal(12, Directory.GetFiles(folder).Length);
                Assert.Contains("<Name>Column</Name>", File.ReadAllText(Path.Combine(folder, "Shapes.clt")));
                // A header line plus one line per bar.
                Assert.Equal(6 + 1, File.ReadAllLines(Path.Combine(folder, "Bars.clt")).Length);
                string[] csv = File.ReadAllLines(Path.Combine(folder, "results_moment.csv"));
                // The rows after the "PointNum" header, up to the first ",,,," line, are one per
                // curve step.
                Assert.Equal(output.secOutput.Count, csv.SkipWhile(l => !l.StartsWith("PointNum")).Skip(1).TakeWhile(l => l != ",,,,").Count());
                Assert.Contains("BarNo.,B5", csv);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
