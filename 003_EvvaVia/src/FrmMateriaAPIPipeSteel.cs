/*
 * Edits a list of API pipe steel materials, each holding a name, a Type picked from a drop-down
 * and a numeric Utms value. Add, modify and remove handlers change a working list, _tempMaterials,
 * and a list box that holds the same objects. Selecting a material passes its Type and Utms to
 * InputGeneration.APISteel. The resulting pairs fill both a grid and a chart, with the value
 * converted from kip-inch into the current unit system. Each time the form is shown, it copies the
 * working list into a snapshot. On closing it restores that snapshot unless the accept handler
 * cleared _isOperative first. Open and Save read and write the list as a three-column text table
 * under BuddyFrm.CadFolderPath.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DalbeTec;
using DalbeTec.Material;
using MC;
using ZedGraph;

namespace EvvaVia
{
    public class FrmMateriaAPIPipeSteel : FrmMaterialBase
    {
        #region 字段

        /// <summary>
        /// 编辑材料
        /// </summary>
        private readonly List<MaterialAPIPipeSteel> _tempMaterials = new List<MaterialAPIPipeSteel>();
        /// <summary>
        /// 编辑材料
        /// </summary>
        public List<MaterialAPIPipeSteel> Materials
        {
            // Returns the live working list itself, so callers such as ClearData change the same
            // list the form edits.
            get { return _tempMaterials; }
        }
        /// <summary>
        /// 从文件读取的材料
        /// </summary>
        private readonly List<MaterialAPIPipeSteel> _deleteMaterials = new List<MaterialAPIPipeSteel>();
        /// <summary>
        /// 当前单位制
        /// </summary>
        private UnitSystemWidthNexuiz _unitSystem;
        /// <summary>
        /// 原始材料
        /// </summary>
        private readonly List<MaterialAPIPipeSteel> _originalMaterials = new List<MaterialAPIPipeSteel>();
        /// <summary>
        /// 关闭时是否恢复原始材料
        /// </summary>
        private bool _isOperative = true;
        /// <summary>
        /// 文件名称
        /// </summary>
        private readonly string TextChooseCurrent = Singletons.StringPool.ReadString(21537);
        /// <summary>
        /// 表名称
        /// </summary>
        private string _tableName = Singletons.StringPool.ReadString(21554);
        /// <summary>
        /// 材料指标允许的最小值
        /// </summary>
        private readonly double _wallThicknessValidMin = Singletons.AppSettings.ReadDouble(15312);
        /// <summary>
        /// 材料指标允许的最大值
        /// </summary>
        private readonly double _wallThicknessValidMax = Singletons.AppSettings.ReadDouble(15320);
        /// <summary>
        /// 已使用的材料被修改
        /// </summary>
        private bool _isFirstTips;
        /// <summary>
        /// 提示
        /// </summary>
        private FrmTips _frmTip;
        /// <summary>
        /// 材料列表已修改
        /// </summary>
        private bool _isFirstFullSave;

        #endregion

        #region 初始化

        public FrmMateriaAPIPipeSteel()
        {
            _frmTip = new FrmTips();
            InitializeComponent();
            // This must follow InitializeComponent, because zedGraphControl1 is created there.
            SetFormat(zedGraphControl1);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Selecting the first entry means the Type text is never empty when the first material
            // is added or previewed.
            cmbCatalyticCombustionPerformance.SelectedIndex = 0;
        }

        #endregion

        #region 方法

        /// <summary>
        /// 确定
        /// </summary>        
        private void excelBtn_Click(object sender, EventArgs e)
        {
            // Clearing this before Close stops OptimizeTemp, which OnClosing calls, from restoring
            // the snapshot, so the edits made in this session are kept.
            _isOperative = false;
            // The flag is false when nothing was added, modified or removed since the form was
            // shown, so the owner is not told anything.
            if (!_isFirstFullSave)
            {
                Close();
                return;
            }
            List<string> materialNames = new List<string>();
            foreach (MaterialAPIPipeSteel temp in _tempMaterials)
            {
                materialNames.Add(temp.Name);
            }
            if (BuddyFrm != null)
            {
                // Sends the names from the working list so that the owner's material choices match
                // what was just accepted.
                BuddyFrm.RefreshMaterialTypeAndNames(BuddyFrm.MaterialsTypeAS, materialNames);
            }
            Close();
            // This is set only when btnDelete_Click changed a material that
            // BuddyFrm.IsMaterialBeUsed reported as in use.
            if (_isFirstTips)
            {
                BuddyFrm.IsShapesOrMaterailsChanged = true;
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // With the flag true, OnClosing restores the snapshot, so every add, modify or remove
            // made since the form was shown is dropped.
            _isOperative = true;
            Close();
        }

        /// <summary>
        /// This runs on every close. It rebuilds the working list only when _isOperative is still
        /// true, meaning the close did not come from the accept handler.
        /// </summary>
        private void OptimizeTemp()
        {
            if (_isOperative)
            {
                // The list is cleared first; otherwise the restored items would be appended after
                // the edited ones.
                _tempMaterials.Clear();
                foreach (MaterialAPIPipeSteel temp in _originalMaterials)
                {
                    // Each item is filled from Copym of a snapshot item, rather than by adding the
                    // snapshot object itself to the working list.
                    _tempMaterials.Add(temp.Copym());
                }
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            OptimizeTemp();
        }

        /// <summary>
        /// Each time the form becomes visible, it starts a new edit session: it takes the unit
        /// system, resets all three flags and takes a new snapshot.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                if (BuddyFrm != null)
                {
                    _unitSystem = BuddyFrm.Unit;
                }
                _isFirstFullSave = false;
                _isFirstTips = false;
                _isOperative = true;
                // The snapshot is cleared so that it holds only this session's starting list, not
                // items from an earlier showing.
                _originalMaterials.Clear();
                foreach (MaterialAPIPipeSteel temp in _tempMaterials)
                {
                    _originalMaterials.Add(temp.Copym());
                }
                //刷新数据视图
                RefData();
            }
        }

        private void ClearZedGraph()
        {
            // Only the Utms text box is emptied here; RefData clears the name, grid and chart
            // itself.
            comboBoxFireLevel.Text = "";
        }

        private void RefData()
        {
            ClearZedGraph();
            tboxUniversalFormCode.Text = "";
            dGridIndicatorsTable.DataSource = null;
            ClearChartGraph(zedGraphControl1);
            // The guard is needed because setting SelectedIndex to 0 on an empty ListBox throws
            // ArgumentOutOfRangeException. When items exist, this selection raises
            // SelectedIndexChanged, which refills the grid and chart.
            if (tbxMaterialName.Items.Count > 0)
            {
                tbxMaterialName.SelectedIndex = 0;
            }
            // The list box is rebuilt from _tempMaterials, keeping the index chosen above.
            RefreshMaterialList();
        }

        public void ClearData()
        {
            // Only the working list and _deleteMaterials are emptied; the snapshot is left as it
            // is until the form is next shown.
            Materials.Clear();
            _deleteMaterials.Clear();
        }

        private void ResetControls()
        {
            tboxUniversalFormCode.Text = "";
            cmbCatalyticCombustionPerformance.SelectedIndex = 0;
            // Puts the pooled default text back into the Utms box.
            comboBoxFireLevel.Text = Singletons.StringPool.ReadString(411);
            tbxMaterialName.Items.Clear();
            _tempMaterials.Clear();
            dGridIndicatorsTable.DataSource = null;
            ClearChartGraph(zedGraphControl1);
        }

        /// <summary>
        /// Loads the file written by Save. Column order is name, grade, thickness, and must stay in
        /// step with Save. Rows whose first cell is empty are skipped. A thickness that is not a
        /// number throws out of this method. The change flags are reset because loading is not an
        /// edit.
        /// </summary>
        public void Open()
        {
            ResetControls();
            // This is the same folder and file name that WriteDataToFile builds, so Open reads
            // what Save wrote.
            string directoryPath = Path.Combine(BuddyFrm.CadFolderPath, Singletons.StringPool.ReadString(1461), TextChooseCurrent);
            FileInfo file = new FileInfo(directoryPath);
            // If the file is missing, the controls stay reset and the working list stays empty.
            if (!file.Exists) return;

            DataTable dt = DataTable2Txt.Open(directoryPath);
            if (dt == null)
                return;
            _tempMaterials.Clear();
            foreach (DataRow drow in dt.Rows)
            {
                if (drow[0] != DBNull.Value)
                { 
                    _tempMaterials.Add(new MaterialAPIPipeSteel(
                                                drow[0].ToString(),
                                                drow[1].ToString(),
                                                Convert.ToDouble(drow[2])));
                    // A second, separate object with the same values is added here. Open never
                    // clears this list; only ClearData empties it.
                    _deleteMaterials.Add(new MaterialAPIPipeSteel(
                                                drow[0].ToString(),
                                                drow[1].ToString(),
                                                Convert.ToDouble(drow[2])));
                }

            }
            tbxMaterialName.Items.Clear();
            foreach (MaterialAPIPipeSteel data in _tempMaterials)
                tbxMaterialName.Items.Add(data);
            if (tbxMaterialName.Items.Count > 0)
            {
                // This selection raises SelectedIndexChanged, which draws the first material's
                // table and chart.
                tbxMaterialName.SelectedIndex = 0;
            }
            _isFirstFullSave = false;
            _isFirstTips = false;
        }

        private void WriteDataToFile(DataTable dt)
        {
            // The folder is created if needed, because writing the file into a missing folder would
            // fail.
            string directory = Path.Combine(BuddyFrm.CadFolderPath, Singletons.StringPool.ReadString(1461));
            if (!Directory.Exists(directory))
            {
                DirectoryInfo di = Directory.CreateDirectory(directory);
            }
            // The path is folder, then subfolder string 1461, then TextChooseCurrent, matching the
            // path Open reads.
            string directoryPath = Path.Combine(BuddyFrm.CadFolderPath, Singletons.StringPool.ReadString(1461), TextChooseCurrent);

            string path = directoryPath;
            DataTable2Txt.Save(dt, path);
        }

        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        private void btnShowChart_Click(object sender, EventArgs e)
        {
            // Previews the curve for the typed inputs without adding a material to the list.
            VerifyInputData();
        }

        /// <summary>
        /// 验证输入数据
        /// </summary>
        private void VerifyInputData()
        {
            try
            {
                // The temporary material is only used to carry the inputs; it is never added to
                // the working list.
                MaterialAPIPipeSteel temp = new MaterialAPIPipeSteel();
                temp.Name = tboxUniversalFormCode.Text.Trim();
                temp.Type = cmbCatalyticCombustionPerformance.Text;
                temp.Utms = Convert.ToDouble(comboBoxFireLevel.Text);
                if (!VerifyData(temp.Utms))
                {
                    return;
                }
                // The same list of pairs feeds both the grid and the chart, so the two always show
                // the same points.
                List<KeyValuePair<double, double>> boundaryData = InputGeneration.APISteel(temp.Type, temp.Utms);
                FillDataTable(boundaryData);
                FillZedGraph(boundaryData);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Singletons.StringPool.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Column 0 is a running number starting at 1, column 1 is the key rounded to the digits
        /// given by setting 14120, and column 2 is the value converted from kip-inch to the current
        /// unit system, then rounded to the digits given by setting 14128.
        /// </summary>
        private void FillDataTable(List<KeyValuePair<double, double>> boundaryData)
        {
            DataTable dt = new DataTable();
            DataColumn dcVolume = dt.Columns.Add(Singletons.StringPool.ReadString(431));
            DataColumn dcRow = dt.Columns.Add(Singletons.StringPool.ReadString(48));
            DataColumn dcCol = dt.Columns.Add(Singletons.StringPool.ReadString(61));
            //转换
            int count = 0;
            UnitConvert calc = new UnitConvert(UnitKey(UnitSystemWidthNexuiz.Kip_Inch), UnitKey(_unitSystem));
            foreach (KeyValuePair<double, double> data in boundaryData)
            {
                // For example, three pairs give running numbers 1, 2 and 3 in column 0.
                count = count + 1;
                DataRow dr = dt.NewRow();
                dr[0] = count.ToString();
                // Math.Round with a digit count rounds half to even. For example, if setting 14120
                // reads 2, the key 1.2345 becomes 1.23.
                dr[1] = Math.Round(data.Key, Singletons.AppSettings.ReadInt(14120));
                dr[2] = Math.Round(calc.Stress(data.Value), Singletons.AppSettings.ReadInt(14128));
                dt.Rows.Add(dr);
            }
            dGridIndicatorsTable.DataSource = dt;
            // Turning sorting off keeps the grid rows in the order the pairs were generated.
            foreach (DataGridViewColumn column in dGridIndicatorsTable.Columns)
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// It draws the same points as the table, with the value converted from kip-inch into the
        /// current unit system. Any error while drawing is swallowed, so a failed chart leaves the
        /// table still shown.
        /// </summary>
        private void FillZedGraph(List<KeyValuePair<double, double>> boundaryData)
        {
            try
            {
                ClearChartGraph(zedGraphControl1);
                PointPairList ppl = new PointPairList();

                // This is the same conversion FillDataTable uses, so the chart's y values match
                // the grid before rounding.
                UnitConvert calc = new UnitConvert(UnitKey(UnitSystemWidthNexuiz.Kip_Inch), UnitKey(_unitSystem));
                foreach (KeyValuePair<double, double> data in boundaryData)
                {
                    // The x value is the unrounded key, while the grid shows it rounded.
                    double x = data.Key;
                    double y = calc.Stress(data.Value);

                    ppl.Add(x, y);
                }
                string x1 = Singletons.StringPool.ReadString(48);
                string x2 = Singletons.StringPool.ReadString(61);
                // The axis titles use the same pooled strings, 48 and 61, as the grid's second and
                // third column headers.
                CreateGraph(zedGraphControl1, ppl, PublicSettings.GetSplineCurveQualifed(), "", x1, x2);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 增加材料
        /// </summary>
        private void btnCalculate_Click(object sender, EventArgs e)
        {
            try
            {
                // The name comes from tboxUniversalFormCode, trimmed, so " A " and "A" count as
                // the same name.
                string wallThicknessString = tboxUniversalFormCode.Text.Trim();
                if (string.IsNullOrEmpty(wallThicknessString))
                {
                    MessageBox.Show(Singletons.StringPool.ReadString(4359), Singletons.StringPool.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                MaterialAPIPipeSteel temp;
                // Names must be unique within the working list; the == comparison is
                // case-sensitive.
                foreach (MaterialAPIPipeSteel m_temp in _tempMaterials)
                {
                    if (m_temp.Name == wallThicknessString)
                    {
                        MessageBox.Show(Singletons.StringPool.ReadString(491), Singletons.StringPool.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                // The name is also refused if it appears among the names BuddyFrm.GetMaterialNames
                // returns.
                if (BuddyFrm.GetMaterialNames().Contains(wallThicknessString))
                {
                    MessageBox.Show(Singletons.StringPool.ReadString(491), Singletons.StringPool.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                temp = new MaterialAPIPipeSteel();
                temp.Name = tboxUniversalFormCode.Text.Trim();
                temp.Type = cmbCatalyticCombustionPerformance.Text;
                temp.Utms = Convert.ToDouble(comboBoxFireLevel.Text);
                // An out-of-range Utms shows a message inside VerifyData and adds nothing.
                if (!VerifyData(temp.Utms))
                {
                    return;
                }

                _tempMaterials.Add(temp);
                tbxMaterialName.Items.Add(temp);
                // Selecting the new last item raises SelectedIndexChanged, which draws its table
                // and chart.
                tbxMaterialName.SelectedIndex = tbxMaterialName.Items.Count - 1;
                // Marks the list as changed so that the accept handler sends names to the owner.
                _isFirstFullSave = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Singletons.StringPool.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void tbxMaterialName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null whenever the index is -1. ReselectMaterial, GetReportData and
            // RefreshMaterialList all pass through -1.
            if (tbxMaterialName.SelectedItem == null)
                return;
            MaterialAPIPipeSteel temp = tbxMaterialName.SelectedItem as MaterialAPIPipeSteel;
            List<KeyValuePair<double, double>> boundaryData = InputGeneration.APISteel(temp.Type, temp.Utms);
            FillDataTable(boundaryData);
            FillZedGraph(boundaryData);
            tboxUniversalFormCode.Text = temp.Name;
            // When Flag is true, the stored Type and Utms are copied into the inputs. When it is
            // false, the inputs are left as typed, and Flag is set true again for the next
            // selection. btnDelete_Click clears Flag just before RefreshMaterialList for this
            // reason.
            if (Flag)
            {
                cmbCatalyticCombustionPerformance.Text = temp.Type.ToString();
                comboBoxFireLevel.Text = temp.Utms.ToString();
                return;
            }
            Flag = true;
        }

        /// <summary>
        /// 删除材料
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (tbxMaterialName.SelectedItem == null)
                return;
            MaterialAPIPipeSteel temp = tbxMaterialName.SelectedItem as MaterialAPIPipeSteel;
            string materialName = temp.Name;
            // A material that BuddyFrm reports as in use cannot be removed.
            if (BuddyFrm.IsMaterialBeUsed(materialName))
            {
                MessageBox.Show(Singletons.StringPool.ReadString(548), Singletons.StringPool.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            _tempMaterials.Remove(temp);
            tbxMaterialName.Items.Remove(temp);
            // Selects the last remaining item. For example, removing one of three materials
            // selects index 1. An empty list gives -1, which clears the selection.
            tbxMaterialName.SelectedIndex = tbxMaterialName.Items.Count - 1;
            _isFirstFullSave = true;
        }

        /// <summary>
        /// Setting the index to -1 and then back, for example 2 to -1 to 2, makes
        /// SelectedIndexChanged fire again even though the index ends unchanged. With Flag true,
        /// this copies the stored values back into the inputs, undoing the rejected edit.
        /// </summary>
        private void ReselectMaterial()
        {
            int selectedIndex = tbxMaterialName.SelectedIndex;
            tbxMaterialName.SelectedIndex = -1;
            tbxMaterialName.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// 修改材料
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (tbxMaterialName.SelectedItem == null)
                {
                    return;
                }
                // The new name is taken from the text box. The material being changed is the one
                // selected in the list.
                string materialName = tboxUniversalFormCode.Text.Trim();
                if (string.IsNullOrEmpty(materialName))
                {
                    MessageBox.Show(Singletons.StringPool.ReadString(436), Singletons.StringPool.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ReselectMaterial();
                    return;
                }
                MaterialAPIPipeSteel temp = tbxMaterialName.SelectedItem as MaterialAPIPipeSteel;
                // Whether the material is in use is checked under its old name, before any change.
                bool isUsed = BuddyFrm.IsMaterialBeUsed(temp.Name);
                // An in-use material may have its Type or Utms changed but not its name.
                if (materialName != temp.Name)
                {
                    if (isUsed)
                    {
                        MessageBox.Show(Singletons.StringPool.ReadString(548), Singletons.StringPool.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ReselectMaterial();
                        return;
                    }
                }
                foreach (MaterialAPIPipeSteel m_temp in _tempMaterials)
                {
                    // ReferenceEquals skips the edited material itself, so keeping its current
                    // name does not count as a duplicate.
                    if (!ReferenceEquals(m_temp, temp))
                    {
                        if (m_temp.Name == materialName)
                        {
                            MessageBox.Show(Singletons.StringPool.ReadString(491), Singletons.StringPool.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            ReselectMaterial();
                            return;
                        }
                    }
                }
                // The owner's names are checked only when the name actually changes.
                if (materialName != temp.Name)
                {
                    if (BuddyFrm.GetMaterialNames().Contains(materialName))
                    {
                        MessageBox.Show(Singletons.StringPool.ReadString(491), Singletons.StringPool.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                // Both the range check and the parse run before anything is assigned, so a
                // rejected value leaves the material unchanged.
                if (!VerifyData(Convert.ToDouble(comboBoxFireLevel.Text)))
                {
                    return;
                }
                // The material is changed in place; the list box holds this same object, so the
                // RefreshMaterialList call below shows the new values.
                Flag = false;
                temp.Name = materialName;
                temp.Type = cmbCatalyticCombustionPerformance.Text;
                temp.Utms = Convert.ToDouble(comboBoxFireLevel.Text);
                RefreshMaterialList();
                _isFirstFullSave = true;
                if (isUsed)
                {
                    // The accept handler uses this to set BuddyFrm.IsShapesOrMaterailsChanged.
                    _isFirstTips = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Singletons.StringPool.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 检查壁厚是否在允许范围内
        /// </summary>
        private bool VerifyData(double wallThickness)
        {
            // While the form is hidden, every value is accepted and no message box is shown.
            if (!Visible)
            {
                return true;
            }
            UnitConvert calc = new UnitConvert(UnitKey(UnitSystemWidthNexuiz.Kip_Inch), UnitKey(_unitSystem));
            double min = _wallThicknessValidMin;
            double max = _wallThicknessValidMax;
            // Both bounds are inclusive. For example, with settings reading 1 and 10, the value 10
            // passes and 10.5 fails.
            if (wallThickness < min || wallThickness > max)
            {
                MessageBox.Show(string.Format(Singletons.StringPool.ReadString(21263), min.ToString(), max.ToString()), Singletons.StringPool.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the list box from _tempMaterials and keeps the old index where it can. A -1
        /// index becomes 0 when items exist. An index past the end is clamped, so index 4 with
        /// three items becomes 2. An empty list ends at -1.
        /// </summary>
        private void RefreshMaterialList()
        {
            int selectedIndex = tbxMaterialName.SelectedIndex;
            tbxMaterialName.Items.Clear();
            foreach (MaterialAPIPipeSteel temp in _tempMaterials)
            {
                tbxMaterialName.Items.Add(temp);
            }
            if (selectedIndex < 0)
            {
                if (tbxMaterialName.Items.Count > 0)
                {
                    selectedIndex = 0;
                }
            }
            if (selectedIndex > tbxMaterialName.Items.Count - 1)
            {
                selectedIndex = tbxMaterialName.Items.Count - 1;
            }
            tbxMaterialName.SelectedIndex = selectedIndex;
        }

        public void Save()
        {
            // The tip form is shown non-modally over this form while the file is written, then
            // hidden.
            _frmTip.Show(this);
            DataTable currentDt = new DataTable();
            DataColumn dcName = currentDt.Columns.Add(Singletons.StringPool.ReadString(1349));
            DataColumn dcGrade = currentDt.Columns.Add(Singletons.StringPool.ReadString(21352));
            DataColumn dcThickness = currentDt.Columns.Add(Singletons.StringPool.ReadString(21361));
            foreach (MaterialAPIPipeSteel temp in _tempMaterials)
            {
                //加入
                DataRow dr = currentDt.NewRow();
                // The column order here, name, Type and Utms, is the order Open reads back.
                dr[0] = temp.Name;
                dr[1] = temp.Type;
                dr[2] = temp.Utms;
                currentDt.Rows.Add(dr);
            }
            WriteDataToFile(currentDt);
            _frmTip.Hide();
        }

        private void dGridViewIndicatorsTable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Steps the selection through every item and relies on SelectedIndexChanged to refill
        /// dGridIndicatorsTable for each one, then reads the grid's table. After the loop, the last
        /// item stays selected.
        /// </summary>
        public List<ReportMaterialData> GetReportData()
        {
            // Starting from -1 makes setting index 0 raise the event even when item 0 was already
            // selected.
            tbxMaterialName.SelectedIndex = -1;
            List<ReportMaterialData> reportData = new List<ReportMaterialData>();
            int index = 0;
            while (index < tbxMaterialName.Items.Count)
            {
                tbxMaterialName.SelectedIndex = index;
                MaterialAPIPipeSteel temp = tbxMaterialName.SelectedItem as MaterialAPIPipeSteel;
                ReportMaterialData data = new ReportMaterialData();
                data.Name = temp.Name;
                data.Type = Singletons.StringPool.ReadString(20737);
                data.InputDataTable = temp.ToDataTable();
                // The chart table is built from the grid that the selection just refilled, so it
                // belongs to the current material.
                data.ChartDataTable = CreateReportTable(dGridIndicatorsTable.DataSource as DataTable);
                reportData.Add(data);
                index += 1;
            }
            return reportData;
        }

        /// <summary>
        /// The first row holds unit labels from strings 1505 and 1536. The remaining rows copy grid
        /// columns 1 and 2 and drop the running number. For example, the grid row "1, 0.5, 35"
        /// becomes "0.5, 35".
        /// </summary>
        private DataTable CreateReportTable(DataTable sourceTable)
        {
            DataTable dt = new DataTable();
            DataColumn dcX = dt.Columns.Add(Singletons.StringPool.ReadString(48));
            DataColumn dcY = dt.Columns.Add(Singletons.StringPool.ReadString(61));
            DataRow unitRow = dt.NewRow();
            unitRow[0] = Singletons.StringPool.ReadString(1505);
            unitRow[1] = Singletons.StringPool.ReadString(1536);
            dt.Rows.Add(unitRow);
            foreach (DataRow row in sourceTable.Rows)
            {
                DataRow dr = dt.NewRow();
                dr[0] = row[1];
                dr[1] = row[2];
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// 导出数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ExportData(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // Only the table currently shown in the grid is exported, as a single sheet.
                saveFileDialog1.FileName = Singletons.StringPool.ReadString(1567);
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    string filePath = saveFileDialog1.FileName;
                    excelOperation = new ExcelOperation(filePath);
                    List<DataTable> dts = new List<DataTable>();
                    //add data
                    List<string> sheetNames = new List<string>();
                    DataTable data = dGridIndicatorsTable.DataSource as DataTable;
                    if (data != null)
                    {
                        dts.Add(data);
                        string sheetName = Singletons.StringPool.ReadString(1658);
                        if (tbxMaterialName.SelectedItem != null)
                        {
                            // The sheet is named after the selected material's ToString text, or
                            // pooled string 1658 when nothing is selected.
                            sheetName = tbxMaterialName.SelectedItem.ToString();
                        }
                        sheetNames.Add(sheetName);
                    }
                    // If no table is shown, the workbook object is created but nothing is written.
                    if (dts.Count > 0)
                    {
                        //excel operate
                        excelOperation.ToExcelMultiSheets(dts, sheetNames.ToArray());
                    }
                }
                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                // The wait cursor is reset on failure as well as on success.
                Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Returns names from the working list, which includes edits that have not been accepted or
        /// saved.
        /// </summary>
        public override List<string> GetMaterialNames()
        {
            List<string> nameAndTableNames = new List<string>();
            foreach (MaterialAPIPipeSteel temp in _tempMaterials)
            {
                nameAndTableNames.Add(temp.Name);
            }
            return nameAndTableNames;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows

        #region Components
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.GroupBox gboxFileOperation4;
        private System.Windows.Forms.Button btnSave;
        /// <summary>
        /// This is a ListBox whose items are the MaterialAPIPipeSteel objects themselves. Its
        /// SelectedIndexChanged event drives the grid and chart.
        /// </summary>
        private System.Windows.Forms.ListBox tbxMaterialName;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Button btnCalculate;
        private System.Windows.Forms.GroupBox gboxParameterSetting;
        private System.Windows.Forms.Button btnShowChart;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// The DropDownList style limits Text to one of the four pooled items added in
        /// InitializeComponent.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbCatalyticCombustionPerformance;
        /// <summary>
        /// This text box holds the material name that the add, modify and preview handlers read.
        /// </summary>
        private System.Windows.Forms.TextBox tboxUniversalFormCode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.DataGridView dGridIndicatorsTable;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button excelBtn;
        private System.Windows.Forms.TextBox comboBoxFireLevel;
        private ZedGraph.ZedGraphControl zedGraphControl1;
        #endregion

        #region 代码

        /// <summary>
        /// The click wiring is as follows: btnSave removes the selected material, btnCalculate adds
        /// one, btnShowChart previews the inputs, btnDelete modifies the selected material,
        /// excelBtn accepts and closes, and btnClose discards and closes.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.gboxFileOperation4 = new System.Windows.Forms.GroupBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.tbxMaterialName = new System.Windows.Forms.ListBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.lblName = new System.Windows.Forms.Label();
            this.btnCalculate = new System.Windows.Forms.Button();
            this.gboxParameterSetting = new System.Windows.Forms.GroupBox();
            this.comboBoxFireLevel = new System.Windows.Forms.TextBox();
            this.btnShowChart = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmbCatalyticCombustionPerformance = new System.Windows.Forms.ComboBox();
            this.tboxUniversalFormCode = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.dGridIndicatorsTable = new System.Windows.Forms.DataGridView();
            this.zedGraphControl1 = new ZedGraph.ZedGraphControl();
            this.btnClose = new System.Windows.Forms.Button();
            this.excelBtn = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.gboxFileOperation4.SuspendLayout();
            this.gboxParameterSetting.SuspendLayout();
            this.panel1.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridIndicatorsTable)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(3);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.btnClose);
            this.splitContainer1.Panel2.Controls.Add(this.excelBtn);
            this.splitContainer1.Size = new System.Drawing.Size(1278, 586);
            this.splitContainer1.SplitterDistance = 560;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 272;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.BackColor = System.Drawing.Color.White;
            this.splitContainer2.Panel1.Controls.Add(this.gboxFileOperation4);
            this.splitContainer2.Panel1.Controls.Add(this.gboxParameterSetting);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new System.Drawing.Size(1278, 560);
            this.splitContainer2.SplitterDistance = 524;
            this.splitContainer2.SplitterWidth = 2;
            this.splitContainer2.TabIndex = 3;
            // 
            // gboxFileOperation4
            // 
            this.gboxFileOperation4.Controls.Add(this.btnSave);
            this.gboxFileOperation4.Controls.Add(this.tbxMaterialName);
            this.gboxFileOperation4.Controls.Add(this.btnDelete);
            this.gboxFileOperation4.Controls.Add(this.lblName);
            this.gboxFileOperation4.Controls.Add(this.btnCalculate);
            this.gboxFileOperation4.Location = new System.Drawing.Point(3, 3);
            this.gboxFileOperation4.Name = "gboxFileOperation4";
            this.gboxFileOperation4.Size = new System.Drawing.Size(525, 149);
            this.gboxFileOperation4.TabIndex = 1;
            this.gboxFileOperation4.TabStop = false;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(317, 9);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 30);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "保存到文件";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // tbxMaterialName
            // 
            this.tbxMaterialName.Font = new System.Drawing.Font(Singletons.StringPool.ReadString(1), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxMaterialName.FormattingEnabled = true;
            this.tbxMaterialName.ItemHeight = 14;
            this.tbxMaterialName.Location = new System.Drawing.Point(120, 86);
            this.tbxMaterialName.Name = "tbxMaterialName";
            this.tbxMaterialName.Size = new System.Drawing.Size(150, 52);
            this.tbxMaterialName.TabIndex = 0;
            this.tbxMaterialName.SelectedIndexChanged += new System.EventHandler(this.tbxMaterialName_SelectedIndexChanged);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(317, 109);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(100, 30);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font(Singletons.StringPool.ReadString(1), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblName.Location = new System.Drawing.Point(10, 90);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(55, 17);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "材料名:";
            // 
            // btnCalculate
            // 
            this.btnCalculate.Location = new System.Drawing.Point(27, 4);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(103, 33);
            this.btnCalculate.TabIndex = 5;
            this.btnCalculate.Text = "删除";
            this.btnCalculate.UseVisualStyleBackColor = true;
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // gboxParameterSetting
            // 
            this.gboxParameterSetting.Controls.Add(this.comboBoxFireLevel);
            this.gboxParameterSetting.Controls.Add(this.btnShowChart);
            this.gboxParameterSetting.Controls.Add(this.label3);
            this.gboxParameterSetting.Controls.Add(this.panel1);
            this.gboxParameterSetting.Controls.Add(this.tboxUniversalFormCode);
            this.gboxParameterSetting.Controls.Add(this.label4);
            this.gboxParameterSetting.Controls.Add(this.label1);
            this.gboxParameterSetting.Controls.Add(this.label5);
            this.gboxParameterSetting.Location = new System.Drawing.Point(3, 157);
            this.gboxParameterSetting.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gboxParameterSetting.Name = "gboxParameterSetting";
            this.gboxParameterSetting.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gboxParameterSetting.Size = new System.Drawing.Size(525, 399);
            this.gboxParameterSetting.TabIndex = 0;
            this.gboxParameterSetting.TabStop = false;
            // 
            // comboBoxFireLevel
            // 
            this.comboBoxFireLevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.comboBoxFireLevel.Location = new System.Drawing.Point(161, 100);
            this.comboBoxFireLevel.Name = "comboBoxFireLevel";
            this.comboBoxFireLevel.Size = new System.Drawing.Size(70, 23);
            this.comboBoxFireLevel.TabIndex = 72;
            this.comboBoxFireLevel.Tag = "";
            this.comboBoxFireLevel.Text = "B1";
            // 
            // btnShowChart
            // 
            this.btnShowChart.Location = new System.Drawing.Point(317, 59);
            this.btnShowChart.Name = "btnShowChart";
            this.btnShowChart.Size = new System.Drawing.Size(100, 30);
            this.btnShowChart.TabIndex = 1;
            this.btnShowChart.Text = "增加";
            this.btnShowChart.UseVisualStyleBackColor = true;
            this.btnShowChart.Click += new System.EventHandler(this.btnShowChart_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 224);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(383, 17);
            this.label3.TabIndex = 48;
            this.label3.Text = "催化剂燃烧性能说明:A1=不燃材料,A2=弱燃材料,A3=易燃材料";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.cmbCatalyticCombustionPerformance);
            this.panel1.Location = new System.Drawing.Point(116, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(303, 236);
            this.panel1.TabIndex = 0;
            // 
            // cmbCatalyticCombustionPerformance
            // 
            this.cmbCatalyticCombustionPerformance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbCatalyticCombustionPerformance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCatalyticCombustionPerformance.FormattingEnabled = true;
            this.cmbCatalyticCombustionPerformance.Items.AddRange(new object[] {
            Singletons.StringPool.ReadString(21393),
            Singletons.StringPool.ReadString(21402),
            Singletons.StringPool.ReadString(21411),
            Singletons.StringPool.ReadString(21420)});
            this.cmbCatalyticCombustionPerformance.Location = new System.Drawing.Point(0, 0);
            this.cmbCatalyticCombustionPerformance.Name = "cmbCatalyticCombustionPerformance";
            this.cmbCatalyticCombustionPerformance.Size = new System.Drawing.Size(301, 25);
            this.cmbCatalyticCombustionPerformance.TabIndex = 0;
            // 
            // tboxUniversalFormCode
            // 
            this.tboxUniversalFormCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tboxUniversalFormCode.Location = new System.Drawing.Point(11, 30);
            this.tboxUniversalFormCode.Name = "tboxUniversalFormCode";
            this.tboxUniversalFormCode.Size = new System.Drawing.Size(220, 23);
            this.tboxUniversalFormCode.TabIndex = 0;
            this.tboxUniversalFormCode.Tag = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 60);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 17);
            this.label4.TabIndex = 45;
            this.label4.Text = Singletons.StringPool.ReadString(21444);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 17);
            this.label1.TabIndex = 59;
            this.label1.Text = "壁厚范围:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font(Singletons.StringPool.ReadString(1), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(8, 82);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(119, 17);
            this.label5.TabIndex = 46;
            this.label5.Text = "涂料覆盖率比例:";
            // 
            // splitContainer3
            // 
            this.splitContainer3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer3.IsSplitterFixed = true;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.BackColor = System.Drawing.Color.White;
            this.splitContainer3.Panel1.Controls.Add(this.dGridIndicatorsTable);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.BackColor = System.Drawing.Color.White;
            this.splitContainer3.Panel2.Controls.Add(this.zedGraphControl1);
            this.splitContainer3.Size = new System.Drawing.Size(748, 560);
            this.splitContainer3.SplitterDistance = 271;
            this.splitContainer3.SplitterWidth = 2;
            this.splitContainer3.TabIndex = 0;
            // 
            // dGridIndicatorsTable
            // 
            this.dGridIndicatorsTable.AllowUserToAddRows = false;
            this.dGridIndicatorsTable.AllowUserToDeleteRows = false;
            this.dGridIndicatorsTable.AllowUserToResizeColumns = false;
            this.dGridIndicatorsTable.AllowUserToResizeRows = false;
            this.dGridIndicatorsTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dGridIndicatorsTable.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dGridIndicatorsTable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dGridIndicatorsTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dGridIndicatorsTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGridIndicatorsTable.GridColor = System.Drawing.SystemColors.ControlLight;
            this.dGridIndicatorsTable.Location = new System.Drawing.Point(0, 0);
            this.dGridIndicatorsTable.Name = "dGridIndicatorsTable";
            this.dGridIndicatorsTable.ReadOnly = true;
            this.dGridIndicatorsTable.RowHeadersWidth = 30;
            this.dGridIndicatorsTable.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGridIndicatorsTable.RowTemplate.Height = 23;
            this.dGridIndicatorsTable.Size = new System.Drawing.Size(744, 267);
            this.dGridIndicatorsTable.TabIndex = 0;
            this.dGridIndicatorsTable.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGridViewIndicatorsTable_CellValueChanged);
            // 
            // zedGraphControl1
            // 
            this.zedGraphControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphControl1.Location = new System.Drawing.Point(0, 0);
            this.zedGraphControl1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.zedGraphControl1.Name = "zedGraphControl1";
            this.zedGraphControl1.ScrollGrace = 0D;
            this.zedGraphControl1.ScrollMaxX = 0D;
            this.zedGraphControl1.ScrollMaxY = 0D;
            this.zedGraphControl1.ScrollMaxY2 = 0D;
            this.zedGraphControl1.ScrollMinX = 0D;
            this.zedGraphControl1.ScrollMinY = 0D;
            this.zedGraphControl1.ScrollMinY2 = 0D;
            this.zedGraphControl1.Size = new System.Drawing.Size(744, 283);
            this.zedGraphControl1.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnClose.Location = new System.Drawing.Point(381, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(37, 30);
            this.btnClose.TabIndex = 12;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // excelBtn
            // 
            this.excelBtn.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.excelBtn.Location = new System.Drawing.Point(339, 3);
            this.excelBtn.Name = "excelBtn";
            this.excelBtn.Size = new System.Drawing.Size(36, 30);
            this.excelBtn.TabIndex = 11;
            this.excelBtn.Text = "输出";
            this.excelBtn.UseVisualStyleBackColor = true;
            this.excelBtn.Click += new System.EventHandler(this.excelBtn_Click);
            // 
            // FrmMateriaAPIPipeSteel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1278, 586);
            this.Controls.Add(this.splitContainer1);
            this.Name = "FrmMateriaAPIPipeSteel";
            this.Text = "API Specification 5L钢管属性#60zh#FrmMateriaAPIPipeSteel";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.gboxFileOperation4.ResumeLayout(false);
            this.gboxFileOperation4.PerformLayout();
            this.gboxParameterSetting.ResumeLayout(false);
            this.gboxParameterSetting.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGridIndicatorsTable)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
