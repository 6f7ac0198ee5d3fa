/*
 * Gathers the materials from each material editor form, the canvas's shapes and bars and the typed
 * axial load into one calculation input. The same file also keeps the unitSystem field that
 * CreateMcInput, the Unit property and both unit-change handlers share. When a result exists, a
 * unit change rebuilds it from the stored kip-inch output and redraws the views. The file also
 * creates a per-run CAD working folder, shows the opened file's folder in the window title, and
 * rebuilds the chart selector's entries from the shape count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DalbeTec;
using DalbeTec.Material;
using MC;
using Singletons;

namespace EvvaVia
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Builds the calculation input from every material form, the drawing control's shapes and
        /// bars, and the axial load, all expressed in kip and inch (the canvas exports its shapes in those) regardless of the display unit.
        /// </summary>
        private MCInput CreateMcInput() {
            // Shapes and bars come from cadControl2's output and are converted one by one near the
            // end, after the materials and load are set.
            MCShapesInput mcInput = cadControl2.GetOutputData();

            // Each form's list is converted entry by entry into the matching calculation type,
            // keeping its order; a form with no materials gives an empty list in the input rather
            // than null.
            List<MaterialPrestressingSteel> list = prestressingSteelForm.Materials;
            List<MaterialUserDefined>       list2 = userDefinedForm.Materials;
            List<MaterialUnconfinedConcrete> list3 = unconfinedConcreteForm.Materials;
            List<MaterialMildSteel>          list4 = mildSteelForm.Materials;
            List<MaterialConfinedConcreteRect> list5 = confinedRectangularForm.Materials;
            List<MaterialConfinedConcreteCir> list6 = confinedCircularForm.Materials;
            List<MaterialBilinearSteel> list7 = bilinearSteelForm.Materials;
            List<MaterialAPIPipeSteel> list8 = apiPipeSteelForm.Materials;
            List<unConfinedConcrete> list9 = new List<unConfinedConcrete>();
            List<ConfinedConcreteRectangular> list10 = new List<ConfinedConcreteRectangular>();
            List<ConfinedConcreteCircular>    list11 = new List<ConfinedConcreteCircular>();
            List<PrestressingSteel>           list12 = new List<PrestressingSteel>();
            List<MildSteel>                   list13 = new List<MildSteel>();
            List<UserDefined>                 list14 = new List<UserDefined>();
            List<BiLinear>                    list15 = new List<BiLinear>();
            List<APISteel>                    list16 = new List<APISteel>();

            foreach (MaterialPrestressingSteel materialPrestressingSteel in list) {
                list12.Add(OutputDataBridge.Convert(materialPrestressingSteel));
            }

            foreach (MaterialUserDefined materialUserDefined in list2) {
                list14.Add(OutputDataBridge.Convert(materialUserDefined));
            }

            foreach (MaterialUnconfinedConcrete materialUnconfinedConcrete in list3) {
                list9.Add(OutputDataBridge.Convert(materialUnconfinedConcrete));
            }

            foreach (MaterialMildSteel materialMildSteel in list4) {
                list13.Add(OutputDataBridge.Convert(materialMildSteel));
            }

            foreach (MaterialConfinedConcreteRect materialConfinedConcreteRect in list5) {
                list10.Add(OutputDataBridge.Convert(materialConfinedConcreteRect));
            }

            foreach (MaterialConfinedConcreteCir materialConfinedConcreteCir in list6) {
                list11.Add(OutputDataBridge.Convert(materialConfinedConcreteCir));
            }

            foreach (MaterialBilinearSteel materialBilinearSteel in list7) {
                list15.Add(OutputDataBridge.Convert(materialBilinearSteel));
            }

            foreach (MaterialAPIPipeSteel materialAPIPipeSteel in list8) {
                list16.Add(OutputDataBridge.Convert(materialAPIPipeSteel));
            }

            MCInput result = new MCInput();
            // The first embedded value is read before parsing but is always overwritten: text that
            // parses becomes the load, and text that throws while trimming or converting (empty,
            // not a number under the current culture) takes the second embedded value instead.
            double num = EmbeddedDataReader.ReadDouble(12432);
            try {
                num = Convert.ToDouble(analyzeForm.txtAforce.Text.Trim());
            } catch                 {
                num = EmbeddedDataReader.ReadDouble(12440);
            }

            // The typed load is in the current display unit; converting it to kip matches the unit
            // system stamped on the input below.
            MC.UnitConvert unitConvert = new MC.UnitConvert(FrmMaterialBase.UnitKey(Unit), FrmMaterialBase.UnitKey(UnitSystemWidthNexuiz.Kip_Inch));
            // Only the axial load goes through unitConvert; every material list is assigned
            // exactly as converted above.
            result.api = list16;
            result.axial = unitConvert.Force(num);
            result.BiLinearCurveList = list15;
            result.CircularConfinedConcreteList = list11;
            result.RectangularConfinedConcreteList = list10;
            result.MildSteelList = list13;
            result.PrestressingSteelList = list12;
            result.UnconfinedConcreteList = list9;
            result.UserDefinedCurveList = list14;
            // The input is always marked kip-inch, since the load is converted and shapes, bars and
            // materials are passed on as they are.
            result.unitSystem = FrmMaterialBase.UnitKey(UnitSystemWidthNexuiz.Kip_Inch);
            result.bars = new List<BarInput>();
            result.bars.Clear();
            // Bars and then shapes are converted in the order the canvas returned them.
            foreach (CadBarInput bar in mcInput.bars) {
                result.bars.Add(OutputDataBridge.Convert(bar));
            }
            result.shapes = new List<ShapeInput>();
            result.shapes.Clear();
            foreach (CadShapeInput shape in mcInput.shapes)
            {
                result.shapes.Add((OutputDataBridge.Convert(shape)));
            }

            return result;
        }

        /// <summary>
        /// Reads and writes unitSystem directly, with no conversion or redraw; OnUnitChanged is the
        /// path that refreshes results.
        /// </summary>
        public UnitSystemWidthNexuiz Unit {
            get {
                return unitSystem;
            }
            set {
                unitSystem = value;
            }
        }

        /// <summary>
        /// Only stores the new unit, unlike OnUnitChanged, which also reconverts stored output and
        /// redraws.
        /// </summary>
        private void SetUnitValue(UnitSystemWidthNexuiz oldUnit, UnitSystemWidthNexuiz newUnit) {
            unitSystem = newUnit;
        }

        /// <summary>
        /// Stored output is kept in kip-inch, so it is converted from kip-inch to the new unit each time rather
        /// than from the old unit, which avoids compounding conversions.
        /// </summary>
        private void OnUnitChanged(UnitSystemWidthNexuiz oldUnit, UnitSystemWidthNexuiz newUnit) {
            unitSystem = newUnit;
            // With no result yet there is nothing to convert, so only the unit changes; otherwise
            // Mo_Internal is read and McOutput is replaced, then the output view, chart and
            // idealized curve form redraw from it.
            if (McOutput != null) {
                McOutput = MC.Analyze.UnitConvert(FrmMaterialBase.UnitKey(UnitSystemWidthNexuiz.Kip_Inch), FrmMaterialBase.UnitKey(newUnit), Mo_Internal);
                UpdateOutputView(EmbeddedDataReader.ReadInt(12460) != 0);
                PlotSeries(dataMode, chartSelector.Text.Trim());
                idealizedCurveForm.Refresh();
            }
        }

        private void InitializeCadFolder() {
            // If anything below throws, s stays empty, so currentFilePath is set to an empty
            // string on failure.
            string s = "";
            try {
                // The first command-line argument is used as the base when present, otherwise the
                // program's folder, otherwise an embedded default.
                string[] commandLineArgs = Environment.GetCommandLineArgs();
                string src = StringPool.ReadString(18305);
                // For example, with arguments [program, a data file], the base is the data file's
                // folder; with only the program path, it is the program's folder.
                if (commandLineArgs != null) {
                    if (commandLineArgs.Length > 1) {
                        src = Path.GetDirectoryName(Path.GetFullPath(commandLineArgs[1]));
                    } else if (commandLineArgs.Length > 0) {
                        src = Path.GetDirectoryName(Path.GetFullPath(commandLineArgs[0]));
                    }
                }

                string folderName = StringPool.ReadString(18312);
                // The first dash-separated group of a new Guid is eight hex characters, so each
                // run normally gets a new subfolder name; an existing folder with that name is
                // deleted with its contents before being created again.
                string arg = Guid.NewGuid().ToString().Split(new char[] { '-' })[0];
                // The same pooled string joins base, folder name and id and also ends the path; s
                // is the base and folder name without the id.
                string[] array = new string[] { src, StringPool.ReadString(18325), folderName, StringPool.ReadString(18325), arg, StringPool.ReadString(18325) };
                string path = string.Concat(array);
                s = string.Concat(src, StringPool.ReadString(18325), folderName);
                if (Directory.Exists(path)) {
                    Directory.Delete(path, true);
                }

                Directory.CreateDirectory(path);

                CadFolderPath = path;
            } catch {
                // Any failure in resolving, deleting or creating the folder falls back to a pooled
                // path, which the CAD control still receives below.
                CadFolderPath = StringPool.ReadString(18328);
            }

            cadControl1.CadFolderPath = CadFolderPath;
            currentFilePath = s;
        }

        private void ReloadLayout() {
            RefreshOutputView();
        }

        public string CadFolderPath {
            get {
                return lastOpenedFolder;
            }
            set {
                lastOpenedFolder = value;
            }
        }

        /// <summary>
        /// Setting true prompts to save only when the tab count equals an embedded value; setting
        /// false only clears the flag.
        /// </summary>
        public bool IsShapesOrMaterailsChanged {
            get {
                return isDirty;
            }
            set {
                isDirty = value;
                if (isDirty) {
                    if (documentTabs.TabCount == EmbeddedDataReader.ReadInt(12532)) {
                        PromptSaveOutput();
                    }
                }
            }
        }

        internal double? beamWidth, slabThick;

        /// <summary>
        /// The title shows the file's folder: FullName minus Name, so a path ending in a folder and
        /// a file name gives that folder with its trailing separator kept; a path that does not
        /// exist leaves the pooled default.
        /// </summary>
        public string OpenedFilePath {
            get {
                return lastError;
            }
            set {
                lastError = value;
                string path = lastError;
                string str = StringPool.ReadString(11208);
                if (File.Exists(path)) {
                    FileInfo fileInfo = new FileInfo(path);
                    str = fileInfo.FullName.Substring(0, fileInfo.FullName.Length - fileInfo.Name.Length);
                }

                Text = string.Format(StringPool.ReadString(18349), str);
            }
        }

        /// <summary>
        /// Fewer than four shapes give one entry and more than four give another; exactly four give
        /// two or four entries depending on the first shape's type.
        /// </summary>
        private void BuildEntryList() {
            List<string> list = new List<string>();
            if (cadShapes.Count < 4) {
                list.Add(dataTypeName1);
            } else if (cadShapes.Count == 4) {
                if ((int)cadShapes[0].Type == EmbeddedDataReader.ReadInt(12552)) {
                    list.Add(dataTypeName7);
                    list.Add(authorName);
                } else {
                    list.Add(dataTypeName3);
                    list.Add(analysisType);
                    list.Add(dataTypeName4);
                    list.Add(dataTypeName6);
                }
            } else {
                list.Add(dataTypeName2);
            }

            // The current selection text is saved before clearing, so the same entry is reselected
            // by its new index if still offered; otherwise index 0 is valid because every branch
            // above adds at least one entry.
            string b = chartSelector.Text;
            chartSelector.Items.Clear();
            foreach (string key2 in list) {
                int value = chartSelector.Items.Add(key2);
            }

            if (list.Contains(b)) {
                int num = list.IndexOf(b);
                chartSelector.SelectedIndex = num;
                return;
            }

            chartSelector.SelectedIndex = 0;
        }
    }
}
