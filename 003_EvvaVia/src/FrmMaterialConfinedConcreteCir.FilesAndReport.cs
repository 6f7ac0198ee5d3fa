using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DalbeTec;
using DalbeTec.Material;
using MC;
using ZedGraph;

namespace EvvaVia
{
    /// <summary>
    /// 混凝土本构编辑器
    /// </summary>
    public partial class FrmMaterialConfinedConcreteCir : FrmMaterialBase
    {
        #region 外部命令
        /// <summary>
        /// 读取配置文件并填充列表框
        /// </summary>
        public void Open()
        {
            // The file is read from DATA under the user directory. A missing file or a null table
            // returns early, keeping the materials list and list box as they were.
            ResetControls();

            var path = Path.Combine(BuddyFrm.CadFolderPath, @"DATA\", fileName);
            var searchFile = new FileInfo(path);
            if (!searchFile.Exists) return;
            var dt = DataTable2Txt.Open(path);
            if (dt == null) return;

            materials.Clear();
            foreach (DataRow row in dt.Rows)
            {
                // Rows whose column 0 is DBNull are skipped. A non-null row with any unparsable
                // numeric field throws from Convert.
                if (row[0] != DBNull.Value)
                    materials.Add(new MaterialConfinedConcreteCir(Convert.ToString(row[0]), Convert.ToDouble(row[1]), Convert.ToDouble(row[2]), Convert.ToDouble(row[3]),
                        Convert.ToDouble(row[4]), Convert.ToDouble(row[5]), Convert.ToDouble(row[6]), Convert.ToDouble(row[7]), Convert.ToString(row[8]), Convert.ToBoolean(row[9]),
                        Convert.ToDouble(row[10]), Convert.ToDouble(row[11]), Convert.ToDouble(row[12])));
            }

            materialListBox.Items.Clear();
            foreach (var concrete in materials)
            {
                var index = materialListBox.Items.Add(concrete);
            }

            if (materialListBox.Items.Count > 0)
            {
                materialListBox.SelectedIndex = 0;
            }

            // Loading is not an edit, so the modified flag is reset.
            IsModified = Convert.ToBoolean(0);
            hasExtraOption = Convert.ToBoolean(1);
        }

        /// <summary>
        /// 保存数据到配置文件
        /// </summary>
        /// <param name="dataTable"></param>
        private void SaveTableToFile(DataTable dataTable)
        {
            var path = Path.Combine(BuddyFrm.CadFolderPath, @"DATA\");

            // CreateDirectory is only needed on first save; DataTable2Txt.Save writes into this folder.
            if (!Directory.Exists(path))
            {
                var directory = Directory.CreateDirectory(path);
            }

            var file = Path.Combine(BuddyFrm.CadFolderPath, @"DATA\", fileName);

            var fullName = file;
            DataTable2Txt.Save(dataTable, fullName);
        }

        /// <summary>
        /// 构件模块使用的本构关系信息
        /// </summary>
        /// <param name="materialConfinedConcrete"></param>
        /// <returns></returns>
        private MaterialConfinedConcreteCir ConvertMaterial(MaterialConfinedConcreteCir materialConfinedConcrete)
        {
            // Values are converted from the storage unit (Kip_Inch) into the unit system captured
            // from the main window when the dialog became visible. A fresh instance is returned,
            // so the stored material keeps its stored values.
            var unit = new UnitConvert(UnitKey(UnitSystemWidthNexuiz.Kip_Inch), UnitKey(unitSystem));
            var fpt1 = unit.Stress(materialConfinedConcrete.Fc);
            var fpc1 = unit.Stress(materialConfinedConcrete.Ft);
            var ept1 = unit.Area(materialConfinedConcrete.Asp);
            // The conversion kind (stress, length or area) differs field by field. Changing one
            // changes the number handed to the component module.
            var epc1 = unit.Length(materialConfinedConcrete.Ss);
            var enu = unit.Stress(materialConfinedConcrete.Fyh);
            var ept2 = unit.Length(materialConfinedConcrete.CreDia);
            var fyv = unit.Length(materialConfinedConcrete.Sclear);
            var pv = unit.Area(materialConfinedConcrete.As);
            // Esu, TransType, Simple and InputKe pass through unconverted.
            var MaterialConfinedConcrete = new MaterialConfinedConcreteCir(materialConfinedConcrete.Name, fpt1, fpc1, ept1, epc1, enu, materialConfinedConcrete.Esu,
                ept2, materialConfinedConcrete.TransType, materialConfinedConcrete.Simple, materialConfinedConcrete.InputKe, fyv, pv);

            return MaterialConfinedConcrete;
        }

        /// <summary>
        /// 获得报表数据
        /// </summary>
        /// <returns></returns>
        public List<ReportMaterialData> GetReportData()
        {
            // Clearing the selection first makes assigning index 0 a real change, so the grid
            // refreshes for the first item as well. The report table reads DataGrid.DataSource
            // after each selection, which relies on the selection handler rebuilding that source.
            materialListBox.SelectedIndex = -1;
            var list = new List<ReportMaterialData>();
            for (var i = 0; i < materialListBox.Items.Count; i++)
            {
                materialListBox.SelectedIndex = i;
                var curr = materialListBox.SelectedItem as MaterialConfinedConcreteCir;
                var data = new ReportMaterialData();
                data.Name = curr.Name;
                data.Type = "约束混凝土";
                data.InputDataTable = curr.ToDataTable();
                // The table is built from the grid's current source, so it reflects the material
                // selected on the line above.
                data.ChartDataTable = BuildReportTable(DataGrid.DataSource as DataTable);
                list.Add(data);
            }

            return list;
        }

        /// <summary>
        /// 精简数据，得到与报表兼容的数据源，对有显示的标签内容而言。
        /// </summary>
        /// <param name="dtIn"></param>
        /// <returns></returns>
        private DataTable BuildReportTable(DataTable dtIn)
        {
            var dt = new DataTable();
            var col1 = dt.Columns.Add("Item");
            var col2 = dt.Columns.Add("Value");
            var row = dt.NewRow();
            // A fixed first row is prepended ahead of the grid's rows; only the first two columns
            // of each grid row are copied.
            row[0] = "长度系数:";
            row[1] = "1.0";
            dt.Rows.Add(row);
            foreach (DataRow item in dtIn.Rows)
            {
                var row1 = dt.NewRow();
                row1[0] = item[0];
                row1[1] = item[1];
                dt.Rows.Add(row1);
            }

            return dt;
        }
        #endregion

        #region 事件响应
        /// <summary>
        /// 将材料列表应用到主窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMaterialListChanged(object sender, EventArgs e)
        {
            // Clearing this flag before closing stops OnClosing from restoring the backup, so the
            // applied list survives.
            restoreOnClose = Convert.ToBoolean(0);
            // With no changes, the dialog closes without updating the parent.
            if (!IsModified)
            {
                Close();
                return;
            }

            var plainConcreteList = new List<string>();
            foreach (var item in materials)
            {
                plainConcreteList.Add(item.Name);
            }

            if (BuddyFrm != null)
            {
                BuddyFrm.RefreshMaterialTypeAndNames(BuddyFrm.MaterialsTypeCCC, plainConcreteList);
            }

            // The form is closed before the main window is marked as changed; the flag is set
            // whenever the dialog is shown or loaded.
            Close();

            if (hasExtraOption)
            {
                BuddyFrm.IsShapesOrMaterailsChanged = true;
            }
        }

        /// <summary>
        /// 标记需要还原并关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMaterialsReset(object sender, EventArgs e)
        {
            // Setting the flag makes OnClosing restore the backup taken when the dialog was shown.
            restoreOnClose = Convert.ToBoolean(1);
            Close();
        }

        /// <summary>
        /// 还原list
        /// </summary>
        private void RestoreOriginalMaterials()
        {
            if (restoreOnClose)
            {
                // Clones are added so that later edits do not alter the backup, which must stay
                // reusable.
                materials.Clear();

                foreach (var concrete in originalMaterials)
                {
                    materials.Add(concrete.Copym());
                }
            }
        }
        #endregion

        #region 重写
        /// <summary>
        /// 必要的还原
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // Restoring runs after the base handler, whether the close came from reset, apply or
            // the window frame. It takes effect only when the flag is set.
            RestoreOriginalMaterials();
        }

        /// <summary>
        /// 显示时备份材料列表并初始化控件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                if (BuddyFrm != null)
                {
                    unitSystem = BuddyFrm.Unit;
                }

                IsModified = Convert.ToBoolean(0);
                hasExtraOption = Convert.ToBoolean(1);
                restoreOnClose = Convert.ToBoolean(1);
                // The snapshot is taken on every show, so cancelling returns to the list as it was
                // when this show began.
                originalMaterials.Clear();
                foreach (var item in materials)
                {
                    originalMaterials.Add(item.Copym());
                }

                InitializeControls();
            }
        }
        #endregion
    }
}
