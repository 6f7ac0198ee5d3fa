/*
 * Edits user-defined stress–strain materials. A grid of strain/stress rows is filled from a
 * selected material, plotted as a ZedGraph curve, and read back to create new materials. A
 * selected material goes through ConvertToPoints into both FillChartGrid and PlotCurve, so the
 * grid and the chart show the same points. Adding a material checks the name, then the table with
 * ValidateTable, then builds items with ReadChartItems, and keeps the shared materials list and
 * the list box in step. A successful add or removal sets isModified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;
using System.Data;

namespace EvvaVia
{
    /// <summary>
    /// 用户自定义图表材料设置界面
    /// </summary>
    public partial class FrmMaterialUserDefined : FrmMaterialBase
    {
        /// <summary>
        /// 验证图表输入内容是否合法
        /// 图表内容应该大于等于2组,且“横轴数”和“纵轴数”应该有数据
        /// </summary>
        bool ValidateTable(DataTable dt)
        {
            // In the designer the check is skipped and the table counts as valid.
            if (!DesignMode)
            {
                if (0 == dt.Rows.Count) return false;

                // A single row only warns. OK accepts it (returns true) and Cancel rejects it.
                // Only the first problem found is reported.
                if (2 > dt.Rows.Count)
                {
                    DialogResult md = MessageBox.Show(C3DLL.GlobalStrDict.msMessage[2], C3DLL.GlobalStrDict.msTitleWarning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    return (md != DialogResult.Cancel);
                }
                else
                {
                    // Strain (column 0) must not decrease from row to row, and equal neighbours
                    // pass. For strains 0, 0.002, 0.001 the check trips at i = 1. Stress is not
                    // checked here.
                    for (int i = 0; i < dt.Rows.Count - 1; ++i)
                    {
                        try
                        {
                            if (Convert.ToDouble(dt.Rows[i][0]) > Convert.ToDouble(dt.Rows[i + 1][0]))
                            {
                                DialogResult md = MessageBox.Show(C3DLL.GlobalStrDict.msMessage[3], C3DLL.GlobalStrDict.msTitleWarning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                                return (md != DialogResult.Cancel);
                            }
                        }
                        catch
                        {
                            // Reached when a strain cell can't be converted, such as an empty cell
                            // or text. Again, OK lets the table through.
                            DialogResult md = MessageBox.Show(C3DLL.GlobalStrDict.msChartNumberWarning, C3DLL.GlobalStrDict.msTitleWarning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                            return (md != DialogResult.Cancel);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Each item's strain becomes the key (horizontal value) and its stress the value (vertical
        /// value), in list order.
        /// </summary>
        List<KeyValuePair<double, double>> ConvertToPoints(List<DalbeTec.Material.ChartItem> cii)
        {
            List<KeyValuePair<double, double>> t_KVPList = new List<KeyValuePair<double, double>>();
            foreach (DalbeTec.Material.ChartItem item in cii)
            {
                t_KVPList.Add(new KeyValuePair<double, double>(item.Strain, item.Stress));
            }
            return t_KVPList;
        }

        void FillChartGrid(List<KeyValuePair<double, double>> kvpList)
        {
            // Column names come from the global string table. ReadChartItems reads the rows back
            // by position, so the typed, imported and stored tables read the same way.
            DataTable t_dt = new DataTable();
            DataColumn t_X = t_dt.Columns.Add(C3DLL.GlobalStrDict.msHorizontalAxis);
            DataColumn t_Y = t_dt.Columns.Add(C3DLL.GlobalStrDict.msVerticalAxis);
            foreach (KeyValuePair<double, double> kvp in kvpList)
            {
                DataRow t_dr = t_dt.NewRow();
                t_dr[t_X] = kvp.Key;
                t_dr[t_Y] = kvp.Value;
                t_dt.Rows.Add(t_dr);
            }
            dataGrid.DataSource = t_dt;
            //以下for循环语句在表格创建后禁用列头排序功能（否则每点击列头，表格自动排序）
            foreach (DataGridViewColumn column in dataGrid.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        void PlotCurve(List<KeyValuePair<double, double>> kvpList)
        {
            try
            {
                // The previous curve is cleared first so each call shows only this list's points.
                ClearChartGraph(chartControl);
                PointPairList t_ppList = new PointPairList();
                foreach (KeyValuePair<double, double> kvp in kvpList)
                {
                    double t_X = kvp.Key;
                    double t_Y = kvp.Value;
                    t_ppList.Add(t_X, t_Y);
                }

                string t_Xlab = C3DLL.GlobalStrDict.msHorizontalAxis;
                string t_Ylab = C3DLL.GlobalStrDict.msVerticalAxis;
                // The title is empty.
                CreateGraph(chartControl, t_ppList, System.Drawing.Color.Blue, "", t_Xlab, t_Ylab);
            }
            catch
            { }
        }

        void ShowSelectedMaterial(object sender, EventArgs e)
        {
            // Grid, chart and name box are filled from the list box's current item. Nothing
            // happens when no item is selected.
            if (materialListBox.SelectedItem == null) return;
            DalbeTec.Material.MaterialUserDefined mud = materialListBox.SelectedItem as DalbeTec.Material.MaterialUserDefined;
            List<KeyValuePair<double, double>> kvpList = this.ConvertToPoints(mud.Items);
            FillChartGrid(kvpList);
            PlotCurve(kvpList);
            nameTextBox.Text = mud.Name;    //加载材料名给字段材料名
        }

        List<DalbeTec.Material.ChartItem> ReadChartItems(DataTable dt)
        {
            List<DalbeTec.Material.ChartItem> t_chartElementList = new List<DalbeTec.Material.ChartItem>();
            foreach (DataRow dr in dt.Rows)
            {
                try
                {
                    DalbeTec.Material.ChartItem t_chartItem = new DalbeTec.Material.ChartItem();
                    // Rows are read by position. Any row whose strain or stress fails to parse,
                    // such as one with an empty cell, is skipped instead of failing the whole
                    // read. For rows (0,0), (0.01,200) and (x,5), the result has two items.
                    t_chartItem.Strain = double.Parse(dr[0].ToString());
                    t_chartItem.Stress = double.Parse(dr[1].ToString());
                    t_chartElementList.Add(t_chartItem);
                }
                catch
                {
                    continue;
                }
            }

            return t_chartElementList;
        }

        void OnAddMaterialClick(object sender, EventArgs e)
        {
            try
            {
                // The name is trimmed, so surrounding spaces can't make a blank name look filled
                // or make a duplicate look new.
                String t_materialName = nameTextBox.Text.Trim();
                if (string.IsNullOrEmpty(t_materialName))//如果文本框中没有任何输入，则弹出不能为空的提示
                {
                    DialogResult dr=MessageBox.Show(C3DLL.GlobalStrDict.msNotNull,C3DLL.GlobalStrDict.msTitleWarning,MessageBoxButtons.OKCancel,MessageBoxIcon.Warning);
                    return ;
                }

                //重名判断
                //说明：将新添加的材料名称和现有材料列表对比，如果列表中已经存在相同的材料名称，
                //提示材料已存在，如果不存在，则进行下一语句的运行
                foreach (DalbeTec.Material.MaterialUserDefined mudin in materials)
                {
                    // A result of 1 from CompareString counts as a match, and the first match
                    // stops the add.
                    if (DalbeTec.Utility.CompareString(mudin.Name, t_materialName) == 1)
                    {
                        DialogResult di=MessageBox.Show(C3DLL.GlobalStrDict.msExist,C3DLL.GlobalStrDict.msTitleWarning,MessageBoxButtons.OKCancel,MessageBoxIcon.Warning);
                        return;
                    }
                }

                if (!UserMaterialNameValidation(t_materialName))//特殊符号和中文判断，非法输入不能创建构件
                {
                    DialogResult dil=MessageBox.Show(C3DLL.GlobalStrDict.msIllegal,C3DLL.GlobalStrDict.msTitleWarning,MessageBoxButtons.OKCancel,MessageBoxIcon.Warning);
                    return;
                }

                DalbeTec.Material.MaterialUserDefined mud = new DalbeTec.Material.MaterialUserDefined();                
                mud.Name =nameTextBox.Text.Trim();                

                DataTable t_dt = dataGrid.DataSource as DataTable;
                // The table is checked only after the name passes. If the user cancels a table
                // warning, nothing is added.
                if (!ValidateTable(t_dt)) return;

                // Items can hold fewer rows than the grid, since rows that fail to parse are
                // dropped.
                mud.Items = this.ReadChartItems(t_dt);

                materials.Add(mud);
                materialListBox.Items.Add(mud);
                // The new entry is selected as the last item, which is where Items.Add put it.
                materialListBox.SelectedIndex = materialListBox.Items.Count - 1;
                isModified = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,C3DLL.GlobalStrDict.msTitleWarning,MessageBoxButtons.OKCancel,MessageBoxIcon.Error);
            }
        }

        void OnMaterialChanged(object sender, EventArgs e)
        {
            if (materialListBox.SelectedItem == null) return;
            DalbeTec.Material.MaterialUserDefined mud = materialListBox.SelectedItem as DalbeTec.Material.MaterialUserDefined;
            string t_materialName = mud.Name;
            // Removal goes ahead only when ShowQueryMsgBox returns false. A true result shows
            // msDelVeto and leaves the list untouched.
            if (DalbeTec.Utility.ShowQueryMsgBox(this, C3DLL.GlobalStrDict.msDelConfirm))
            {
                MessageBox.Show(C3DLL.GlobalStrDict.msDelVeto,C3DLL.GlobalStrDict.msTitleWarning,MessageBoxButtons.OKCancel,MessageBoxIcon.Warning);
                return;
            }
            // The material is removed from both the backing list and the list box so they stay in
            // step.
            bool t_isRemoved = materials.Remove(mud);
            materialListBox.Items.Remove(mud);
            // Selects the new last item. Once the list is empty this sets -1, which clears the
            // selection.
            materialListBox.SelectedIndex = materialListBox.Items.Count - 1;
            isModified = true;
        }

        /// <summary>
        /// 特殊符号和中文判断：名称只能含有可作文件名的ASCII字符，因为材料按名称存为文件
        /// </summary>
        bool UserMaterialNameValidation(string name)
        {
            foreach (char c in name)
            {
                // Non-ASCII characters (code above 127) and characters not allowed in file names
                // are rejected, so "Steel-A" passes and "A/B" fails on '/'. An empty name passes,
                // so callers check for emptiness first.
                if (c > 127 || System.IO.Path.GetInvalidFileNameChars().Contains(c))
                {
                    return false;
                }
            }
            return true;
        }

        void RefreshMaterialList2()
        {
            int t_index = materialListBox.SelectedIndex;
            // Setting the index to -1 and back changes it twice, so selection-change handlers run
            // again for the same item. Assigning the same index directly would not raise a change.
            // If nothing was selected, the index stays -1.
            materialListBox.SelectedIndex = -1;
            materialListBox.SelectedIndex = t_index;
        }
    }
}
