/*
 * Writes a cross-section model into a folder as plain-text .clt files with XML-like tags, one file
 * per category: shapes, reinforcing bars, each material model list, and a general file with axial
 * load and unit system. Callers fill MCInput's public lists and fields, and the constructor starts
 * every list empty. Export_MCInput runs all the per-category exporters in a fixed order, with
 * General last. Each exporter can also run alone, because each one makes sure the folder exists
 * and opens its own file. File.CreateText overwrites existing files, so each export replaces the
 * previous contents one file at a time.
 */
namespace MC
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    public class MCInput
    {
        /// <summary>
        /// Creating every list here lets each exporter enumerate its list straight away, and an
        /// untouched list simply gives an empty file. axial starts at 0, and unitSystem and Title
        /// start null until a caller sets them.
        /// </summary>
        public MCInput()
        {
            this.shapes = new List<ShapeInput>();
            this.bars = new List<BarInput>();
            this.UnconfinedConcreteList = new List<unConfinedConcrete>();
            this.RectangularConfinedConcreteList = new List<ConfinedConcreteRectangular>();
            this.CircularConfinedConcreteList = new List<ConfinedConcreteCircular>();
            this.PrestressingSteelList = new List<PrestressingSteel>();
            this.MildSteelList = new List<MildSteel>();
            this.UserDefinedCurveList = new List<UserDefined>();
            this.BiLinearCurveList = new List<BiLinear>();
            this.api = new List<APISteel>();
        }
        /// <summary>
        /// Writes all eleven files in sequence. If one exporter throws, for example on an invalid
        /// path or a file held open elsewhere, the exporters after it do not run. The folder then
        /// holds newly written files up to that point and any older files after it.
        /// </summary>
        public void Export_MCInput(string folderPath)
        {
            this.Export_ShapeInput(folderPath);
            this.Export_BarInput(folderPath);
            this.Export_unConfinedConcrete(folderPath);
            this.Export_ConfinedConcreteRectangular(folderPath);
            this.Export_ConfinedConcreteCircular(folderPath);
            this.Export_BiLinear(folderPath);
            this.Export_MildSteel(folderPath);
            this.Export_UserDefined(folderPath);
            this.Export_PrestressingSteel(folderPath);
            this.Export_APISteel(folderPath);
            this.Export_General(folderPath);
        }
        /// <summary>
        /// Always writes exactly two lines, whatever the lists hold. Concatenation turns a null
        /// unitSystem into an empty element. axial is formatted with the current culture, so 1500.5
        /// appears as 1500,5 where the decimal separator is a comma.
        /// </summary>
        public void Export_General(string folderPath)
        {
            // CreateDirectory also creates any missing parent folders. Every exporter repeats this
            // guard so that it works when called on its own.
            if (!Directory.Exists(folderPath))
            {
                DirectoryInfo info = Directory.CreateDirectory(folderPath);
            }
            string path = System.IO.Path.Combine(folderPath, "General.clt");
            TextWriter w = File.CreateText(path);
            w.WriteLine("<AxialLoad>" + this.axial + "</AxialLoad>");
            w.WriteLine("<UnitSystem>" + this.unitSystem + "</UnitSystem>");
            w.Close();
        }
        /// <summary>
        /// Writes one record per shape. An empty shapes list produces an empty Shapes.clt.
        /// </summary>
        public void Export_ShapeInput(string folderPath)
        {
            if (!Directory.Exists(folderPath))
            {
                DirectoryInfo info = Directory.CreateDirectory(folderPath);
            }
            string path = System.IO.Path.Combine(folderPath, "Shapes.clt");
            TextWriter w = File.CreateText(path);
            // Each record has six tagged scalar lines and a Coordinates block, followed by any
            // included shape lines. A closing </Shapes> line ends the record, and there is no
            // matching opening tag.
            foreach (ShapeInput input in this.shapes)
            {
                w.WriteLine("<Name>" + input.shapeName + "</Name>");
                w.WriteLine("<ShapeType>" + input.shapeType + "</ShapeType>");
                w.WriteLine("<IsVoid>" + input.isVoid + "</IsVoid>");
                w.WriteLine("<IsMain>" + input.isMain + "</IsMain>");
                w.WriteLine("<MaterialName>" + input.materialName + "</MaterialName>");
                w.WriteLine("<MaterialType>" + input.materialType + "</MaterialType>");
                w.WriteLine("<Coordinates>");
                // Vertices are written one NodeX/NodeY pair per line in list order. Reordering
                // input.vertices therefore reorders the polygon in the file.
                foreach (TPoint point in input.vertices)
                {
                    w.WriteLine("<NodeX>" + point.x + "</NodeX>" + "<NodeY>" + point.y + "</NodeY>");
                }
                w.WriteLine("</Coordinates>");
                // Included shape entries are written verbatim, one per line and with no
                // surrounding tag. Any markup they need must already be part of the string.
                foreach (string str in input.includedShapes)
                {
                    w.WriteLine(str);
                }
                w.WriteLine("</Shapes>");
            }
            w.Close();
        }
        /// <summary>
        /// Each circular confined concrete entry becomes thirteen tagged lines and then a
        /// &lt;/Shapes&gt; line. Numeric values use the current culture's number format, as in
        /// every exporter here.
        /// </summary>
        public void Export_ConfinedConcreteCircular(string folderPath)
        {
            if (!Directory.Exists(folderPath))
            {
                DirectoryInfo info = Directory.CreateDirectory(folderPath);
            }
            string path = System.IO.Path.Combine(folderPath, "ConfinedConcreteCircular.clt");
            TextWriter w = File.CreateText(path);
            foreach (ConfinedConcreteCircular circular in this.CircularConfinedConcreteList)
            {
                w.WriteLine("<Name>" + circular.name + "</Name>");
                w.WriteLine("<TransType>" + circular.transType + "</TransType>");
                w.WriteLine("<fc>" + circular.fc + "</fc>");
                w.WriteLine("<ft>" + circular.ft + "</ft>");
                w.WriteLine("<esu>" + circular.esu + "</esu>");
                w.WriteLine("<Asp>" + circular.Asp + "</Asp>");
                w.WriteLine("<fyh>" + circular.fyh + "</fyh>");
                w.WriteLine("<coreDia>" + circular.coreDia + "</coreDia>");
                w.WriteLine("<s>" + circular.s + "</s>");
                w.WriteLine("<detailedConfinemnt>" + circular.detailedConfinemnt + "</detailedConfinemnt>");
                w.WriteLine("<inputCoefficient>" + circular.inputCoefficient + "</inputCoefficient>");
                w.WriteLine("<As>" + circular.As + "</As>");
                w.WriteLine("<s_clr>" + circular.s_clr + "</s_clr>");
                w.WriteLine("</Shapes>");
            }
            w.Close();
        }
        /// <summary>
        /// Each rectangular confined concrete entry becomes fourteen tagged lines, then its wi
        /// values, then &lt;/Shapes&gt;.
        /// </summary>
        public void Export_ConfinedConcreteRectangular(string folderPath)
        {
            if (!Directory.Exists(folderPath))
            {
                DirectoryInfo info = Directory.CreateDirectory(folderPath);
            }
            string path = System.IO.Path.Combine(folderPath, "ConfinedConcreteRectangular.clt");
            TextWriter w = File.CreateText(path);
            foreach (ConfinedConcreteRectangular rectangular in this.RectangularConfinedConcreteList)
            {
                w.WriteLine("<Name>" + rectangular.name + "</Name>");
                w.WriteLine("<TransType>" + rectangular.transType + "</TransType>");
                w.WriteLine("<fc>" + rectangular.fc + "</fc>");
                w.WriteLine("<ft>" + rectangular.ft + "</ft>");
                w.WriteLine("<esu>" + rectangular.esu + "</esu>");
                w.WriteLine("<rox>" + rectangular.rox + "</rox>");
                w.WriteLine("<roy>" + rectangular.roy + "</roy>");
                w.WriteLine("<fyh>" + rectangular.fyh + "</fyh>");
                w.WriteLine("<detailedConfinemnt>" + rectangular.detailedConfinemnt + "</detailedConfinemnt>");
                w.WriteLine("<inputCoefficient>" + rectangular.inputCoefficient + "</inputCoefficient>");
                w.WriteLine("<As>" + rectangular.As + "</As>");
                w.WriteLine("<s_clr>" + rectangular.s_clr + "</s_clr>");
                w.WriteLine("<bc>" + rectangular.bc + "</bc>");
                w.WriteLine("<hc>" + rectangular.hc + "</hc>");
                // Each wi value goes on its own line as a bare number with no tag. Because the
                // record length depends on how many entries wi has, only the closing </Shapes>
                // line marks where the record ends. For example, a wi of three values gives a
                // record of 14 + 3 + 1 = 18 lines, and an empty wi adds none.
                foreach (double num in rectangular.wi)
                {
                    w.WriteLine(num);
                }
                w.WriteLine("</Shapes>");
            }
            w.Close();
        }
        /// <summary>
        /// Writes three tagged lines per API steel entry (name, type, esu) plus the record-closing
        /// line.
        /// </summary>
        public void Export_APISteel(string folderPath)
        {
            if (!Directory.Exists(folderPath))
            {
                DirectoryInfo info = Directory.CreateDirectory(folderPath);
            }
            string path = System.IO.Path.Combine(folderPath, "APISteel.clt");
            TextWriter w = File.CreateText(path);
            foreach (APISteel steel in this.api)
            {
                w.WriteLine("<Name>" + steel.name + "</Name>");
                w.WriteLine("<Type>" + steel.type + "</Type>");
                w.WriteLine("<esu>" + steel.esu + "</esu>");
                w.WriteLine("</Shapes>");
            }
            w.Close();
        }
        /// <summary>
        /// Writes five tagged lines per bilinear curve (name, moe, fy, fu, esu) plus the
        /// record-closing line.
        /// </summary>
        public void Export_BiLinear(string folderPath)
        {
            if (!Directory.Exists(folderPath))
            {
                DirectoryInfo info = Directory.CreateDirectory(folderPath);
            }
            string path = System.IO.Path.Combine(folderPath, "BiLinear.clt");
            TextWriter w = File.CreateText(path);
            foreach (BiLinear linear in this.BiLinearCurveList)
            {
                w.WriteLine("<Name>" + linear.name + "</Name>");
                w.WriteLine("<Moe>" + linear.moe + "</Moe>");
                w.WriteLine("<fy>" + linear.fy + "</fy>");
                w.WriteLine("<fu>" + linear.fu + "</fu>");
                w.WriteLine("<esu>" + linear.esu + "</esu>");
                w.WriteLine("</Shapes>");
            }
            w.Close();
        }
        /// <summary>
        /// Writes a name line and then one line per curve point. The record length therefore varies
        /// with the number of points in the curve.
        /// </summary>
        public void Export_UserDefined(string folderPath)
        {
            if (!Directory.Exists(folderPath))
            {
                DirectoryInfo info = Directory.CreateDirectory(folderPath);
            }
            string path = System.IO.Path.Combine(folderPath, "UserDefined.clt");
            TextWriter w = File.CreateText(path);
            foreach (UserDefined defined in this.UserDefinedCurveList)
            {
                w.WriteLine("<Name>" + defined.name + "</Name>");
                // Strain comes from each pair's key and stress from its value. The points appear
                // in whatever order strainStress enumerates, and an empty curve leaves just the
                // name and closing lines.
                foreach (KeyValuePair<double, double> pair in defined.strainStress)
                {
                    w.WriteLine("<strain>" + pair.Key + "</strain>" + "<stress>" + pair.Value + "</stress>");
                }
                w.WriteLine("</Shapes>");
            }
            w.Close();
        }
        /// <summary>
        /// Writes eight tagged lines per mild steel entry, then the record-closing line.
        /// </summary>
        public void Export_MildSteel(string folderPath)
        {
            if (!Directory.Exists(folderPath))
            {
                DirectoryInfo info = Directory.CreateDirectory(folderPath);
            }
            string path = System.IO.Path.Combine(folderPath, "MildSteel.clt");
            TextWriter w = File.CreateText(path);
            foreach (MildSteel steel in this.MildSteelList)
            {
                w.WriteLine("<Name>" + steel.name + "</Name>");
                w.WriteLine("<BarSize>" + steel.barSize + "</BarSize>");
                w.WriteLine("<MaterialType>" + steel.materialType + "</MaterialType>");
                w.WriteLine("<fy>" + steel.fy + "</fy>");
                w.WriteLine("<esy>" + steel.esy + "</esy>");
                w.WriteLine("<esu>" + steel.esu + "</esu>");
                w.WriteLine("<fu>" + steel.fu + "</fu>");
                w.WriteLine("<eh>" + steel.eh + "</eh>");
                w.WriteLine("</Shapes>");
            }
            w.Close();
        }
        public void Export_PrestressingSteel(string folderPath)
        {
            if (!Directory.Exists(folderPath))
            {
                DirectoryInfo info = Directory.CreateDirectory(folderPath);
            }
            // The file name is spelled PreStressingSteel.clt with a capital S in the middle. It
            // must be matched exactly wherever case matters.
            string path = System.IO.Path.Combine(folderPath, "PreStressingSteel.clt");
            TextWriter w = File.CreateText(path);
            foreach (PrestressingSteel steel in this.PrestressingSteelList)
            {
                w.WriteLine("<Name>" + steel.name + "</Name>");
                w.WriteLine("<Type>" + steel.type + "</Type>");
                w.WriteLine("<esu>" + steel.esu + "</esu>");
                w.WriteLine("</Shapes>");
            }
            w.Close();
        }
        /// <summary>
        /// Writes four tagged lines per unconfined concrete entry (name, fc, ft, esp), then the
        /// record-closing line.
        /// </summary>
        public void Export_unConfinedConcrete(string folderPath)
        {
            if (!Directory.Exists(folderPath))
            {
                DirectoryInfo info = Directory.CreateDirectory(folderPath);
            }
            string path = System.IO.Path.Combine(folderPath, "unConfinedConcrete.clt");
            TextWriter w = File.CreateText(path);
            foreach (unConfinedConcrete concrete in this.UnconfinedConcreteList)
            {
                w.WriteLine("<Name>" + concrete.name + "</Name>");
                w.WriteLine("<fc>" + concrete.fc + "</fc>");
                w.WriteLine("<ft>" + concrete.ft + "</ft>");
                w.WriteLine("<esp>" + concrete.esp + "</esp>");
                w.WriteLine("</Shapes>");
            }
            w.Close();
        }
        /// <summary>
        /// Unlike the other exporters, this writes each bar on a single line rather than as a
        /// multi-line record.
        /// </summary>
        public void Export_BarInput(string folderPath)
        {
            if (!Directory.Exists(folderPath))
            {
                DirectoryInfo info = Directory.CreateDirectory(folderPath);
            }
            string path = System.IO.Path.Combine(folderPath, "Bars.clt");
            TextWriter w = File.CreateText(path);
            // A single <BarInput> line is written once before the loop. An empty bars list
            // therefore still produces a one-line Bars.clt.
            w.WriteLine("<BarInput>");
            foreach (BarInput input in this.bars)
            {
                // The array alternates literal tag text and values, and the compiler joins each
                // closing tag to the next opening tag. string.Concat calls ToString on each value
                // and treats nulls as empty. For a bar B1 at x 10, y 20, area 0.5, the line begins
                // <BarName>B1</BarName><BarX>10</BarX><BarY>20</BarY><BarArea>0.5</BarArea>.
                object[] textArgs = new object[] { "<BarName>", input.barName, "</BarName>" + "<BarX>", input.x, "</BarX>" + "<BarY>", input.y, "</BarY>" + "<BarArea>", input.barArea, "</BarArea>" + "<BarPrestrainRegime>", input.prestrain, "</BarPrestrainRegime>" + "<BarMaterialType>", input.materialType, "</BarMaterialType>" + "<BarMaterialName>", input.materialName, "</BarMaterialName>" };
                w.WriteLine(string.Concat(textArgs));
            }
            w.Close();
        }
        /// <summary>
        /// Each list feeds exactly one exporter and one file. If a caller replaces a list with
        /// null, that exporter's foreach throws, and Export_MCInput stops before the later files
        /// are written.
        /// </summary>
        public List<ShapeInput> shapes;
        public List<BarInput> bars;
        public List<unConfinedConcrete> UnconfinedConcreteList;
        public List<ConfinedConcreteRectangular> RectangularConfinedConcreteList;
        public List<ConfinedConcreteCircular> CircularConfinedConcreteList;
        public List<PrestressingSteel> PrestressingSteelList;
        public List<MildSteel> MildSteelList;
        public List<UserDefined> UserDefinedCurveList;
        public List<BiLinear> BiLinearCurveList;
        public List<APISteel> api;
        /// <summary>
        /// axial and unitSystem are written to General.clt, and nowhere else.
        /// </summary>
        public double axial;
        public string unitSystem;
        public string Title;
    }
}
