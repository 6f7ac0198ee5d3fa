/*
 * Loads, saves, converts and reports rectangular confined concrete materials for this dialog, and
 * handles its OK and Cancel buttons. Open reads a text table from a folder under the CAD folder
 * into the materials list and the list box, and SaveDataTable writes a table back to that same
 * path. ConvertMaterial builds a unit-converted copy of one material. GetReportData steps through
 * the list box to pair each material's input table with a rebar chart table. The OK handler saves
 * and notifies BuddyFrm, while Cancel sets isDirty so RestoreMaterials rebuilds materials from
 * originalMaterials.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

using DalbeTec;
using DalbeTec.Material;
using MC;
using Singletons;


namespace EvvaVia
{
    /// <summary>
    /// 矩形约束混凝土属性窗口
    /// </summary>
    public partial class FrmMaterialConfinedConcreteRect : FrmMaterialBase
    {
        /// <summary>
        /// Any exception is shown and leaves no materials loaded; the flags below are still reset.
        /// </summary>
        public void Open()
        {
            try
            {
                // Controls are cleared first, so a missing or unreadable file still leaves the
                // dialog blank.
                ResetControls();

                // The path is the CAD folder, then a pooled subfolder name, then dataFileName;
                // SaveDataTable writes to the same path.
                string strPath = Path.Combine(
                    BuddyFrm.CadFolderPath,
                    StringPool.ReadString(1461),
                    dataFileName);
                FileInfo strFileInput = new FileInfo(strPath);

                if (!strFileInput.Exists)
                {
                    // A missing file returns at once, so materials, the list box and both flags
                    // keep their earlier values.
                    return;
                }
                DataTable dt = DataTable2Txt.Open(strPath);
                // DataTable2Txt.Open may return null; the dialog then keeps its cleared controls
                // and the previous material list untouched.
                if (dt == null)
                {
                    return;
                }
                materials.Clear();
                foreach (DataRow dr in dt.Rows)
                {
                    // Only rows whose checked column is not null become materials; other rows are
                    // skipped without error.
                    if (dr[EmbeddedDataReader.ReadInt(8264)] != DBNull.Value)
                    {
                        List<double> CCRCircularPressureRatios = new List<double>();
                        string asCircularPressureRatio = dr[EmbeddedDataReader.ReadInt(8268)].ToString();
                        // Empty pieces are dropped, so with separator s, the text "1.5ss2" gives
                        // [1.5, 2]; an empty cell gives an empty list.
                        string[] psCircularPressureRatio = asCircularPressureRatio.Split(new char[] { (char)EmbeddedDataReader.ReadInt(8280) }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string sCircularPressureRatio in psCircularPressureRatio)
                        {
                            // double.Parse throws on text that is not a number, and the catch
                            // below then clears every material read so far.
                            CCRCircularPressureRatios.Add(double.Parse(sCircularPressureRatio));
                        }

                        // Arguments are passed by position, so their order must match the
                        // MaterialConfinedConcreteRect constructor.
                        materials.Add(
                            new MaterialConfinedConcreteRect(
                                dr[EmbeddedDataReader.ReadInt(8296)].ToString(),
                                Convert.ToDouble(dr[EmbeddedDataReader.ReadInt(8300)]),
                                Convert.ToDouble(dr[EmbeddedDataReader.ReadInt(8304)]),
                                Convert.ToDouble(dr[EmbeddedDataReader.ReadInt(8308)]),
                                Convert.ToDouble(dr[EmbeddedDataReader.ReadInt(8312)]),
                                Convert.ToDouble(dr[EmbeddedDataReader.ReadInt(8316)]),
                                Convert.ToDouble(dr[EmbeddedDataReader.ReadInt(8320)]),
                                Convert.ToBoolean(dr[EmbeddedDataReader.ReadInt(8324)]),
                                Convert.ToDouble(dr[EmbeddedDataReader.ReadInt(8328)]),
                                Convert.ToDouble(dr[EmbeddedDataReader.ReadInt(8332)]),
                                Convert.ToDouble(dr[EmbeddedDataReader.ReadInt(8336)]),
                                Convert.ToDouble(dr[EmbeddedDataReader.ReadInt(8340)]),
                                Convert.ToDouble(dr[EmbeddedDataReader.ReadInt(8344)]),
                               CCRCircularPressureRatios));
                    }
                }
                // The list box holds the same objects as materials, in the same order.
                materialListBox.Items.Clear();
                foreach (MaterialConfinedConcreteRect c in materials)
                {
                    materialListBox.Items.Add(c);
                }
                if (materialListBox.Items.Count > 0)
                {
                    // The first material is selected whenever at least one was loaded.
                    materialListBox.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                // A bad row drops the rows read before it too, so the list and the list box agree,
                // and the error is shown.
                materials.Clear();
                MessageBox.Show(ex.Message, StringPool.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The change flags are reset only after a load that reached the end or failed with an
            // exception.
            hasChanges = false;
            hasRebar = false;
        }
        private void SaveDataTable(DataTable dataOutputTable)
        {
            // The folder is created before writing because the text writer is given a full path
            // inside it.
            string strInitialPath = Path.Combine(BuddyFrm.CadFolderPath, StringPool.ReadString(1461));
            if (!Directory.Exists(strInitialPath))
            {
                DirectoryInfo init = Directory.CreateDirectory(strInitialPath);
            }
            // This path must match the one built in Open, or saved data would not be found again.
            string strPath = Path.Combine(BuddyFrm.CadFolderPath, StringPool.ReadString(1461), dataFileName);
            string strFileOut = strPath;
            DataTable2Txt.Save(dataOutputTable, strFileOut);
        }
        private MaterialConfinedConcreteRect ConvertMaterial(MaterialConfinedConcreteRect ccr)
        {
            // Values go from a fixed internal unit system to the dialog's current unitSystem.
            UnitConvert intToExt = new UnitConvert(
                UnitKey((UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(8364)),
                UnitKey(unitSystem));
            // Fc, Ft and Fyh are converted as stresses; As is converted as an area below.
            double width = intToExt.Stress(ccr.Fc);
            double height = intToExt.Stress(ccr.Ft);
            double coverThickness = intToExt.Stress(ccr.Fyh);
            double tieArea = intToExt.Area(ccr.As);
            double concreteStrength = intToExt.Length(ccr.Bc);
            double longitudinalYieldStrength = intToExt.Length(ccr.Dc);
            // Strain, ratios, the simple flag and Ke are unitless and are passed through
            // unchanged; only stresses, lengths and the area are converted.
            double tieYieldStrength = intToExt.Length(ccr.Sclear);
            List<double> CircularPressureRatios = new List<double>();
            foreach (double dCircularPressureRatio in ccr.Wi)
            {
                // The bar distances are lengths, like Bc and Dc.
                CircularPressureRatios.Add(intToExt.Length(dCircularPressureRatio));
            }
            // A new material is returned and ccr is only read, so the caller keeps its original
            // values.
            MaterialConfinedConcreteRect result = new MaterialConfinedConcreteRect(
                ccr.Name,
                width,
                height,
                coverThickness,
                ccr.Esu,
                ccr.Xratio,
                ccr.Yratio,
                ccr.Simple,
                ccr.InputKe,
                concreteStrength,
                longitudinalYieldStrength,
                tieArea,
                tieYieldStrength,
                CircularPressureRatios);
            return result;
        }
        /// <summary>
        /// 获取属性用于属性表格显示
        /// </summary>
        /// <returns>属性信息</returns>
        public List<ReportMaterialData> GetReportData()
        {
            // Clearing the selection first makes setting index 0 in the loop a change even when
            // item 0 was already selected.
            materialListBox.SelectedIndex = -1;
            List<ReportMaterialData> values = new List<ReportMaterialData>();

            for (int i = 0; i < materialListBox.Items.Count; i++)
            {
                // Each item is selected in turn, and the chart table is then read from
                // gridRebarTable's data source after that selection.
                materialListBox.SelectedIndex = i;
                MaterialConfinedConcreteRect m = materialListBox.SelectedItem as MaterialConfinedConcreteRect;
                ReportMaterialData value = new ReportMaterialData();
                value.Type = StringPool.ReadString(9340);
                value.Name = m.ToString();
                value.InputDataTable = m.ToDataTable();
                // The chart table is copied, not shared, so later changes to the grid do not alter
                // this report entry.
                value.ChartDataTable = BuildReportTable(gridRebarTable.DataSource as DataTable);
                values.Add(value);
            }
            // After the loop, the last material is left selected in the list box.
            return values;
        }
        private DataTable BuildReportTable(DataTable dataRecord)
        {
            DataTable dtCon = new DataTable();
            // The table has two columns; its header text comes from pooled strings, not from
            // column names.
            DataColumn dcNum = dtCon.Columns.Add(StringPool.ReadString(48));
            DataColumn dcValue = dtCon.Columns.Add(StringPool.ReadString(61));
            DataRow dr1 = dtCon.NewRow();
            // A fixed label row comes first, so 3 record rows give a table of 4 rows.
            dr1[0] = StringPool.ReadString(1505);
            dr1[1] = StringPool.ReadString(1536);
            dtCon.Rows.Add(dr1);
            foreach (DataRow drRecord in dataRecord.Rows)
            {
                DataRow dr = dtCon.NewRow();
                // Only the first two columns of each record are copied; any further columns are
                // ignored.
                dr[0] = drRecord[0];
                dr[1] = drRecord[1];
                dtCon.Rows.Add(dr);
            }
            return dtCon;
        }
        private void HandleMaterialsChanged(object sender, EventArgs e)
        {
            // OK keeps the edits: closing does not restore the snapshot.
            isDirty = false;
            // With no changes flagged, the data is still saved, but BuddyFrm is neither refreshed
            // nor flagged.
            if (!hasChanges)
            {
                Save();
                Close();
                return;
            }
            // Names are gathered in list order so that BuddyFrm shows the same order as this
            // dialog.
            List<string> datas = new List<string>();
            foreach (MaterialConfinedConcreteRect ccr in materials)
            {
                datas.Add(ccr.Name);
            }
            if (BuddyFrm != null)
            {
                BuddyFrm.RefreshMaterialTypeAndNames(BuddyFrm.MaterialsTypeCCR, datas);
            }
            // Saving comes after the refresh and before the rebar flag is set, and Close always
            // comes last.
            Save();
            if (hasRebar)
            {
                BuddyFrm.IsShapesOrMaterailsChanged = true;
            }
            Close();
        }
        private void HandleEditingChanged(object sender, EventArgs e)
        {
            // Cancel discards: closing restores the snapshot taken when the form was shown.
            isDirty = true;
            // isDirty is set before Close so that code run while closing reads the Cancel state.
            Close();
        }
        private void RestoreMaterials()
        {
            // OK was pressed, so the edits are kept.
            if (!isDirty)
                return;
            // The snapshot's order is kept; the list box is not refilled here.
            materials.Clear();
            MaterialConfinedConcreteRect ccr;
            foreach (MaterialConfinedConcreteRect material in originalMaterials)
            {
                ccr = material.Copym();
                materials.Add(ccr);
            }
        }
    }
}
