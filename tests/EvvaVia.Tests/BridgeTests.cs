/*
 * Checks the two bridges between the drawing side and the MC analysis engine. The first test
 * converts one material of each drawing kind, plus shapes and bars, with OutputDataBridge, pairs
 * every argument with the field it lands in, and runs MC.Analyze.Run on the result. The second
 * builds MC output by hand and checks the label/value tables that MCOutputBridge makes from it,
 * including the rows where each group starts.
 */
using System.Collections.Generic;
using System.Data;
using DalbeTec;
using DalbeTec.Material;
using EvvaVia;
using Xunit;

namespace EvvaVia.Tests
{
    public class BridgeTests
    {
        /// <summary>
        /// Builds a rectangle 20 high spanning x0..x1, with corners (x0,0), (x1,0), (x1,20),
        /// (x0,20); only "s1" is marked as the main shape.
        /// </summary>
        static CadShapeInput Rect(string name, string material, double x0, double x1)
        {
            var s = new CadShapeInput { shapeName = name, shapeType = "Rectangle", isMain = name == "s1", materialName = material };
            s.vertices.AddRange(new[] { new MapPoint(x0, 0), new MapPoint(x1, 0), new MapPoint(x1, 20), new MapPoint(x0, 20) });
            return s;
        }

        static CadBarInput Bar(string name, string material, double x, double y)
        {
            return new CadBarInput { barName = name, barArea = 0.6, x = x, y = y, materialName = material };
        }

        [Fact]
        public void ConvertedDrawingAndMaterialsRunThroughTheEngine()
        {
            var mi = new MC.MCInput();
            // Each Convert maps one drawing-side material to its MC counterpart, and some fields
            // are renamed: Dc becomes hc, Xratio rox, Yratio roy, and InputKe inputCoefficient.
            var uc = OutputDataBridge.Convert(new MaterialUnconfinedConcrete("uc", 4, 0.4, 0.005));
            var ccr = OutputDataBridge.Convert(new MaterialConfinedConcreteRect { Name = "ccr", Fc = 5, Ft = 0.5, Fyh = 60, Esu = 0.09, Xratio = 0.01, Yratio = 0.02, Simple = true, InputKe = 0.9, Bc = 10, Dc = 18, Sclear = 3, As = 1, TransType = "R", Wi = new List<double>() });
            var ccc = OutputDataBridge.Convert(new MaterialConfinedConcreteCir { Name = "ccc", Fc = 6, Ft = 0.6, Asp = 0.2, Ss = 4, Fyh = 61, Esu = 0.08, CreDia = 10, TransType = "C", Simple = true, InputKe = 0.85, Sclear = 3.5, As = 2 });
            var ms = OutputDataBridge.Convert(new MaterialMildSteel("ms", "#6", "A615", 60, 0.00207, 0.09, 90, 0.008));
            var bl = OutputDataBridge.Convert(new MaterialBilinearSteel("bl", 29000, 60, 90, 0.09));
            var api = OutputDataBridge.Convert(new MaterialAPIPipeSteel("api", "AP 5,250 - 9.23", 0.05));
            var udMaterial = new MaterialUserDefined("ud", new List<ChartItem> { new ChartItem(-0.01, -60), new ChartItem(0, 0), new ChartItem(0.01, 60) });
            // A copy's points are its own: converting the copy in place leaves the original alone.
            udMaterial.Copym().Items[2].Stress = 414;
            var ud = OutputDataBridge.Convert(udMaterial);
            Assert.Equal(new[] { 4, 0.4, 0.005 }, new[] { uc.fc, uc.ft, uc.esp });
            Assert.Equal(new[] { 5, 0.5, 60, 0.09, 0.01, 0.02, 0.9, 10, 18, 3, 1 }, new[] { ccr.fc, ccr.ft, ccr.fyh, ccr.esu, ccr.rox, ccr.roy, ccr.inputCoefficient, ccr.bc, ccr.hc, ccr.s_clr, ccr.As });
            Assert.Equal(new[] { 6, 0.6, 0.2, 4, 61, 0.08, 10, 0.85, 3.5, 2 }, new[] { ccc.fc, ccc.ft, ccc.Asp, ccc.s, ccc.fyh, ccc.esu, ccc.coreDia, ccc.inputCoefficient, ccc.s_clr, ccc.As });
            Assert.True(ccr.detailedConfinemnt && ccc.detailedConfinemnt && ccr.transType == "R" && ccc.transType == "C");
            Assert.Equal(new[] { 60, 0.00207, 0.09, 90, 0.008 }, new[] { ms.fy, ms.esy, ms.esu, ms.fu, ms.eh });
            Assert.Equal("#6A615", ms.barSize + ms.materialType);
            Assert.Equal(new[] { 29000, 60, 90, 0.09 }, new[] { bl.moe, bl.fy, bl.fu, bl.esu });
            Assert.Equal("AP 5,250 - 9.23 0.05", api.type + " " + api.esu);
            // The third point is still (0.01, 60): the 414 set on the copy did not reach
            // udMaterial.
            Assert.Equal(new KeyValuePair<double, double>(0.01, 60), ud.strainStress[2]);
            mi.UnconfinedConcreteList.Add(uc);
            mi.RectangularConfinedConcreteList.Add(ccr);
            mi.CircularConfinedConcreteList.Add(ccc);
            mi.MildSteelList.Add(ms);
            mi.BiLinearCurveList.Add(bl);
            mi.api.Add(api);
            mi.UserDefinedCurveList.Add(ud);

            // Three 12-wide strips side by side, each of a different concrete, make a 36x20
            // section; three bars sit at y 2 and one at y 18.
            mi.shapes.Add(OutputDataBridge.Convert(Rect("s1", "uc", 0, 12)));
            mi.shapes.Add(OutputDataBridge.Convert(Rect("s2", "ccr", 12, 24)));
            mi.shapes.Add(OutputDataBridge.Convert(Rect("s3", "ccc", 24, 36)));
            mi.bars.Add(OutputDataBridge.Convert(Bar("b1", "ms", 6, 2)));
            mi.bars.Add(OutputDataBridge.Convert(Bar("b2", "bl", 18, 2)));
            mi.bars.Add(OutputDataBridge.Convert(Bar("b3", "api", 30, 2)));
            mi.bars.Add(OutputDataBridge.Convert(Bar("b4", "ud", 18, 18)));
            // Coordinates pass through conversion unchanged: the third vertex is at y 20.
            Assert.Equal(20, mi.shapes[0].vertices[2].y);

            MC.MCOutput mo = MC.Analyze.Run(mi);

            // The area is 36 x 20 = 240.
            Assert.Equal(240, mo.area, 6);
            Assert.Equal(4, mo.numBars);
            Assert.NotEmpty(mo.secOutput);
            Assert.Contains(mo.secOutput, s => s.moment > 0);
            // Each section step reports one entry per shape, here 3.
            Assert.Equal(3, mo.secOutput[1].so.Count);
        }

