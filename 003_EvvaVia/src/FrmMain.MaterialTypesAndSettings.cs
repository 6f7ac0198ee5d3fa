/*
 * Keeps the material type lists in the shape property grid and the shape material type combo box
 * in step with the material editor forms. It also holds small handlers for the cursor readout,
 * grid and snap settings and the selected-shape list. LoadMaterialLists opens each material form,
 * collects its material names per type, adds two fixed single-entry types from resource text, and
 * replaces the grid's Materials map. ResetMaterialTypes builds the same map with empty lists, and
 * RefreshMaterialTypeAndNames later updates one type's list in place.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;
using System.IO;

using ZedGraph;

using MC;
using DalbeTec;
using DalbeTec.UI;
using DalbeTec.Shape;
using DalbeTec.Material;

namespace EvvaVia
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Replaces the names of the matching type in place, so the list object the grid already
        /// holds keeps its identity and the grid dropdown shows the new names after Refresh. If
        /// type matches no key, no list changes, but the combo box is still rebuilt from the
        /// current lists.
        /// </summary>
        public void RefreshMaterialTypeAndNames(string type, List<string> names)
        {
            List<string> materialTypes = new List<string>();
            foreach (KeyValuePair<string, List<string>> res in cadControl1.PropertyGridControl.Materials)
            {
                if (res.Key == type)
                {
                    res.Value.Clear();
                    res.Value.AddRange(names);
                }
                // Uses the count after any replacement, so a type that was just emptied can drop
                // out of the combo box. Example: if this setting reads 0, a type with 3 names is
                // listed and a type with none is not.
                if (res.Value.Count > Singletons.AppSettings.ReadInt(12560))
                {
                    materialTypes.Add(res.Key);
                }
            }
            // Combo box items are rebuilt from scratch, not merged.
            ShapeMaterialTypeCombolBox.LoadItems(materialTypes.ToArray());
            //刷新Grid里的下拉选择
            cadControl1.PropertyGridControl.Refresh();
        }

        #region 将插入窗口的材料库信息返给计算窗口
        /// <summary>
        /// Builds a new type-to-names map. Dictionary.Add throws if two type keys are equal, so the
        /// eight type constants and the two resource strings must all differ.
        /// </summary>
        private void LoadMaterialLists()
        {
            Dictionary<string, List<string>> dicMaterials = new Dictionary<string, List<string>>();
            FrmMaterialUnconfinedConcrete frm = unconfinedConcreteForm;
            // Each form's Open is called before its Materials collection is enumerated.
            frm.Open();
            List<string> materialUC = new List<string>();
            foreach (MaterialUnconfinedConcrete matUC in frm.Materials)
            {
                materialUC.Add(matUC.Name);
            }
            dicMaterials.Add(MaterialsTypeUC, materialUC);

            FrmMaterialConfinedConcreteCir frm2 = confinedCircularForm;
            frm2.Open();
            List<string> materialCR = new List<string>();
            foreach (MaterialConfinedConcreteCir matCR in frm2.Materials)
            {
                materialCR.Add(matCR.Name);
            }
            dicMaterials.Add(MaterialsTypeCCC, materialCR);

            FrmMaterialConfinedConcreteRect frm3 = confinedRectangularForm;
            frm3.Open();
            List<string> materialCC = new List<string>();
            foreach (MaterialConfinedConcreteRect matCC in frm3.Materials)
            {
                materialCC.Add(matCC.Name);
            }
            dicMaterials.Add(MaterialsTypeCCR, materialCC);

            FrmMaterialMildSteel frm4 = mildSteelForm;
            frm4.Open();
            List<string> materialMS = new List<string>();
            foreach (MaterialMildSteel matMS in frm4.Materials)
            {
                materialMS.Add(matMS.Name);
            }
            dicMaterials.Add(MaterialsTypeMS, materialMS);

            FrmMateriaPrestressingSteel frm5 = prestressingSteelForm;
            frm5.Open();
            List<string> materialPS = new List<string>();
            foreach (MaterialPrestressingSteel matPS in frm5.Materials)
            {
                materialPS.Add(matPS.Name);
            }
            dicMaterials.Add(MaterialsTypePS, materialPS);

            FrmMaterialBilinearSteel frm6 = bilinearSteelForm;
            frm6.Open();
            List<string> materialBS = new List<string>();
            foreach (MaterialBilinearSteel matBS in frm6.Materials)
            {
                materialBS.Add(matBS.Name);
            }
            dicMaterials.Add(MaterialsTypeBS, materialBS);

            FrmMateriaAPIPipeSteel frm7 = apiPipeSteelForm;
            frm7.Open();
            List<string> materialAS = new List<string>();
            foreach (MaterialAPIPipeSteel matAS in frm7.Materials)
            {
                materialAS.Add(matAS.Name);
            }
            dicMaterials.Add(MaterialsTypeAS, materialAS);

            FrmMaterialUserDefined frm8 = userDefinedForm;
            frm8.Open();
            List<string> materialUD = new List<string>();
            foreach (MaterialUserDefined matUD in frm8.Materials)
            {
                materialUD.Add(matUD.Name);
            }
            dicMaterials.Add(MaterialsTypeUD, materialUD);

            // Each of these two types gets a one-item list whose single name is the type string
            // itself, read twice from the same resource id.
            string firstExtraType = Singletons.ResourceText.ReadString(7245);
            List<string> materialFirstExtra = new List<string>();
            materialFirstExtra.Add(Singletons.ResourceText.ReadString(7245));
            dicMaterials.Add(firstExtraType, materialFirstExtra);

            string secondExtraType = Singletons.ResourceText.ReadString(18368);
            List<string> materialSecondExtra = new List<string>();
            materialSecondExtra.Add(Singletons.ResourceText.ReadString(18368));
            dicMaterials.Add(secondExtraType, materialSecondExtra);

            //刷新PropertyGrid
            List<string> materialNames = new List<string>();
            // Clears the grid's map and refills it with the list objects built above, so later
            // in-place edits by RefreshMaterialTypeAndNames act on these same lists.
            cadControl1.PropertyGridControl.Materials.Clear();
            foreach (KeyValuePair<string, List<string>> res in dicMaterials)
            {
                // The threshold comes from a different setting id than the one
                // RefreshMaterialTypeAndNames reads.
                if (res.Value.Count > Singletons.AppSettings.ReadInt(12564))
                {
                    materialNames.Add(res.Key);
                }
                cadControl1.PropertyGridControl.Materials.Add(res.Key, res.Value);
            }
            ShapeMaterialTypeCombolBox.LoadItems(materialNames.ToArray());

            // When the file is missing from the CAD folder, this step is skipped and the
            // form-derived lists stay as set. The flag passed is true when the setting reads
            // non-zero.
            string materialFile = Path.Combine(this.CadFolderPath, Singletons.ResourceText.ReadString(1461));
            if (File.Exists(materialFile))
            {
                CommonFunction.LoadMaterialFile(materialFile, Singletons.AppSettings.ReadInt(12568) != 0);
            }
        }
        /// <summary>
        /// Has the same layout as LoadMaterialLists but opens no form and loads no material file.
        /// The eight form-backed types get empty lists, so with a threshold of 0 only the two fixed
        /// single-name types reach the combo box.
        /// </summary>
        private void ResetMaterialTypes()
        {
            Dictionary<string, List<string>> dicMaterials = new Dictionary<string, List<string>>();
            dicMaterials.Add(MaterialsTypeUC, new List<string>());
            dicMaterials.Add(MaterialsTypeCCC, new List<string>());
            dicMaterials.Add(MaterialsTypeCCR, new List<string>());
            dicMaterials.Add(MaterialsTypeMS, new List<string>());
            dicMaterials.Add(MaterialsTypePS, new List<string>());
            dicMaterials.Add(MaterialsTypeBS, new List<string>());
            dicMaterials.Add(MaterialsTypeAS, new List<string>());
            dicMaterials.Add(MaterialsTypeUD, new List<string>());

            string firstExtraType = Singletons.ResourceText.ReadString(7245);
            List<string> materialFirstExtra = new List<string>();
            materialFirstExtra.Add(Singletons.ResourceText.ReadString(7245));
            dicMaterials.Add(firstExtraType, materialFirstExtra);

            string secondExtraType = Singletons.ResourceText.ReadString(18368);
            List<string> materialSecondExtra = new List<string>();
            materialSecondExtra.Add(Singletons.ResourceText.ReadString(18368));
            dicMaterials.Add(secondExtraType, materialSecondExtra);

            List<string> materialNames = new List<string>();
            cadControl1.PropertyGridControl.Materials.Clear();
            foreach (KeyValuePair<string, List<string>> res in dicMaterials)
            {
                if (res.Value.Count > Singletons.AppSettings.ReadInt(12572))
                {
                    materialNames.Add(res.Key);
                }
                cadControl1.PropertyGridControl.Materials.Add(res.Key, res.Value);
            }
            ShapeMaterialTypeCombolBox.LoadItems(materialNames.ToArray());
        }
        #endregion


        #region 处理形状示意
        void RefreshShapeNames()
        {
            // Does nothing until McOutput is set.
            if (McOutput != null)
            {
                columnNames.Clear();
                cadShapes.Clear();
                // Afterwards columnNames holds one name per selected shape, in the same order as
                // cadShapes, before the output view and entry list are rebuilt.
                cadShapes = cadControl2.GetSelectedShapes();
                for (int i = 0; i < cadShapes.Count; i++)
                {
                    columnNames.Add(cadShapes[i].Name);
                }
                RefreshOutputView();
                BuildEntryList();
            }
        }
        /// <summary>
        /// Forwards the mouse-button flag unchanged to ShowMoveShapes.
        /// </summary>
        private void ApplySetting(bool isLeftPress)
        {
            ShowMoveShapes(isLeftPress);
        }
        private void ShowCursorPosition(PointF mousePos)
        {
            // Converts the screen position to map coordinates before formatting, so the status bar
            // shows map units, each rounded by the control's RoundNumberStr.
            MapPoint vt1 = cadControl1.FromScreenPoint2MapPoint(mousePos);
            this.statusLabel.Text = "x:" + cadControl1.RoundNumberStr(vt1.X) + ", y:" + cadControl1.RoundNumberStr(vt1.Y);
        }
        #endregion

        /// <summary>
        /// Has an event-handler signature; each time it fires, it copies the settings form's
        /// current grid setting onto the control.
        /// </summary>
        private void ApplyGridSettings(object sender, EventArgs e)
        {
            cadControl1.GridSettings = gridSettingsForm.GridSetting;
        }

        /// <summary>
        /// Has an event-handler signature; each time it fires, it copies the snap form's current
        /// settings onto the control.
        /// </summary>
        private void ApplySnapSettings(object sender, EventArgs e)
        {
            cadControl1.SnapObject = snapSettingsForm.SnapSettings;
        }
    }
}
