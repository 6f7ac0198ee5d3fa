/*
 * Serves as a base form for material dialogs: it lays itself out from embedded numeric and string
 * data, styles ZedGraph charts from application settings, and turns a material table into a
 * two-column table for export. SetFormat must run on a chart before its right-click menu gains the
 * 导出表格 item, whose click calls the overridable ExportData. Derived forms supply GetMaterialNames,
 * which IsNameExisted relies on. UnitKey maps a unit system to the key pair used by
 * MC.UnitConvert.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Singletons;
using ZedGraph;

namespace EvvaVia
{
    public class FrmMaterialBase : Form
    {
        private System.ComponentModel.IContainer components = null;

        protected DalbeTec.ExcelOperation excelOperation;

        /// <summary>
        /// Created in the constructor before InitializeComponent and shared with derived forms.
        /// </summary>
        protected SaveFileDialog saveFileDialog1;
        #region 获取材料名称列表

        /// <summary>
        /// 获取材料名称列表
        /// </summary>
        /// <returns></returns>
        public virtual List<string> GetMaterialNames()
        {
            // The base returns null, which IsNameExisted treats as every name already being taken;
            // derived forms override this to return their names.
            return null;
        }
        #endregion

        protected bool Flag = false;

        public FrmMaterialBase()
        {
            saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();

            // Set once here from a value in the embedded data; any nonzero value means true.
            Flag = EmbeddedDataReader.ReadInt(196) != 0;

            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every size, margin, style and flag here comes from the embedded data or string pool by a
        /// fixed offset, so changing an offset changes the form's appearance; Name and Text share
        /// the same string index.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(EmbeddedDataReader.ReadFloat(0), EmbeddedDataReader.ReadFloat(4));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)EmbeddedDataReader.ReadInt(8);
            this.ClientSize = new System.Drawing.Size(EmbeddedDataReader.ReadInt(12), EmbeddedDataReader.ReadInt(16));
            this.Font = new System.Drawing.Font(StringPool.ReadString(1), EmbeddedDataReader.ReadFloat(20));
            this.FormBorderStyle = (System.Windows.Forms.FormBorderStyle)EmbeddedDataReader.ReadInt(24);
            this.Margin = new System.Windows.Forms.Padding(EmbeddedDataReader.ReadInt(28), EmbeddedDataReader.ReadInt(32), EmbeddedDataReader.ReadInt(36), EmbeddedDataReader.ReadInt(40));
            this.MaximizeBox = EmbeddedDataReader.ReadInt(44) != 0;
            this.MinimizeBox = EmbeddedDataReader.ReadInt(48) != 0;
            this.Name = StringPool.ReadString(12);
            this.ShowInTaskbar = EmbeddedDataReader.ReadInt(52) != 0;
            this.StartPosition = (System.Windows.Forms.FormStartPosition)EmbeddedDataReader.ReadInt(56);
            this.Text = StringPool.ReadString(12);
            this.ResumeLayout(EmbeddedDataReader.ReadInt(60) != 0);
        }

        #region 图形绘制

        /// <summary>
        /// 绘制前先清空
        /// </summary>
        /// <param name="zgc"></param>
        protected void ClearChartGraph(ZedGraphControl zgc)
        {
            // Removes curves only, so axis styles set by SetFormat stay in place and the chart can
            // be redrawn with CreateGraph.
            zgc.GraphPane.CurveList.Clear();
            zgc.Refresh();
        }

        /// <summary>
        /// Adds one curve on top of any existing curves, so call ClearChartGraph first to replace
        /// the plot; the axis titles are overwritten with xAxis and yAxis on each call.
        /// </summary>
        protected void CreateGraph(ZedGraphControl zgc, PointPairList pointPairList, Color color, string name, string xAxis, string yAxis)
        {
            GraphPane myPane = zgc.GraphPane;
            LineItem curve = myPane.AddCurve(name, pointPairList, color, SymbolType.None);

            myPane.XAxis.Title.Text = "";
            myPane.XAxis.Title.FontSpec.Size = 12;
            myPane.XAxis.Title.FontSpec.IsBold = false;
            myPane.XAxis.Title.Text = xAxis;

            myPane.YAxis.Title.FontSpec.Size = 12;
            myPane.YAxis.Title.FontSpec.IsBold = false;
            myPane.YAxis.Title.Text = yAxis;

            curve.Symbol.Size = 8.0F;
            curve.Symbol.Fill = new Fill(Color.White);

            //显示点值 在这里改
            curve.Label.IsVisible = true;

            // Tell ZedGraph to refigure the
            // axes since the data have changed
            zgc.AxisChange();
            zgc.Refresh();
        }

        /// <summary>
        /// 设置图形样式
        /// </summary>
        /// <param name="zgc"></param>
        protected void SetFormat(ZedGraphControl zgc)
        {
            //弹出菜单（含“导出表格”，见 GraphtDataMenuBuilder；ZedGraph 只在此项为 true 时调用 ContextMenuBuilder）
            zgc.IsShowContextMenu = true;
            // Dragging with the left button zooms, and no second zoom button is assigned.
            zgc.ZoomButtons = MouseButtons.Left;
            zgc.ZoomButtons2 = MouseButtons.None;
            //在主工作区显示垂直滚动条
            zgc.IsShowVScrollBar = true;
            //在主工作区显示水平滚动条
            zgc.IsShowHScrollBar = true;
            //在主工作区注视十字鼠标光标来沿着X垂直轴和未知的曲线进行移动
            zgc.IsShowCursorValues = true;

            GraphPane myPane = zgc.GraphPane;

            // Font sizes and bold flags come from user settings, so every chart styled here shares
            // them.
            myPane.XAxis.Title.FontSpec.Size = Properties.Settings.Default.AxisTitleSize;
            myPane.XAxis.Title.FontSpec.IsBold = Properties.Settings.Default.AxisTitleBold;

            myPane.YAxis.Title.FontSpec.Size = Properties.Settings.Default.AxisTitleSize;
            myPane.YAxis.Title.FontSpec.IsBold = Properties.Settings.Default.AxisTitleBold;

            myPane.XAxis.Scale.FontSpec.Size = Properties.Settings.Default.AixsScaleSize;
            myPane.XAxis.Scale.FontSpec.IsBold = Properties.Settings.Default.AxisScaleBold;

            myPane.YAxis.Scale.FontSpec.Size = Properties.Settings.Default.AixsScaleSize;
            myPane.YAxis.Scale.FontSpec.IsBold = Properties.Settings.Default.AxisScaleBold;

            // Titles are cleared here and filled in later by CreateGraph.
            myPane.XAxis.Title.Text = "";

            myPane.YAxis.Title.Text = "";

            myPane.YAxis.Scale.FontSpec.Angle = 0;

            myPane.XAxis.IsVisible = Properties.Settings.Default.IsXlabelVisible;
            myPane.YAxis.IsVisible = Properties.Settings.Default.IsYlabelVisible;

            myPane.XAxis.MajorGrid.IsVisible = Properties.Settings.Default.IsXMajorGridVisable;
            myPane.YAxis.MajorGrid.IsVisible = Properties.Settings.Default.IsYMajorGridVisable;
            myPane.XAxis.MinorGrid.IsVisible = Properties.Settings.Default.IsXMinorGridVisable;
            myPane.YAxis.MinorGrid.IsVisible = Properties.Settings.Default.IsYMinorGridVisable;

            // Each call adds another handler, so calling SetFormat twice on one control makes the
            // export item appear twice in its menu.
            zgc.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(GraphtDataMenuBuilder);
        }

        #region 右键菜单相关
        /// <summary>
        /// Runs each time ZedGraph builds the right-click menu: it removes the built-in items whose
        /// Tag matches one of four captions, then appends an export item wired to ExportData.
        /// </summary>
        private void GraphtDataMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            int i, j;
            for (i = menuStrip.Items.Count, j = EmbeddedDataReader.ReadInt(152); j < i; j += EmbeddedDataReader.ReadInt(164))
            {
                if ((string)menuStrip.Items[j].Tag == "显示数据正值(&X)"
                    || (string)menuStrip.Items[j].Tag == "隐藏数据值(&H)"
                    || (string)menuStrip.Items[j].Tag == "稳定数据值(&R)"
                    || (string)menuStrip.Items[j].Tag == "删除数据值(&D)")
                {
                    menuStrip.Items.Remove(menuStrip.Items[j]);
                    // After a removal the next item moves into slot j, so both the index and the
                    // count are reduced by values from the embedded data before the loop step is
                    // applied.
                    j -= EmbeddedDataReader.ReadInt(156);
                    i -= EmbeddedDataReader.ReadInt(160);
                }
            }

            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Name = StringPool.ReadString(144);
            item.Tag = StringPool.ReadString(144);
            item.Text = "导出表格";
            item.Click += new EventHandler(ExportData);

            int dctIndex = menuStrip.Items.Add(item);
        }

        /// <summary>
        /// Does nothing in the base form, so the export item has no effect unless a derived form
        /// overrides this.
        /// </summary>
        protected virtual void ExportData(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 获得的数据
        /// </summary>
        /// <returns></returns>
        protected DataTable GetData(DataTable dtOld)
        {
            try
            {
                if (dtOld == null)
                {
                    return null;
                }

                // The 规格 column takes column 4 of each source row and 碳排放因子 takes column 2. For
                // example, a row with "C30" at index 4 and 0.12 at index 2 yields ("C30", "0.12"),
                // because the new columns are string-typed by default.
                DataTable newTable = new DataTable();

                DataColumn colName = newTable.Columns.Add("规格");
                DataColumn colPrice = newTable.Columns.Add("碳排放因子");

                foreach (DataRow dr in dtOld.Rows)
                {
                    DataRow drNew = newTable.NewRow();
                    drNew[0] = dr[4];
                    drNew[1] = dr[2];
                    newTable.Rows.Add(drNew);
                }

                return newTable;
            }
            catch
            {
                // A source table with fewer than five columns, or any other failure, yields null
                // instead of a partial table.
                return null;
            }
        }

        #endregion
        #endregion

        #region 单位换算

        /// <summary>
        /// 单位制对应的 MC.UnitConvert 单位字符串（力/长度）
        /// </summary>
        /// <remarks>
        /// MC.UnitConvert 的表以 mmm、in、ft、mmk 命名力的单位（第 0-15 对），以 mm、cm、m、in 命名长度（第 16-31 对）。
        /// 公制的力取 m 开头的名称（kN 取带 k 的 mmk），英制的力取 in、ft。
        /// 用法：new MC.UnitConvert(UnitKey(from), UnitKey(to))
        /// </remarks>
        public static string UnitKey(DalbeTec.UnitSystemWidthNexuiz u)
        {
            // Each result pairs a force key with a length key; for example, KN_M gives "mmk/m".
            // Any other enum value throws ArgumentException carrying its name.
            switch (u)
            {
                case DalbeTec.UnitSystemWidthNexuiz.Kip_Inch: return "in/in";
                case DalbeTec.UnitSystemWidthNexuiz.Kip_Feet: return "in/ft";
                case DalbeTec.UnitSystemWidthNexuiz.LB_Inch: return "ft/in";
                case DalbeTec.UnitSystemWidthNexuiz.LB_Feet: return "ft/ft";
                case DalbeTec.UnitSystemWidthNexuiz.KN_MM: return "mmk/mm";
                case DalbeTec.UnitSystemWidthNexuiz.KN_M: return "mmk/m";
                case DalbeTec.UnitSystemWidthNexuiz.N_MM: return "mmm/mm";
                case DalbeTec.UnitSystemWidthNexuiz.N_M: return "mmm/m";
                default: throw new ArgumentException(u.ToString());
            }
        }
        #endregion

        #region 材料输入对话框

        /// <summary>
        /// 判断名称是否已经存在
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        protected bool IsNameExisted(string name)
        {
            // A null list counts as a match, so no name is accepted when the derived form offers
            // no names; the Contains check is case-sensitive.
            if (this.GetMaterialNames() == null)
                return true;

            List<string> nameList = this.GetMaterialNames();
            if (nameList.Contains(name))
                return true;
            else
                return false;
        }
        #endregion

        /// <summary>
        /// Neither read nor written anywhere in this base class.
        /// </summary>
        public FrmMain BuddyFrm { get; set; }
    }
}