        [Fact]
        public void OutputTablesHoldNamesAndValuesAndGroupTitles()
        {
            var mo = new MC.MCOutput { axial = 10, area = 720, reinfRatio = 0.01 };
            DataTable general = MCOutputBridge.MCOutput2DataTable(mo);
            Assert.Equal(2, general.Columns.Count);
            // Rows are label/value pairs; the area is row 2, with two decimals.
            Assert.Equal("Area (mm²) : ", general.Rows[2][0]);
            Assert.Equal("720.00", general.Rows[2][1]);
            // A reinfRatio of 0.01 is shown as a percentage, 1.00(%).
            Assert.Equal("1.00(%)", general.Rows[9][1]);
            Assert.Null(MCOutputBridge.MCOutput2DataTable(null));

            var section = new MC.SectionOutput { moment = 250000.456, curvature = 0.0000123 };
            section.so.Add(new MC.ShapeOutput { shapeName = "s1", materialName = " Concrete ", topStress = 3 });
            section.so.Add(new MC.ShapeOutput { shapeName = "s2", materialName = "steel" });
            section.bo.Add(new MC.BarOutput { barName = "b1", materialName = "ms" });
            List<int> titles;
            // Only s1 and b1 are listed, and titles gives the row where each group starts: the
            // section at 0, s1 at 7 and b1 at 18.
            DataTable t = MCOutputBridge.Interactive2DataTable(section, new List<string> { "s1", "b1" }, out titles);
            Assert.Equal(new List<int> { 0, 7, 18 }, titles);
            // The moment is shown rounded to two decimals.
            Assert.Equal("250000.46", t.Rows[2][1]);
            // Curvatures and strains are far below 0.01 and keep their digits; a zero stays 0.00.
            Assert.Equal("1.23E-05", t.Rows[3][1]);
            Assert.Equal("0.00", t.Rows[4][1]);
            Assert.Equal("TOP Stress (MPa): ", t.Rows[14][0]);
            Assert.Equal("b1", t.Rows[19][1]);

            // With no name list, only the section group is written.
            MCOutputBridge.Interactive2DataTable(section, null, out titles);
            Assert.Equal(new List<int> { 0 }, titles);
        }
    }
}
