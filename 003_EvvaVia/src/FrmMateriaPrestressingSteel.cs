/*
 * Edits a list of prestressing steel materials in a dialog: each entry holds a name, a Type taken
 * from the Es choice and a Utms value taken from the grade choice. Selecting an entry regenerates
 * its strain–stress points through MC.InputGeneration.PreSteel and shows them in a grid and a
 * ZedGraph chart. Open and Save load and store the list as a table under the CAD folder, with
 * columns Name, Es and Fptk read back in the order they are written. Each time the form becomes
 * visible it snapshots the list, and closing restores that snapshot unless OK has set _FlagIndiff
 * to false first. Report and export code read the curve from the grid's DataSource, so they depend
 * on the selection handler having filled it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ZedGraph;

namespace EvvaVia
{

    public class FrmMateriaPrestressingSteel : FrmMaterialBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnMaterialDelete;
        private System.Windows.Forms.ListBox lstMaterialNames;
        private System.Windows.Forms.Button btnMaterialModify;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnMaterialNew;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnUnitConvert;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtMaterialName;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.SplitContainer masterDetail;
        private System.Windows.Forms.DataGridView dgvMaterialData;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ComboBox cboMaterialTypePS;
        private System.Windows.Forms.ComboBox cboMaterialAbbr;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private ZedGraph.ZedGraphControl chart1;

        /// <summary>
        /// Working list of materials; the list box holds these same object references, so in-place
        /// edits in Modify show up in both once the list box is refilled.
        /// </summary>
        private readonly List<DalbeTec.Material.MaterialPrestressingSteel> materials;
        /// <summary>
        /// Target unit system for displayed stresses, copied from BuddyFrm each time the form
        /// becomes visible; PreSteel values are treated as N_MM and converted into this unit.
        /// </summary>
        private DalbeTec.UnitSystemWidthNexuiz unit;
        string subjectName;
        readonly string filename;
        /// <summary>
        /// Set only when a material that BuddyFrm reports as in use is modified; OK then marks
        /// BuddyFrm's shapes or materials as changed.
        /// </summary>
        bool materialModified;
        /// <summary>
        /// Set by any add, modify or delete; when still false, OK closes without pushing names back
        /// to BuddyFrm.
        /// </summary>
        bool necessaryModified;
        FrmTips frmTips = new FrmTips();

        /// <summary>
        /// Snapshot of the list taken on each showing, used by RestoreMaterials to undo edits when
        /// the form closes without OK.
        /// </summary>
        readonly List<DalbeTec.Material.MaterialPrestressingSteel> oldMaterials = new List<DalbeTec.Material.MaterialPrestressingSteel>();
        bool _FlagIndiff = false;

        /// <summary>
        /// _FlagIndiff starts true, so closing before any OK restores the snapshot.
        /// </summary>
        public FrmMateriaPrestressingSteel()
        {
            materials = new List<DalbeTec.Material.MaterialPrestressingSteel>();
            subjectName = "预应力钢筋";
            filename = @"MaterialPrestressingSteel.APK";
            _FlagIndiff = true;
            InitializeComponent();
            // SetFormat must run after InitializeComponent, because chart1 is created there.
            SetFormat(chart1);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                { components.Dispose(); }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the split layout: name, grade and Es inputs with the material list on the left,
        /// and the read-only data grid and chart on the right. The button and list box events are
        /// wired to the handlers below.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnMaterialDelete = new System.Windows.Forms.Button();
            this.lstMaterialNames = new System.Windows.Forms.ListBox();
            this.btnMaterialModify = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnMaterialNew = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnUnitConvert = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cboMaterialTypePS = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cboMaterialAbbr = new System.Windows.Forms.ComboBox();
            this.txtMaterialName = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.masterDetail = new System.Windows.Forms.SplitContainer();
            this.dgvMaterialData = new System.Windows.Forms.DataGridView();
            this.chart1 = new ZedGraph.ZedGraphControl();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.masterDetail.Panel1.SuspendLayout();
            this.masterDetail.Panel2.SuspendLayout();
            this.masterDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaterialData)).BeginInit();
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
            this.splitContainer1.Panel2.Controls.Add(this.btnCancel);
            this.splitContainer1.Panel2.Controls.Add(this.btnOK);
            this.splitContainer1.Size = new System.Drawing.Size(1072, 470);
            this.splitContainer1.SplitterDistance = 428;
            this.splitContainer1.SplitterWidth = 4;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(3, 3);
            this.splitContainer2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer2.Panel1.Controls.Add(this.groupBox2);
            this.splitContainer2.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.masterDetail);
            this.splitContainer2.Size = new System.Drawing.Size(1062, 420);
            this.splitContainer2.SplitterDistance = 300;
            this.splitContainer2.SplitterWidth = 4;
            this.splitContainer2.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnMaterialDelete);
            this.groupBox2.Controls.Add(this.lstMaterialNames);
            this.groupBox2.Controls.Add(this.btnMaterialModify);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.btnMaterialNew);
            this.groupBox2.Location = new System.Drawing.Point(3, 150);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(290, 262);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            // 
            // btnMaterialDelete
            // 
            this.btnMaterialDelete.Location = new System.Drawing.Point(87, 16);
            this.btnMaterialDelete.Name = "btnMaterialDelete";
            this.btnMaterialDelete.Size = new System.Drawing.Size(75, 24);
            this.btnMaterialDelete.TabIndex = 2;
            this.btnMaterialDelete.Text = "删除";
            this.btnMaterialDelete.UseVisualStyleBackColor = true;
            this.btnMaterialDelete.Click += new System.EventHandler(this.btnMaterialDelete_Click);
            // 
            // lstMaterialNames
            // 
            this.lstMaterialNames.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lstMaterialNames.FormattingEnabled = true;
            this.lstMaterialNames.ItemHeight = 12;
            this.lstMaterialNames.Location = new System.Drawing.Point(6, 66);
            this.lstMaterialNames.Name = "lstMaterialNames";
            this.lstMaterialNames.Size = new System.Drawing.Size(278, 184);
            this.lstMaterialNames.TabIndex = 0;
            this.lstMaterialNames.SelectedIndexChanged += new System.EventHandler(this.lstMaterialNames_SelectedIndexChanged);
            // 
            // btnMaterialModify
            // 
            this.btnMaterialModify.Location = new System.Drawing.Point(168, 16);
            this.btnMaterialModify.Name = "btnMaterialModify";
            this.btnMaterialModify.Size = new System.Drawing.Size(75, 24);
            this.btnMaterialModify.TabIndex = 3;
            this.btnMaterialModify.Text = "修改";
            this.btnMaterialModify.UseVisualStyleBackColor = true;
            this.btnMaterialModify.Click += new System.EventHandler(this.btnMaterialModify_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(6, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "类型:";
            // 
            // btnMaterialNew
            // 
            this.btnMaterialNew.Location = new System.Drawing.Point(6, 16);
            this.btnMaterialNew.Name = "btnMaterialNew";
            this.btnMaterialNew.Size = new System.Drawing.Size(75, 24);
            this.btnMaterialNew.TabIndex = 1;
            this.btnMaterialNew.Text = "新建";
            this.btnMaterialNew.UseVisualStyleBackColor = true;
            this.btnMaterialNew.Click += new System.EventHandler(this.btnMaterialNew_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnUnitConvert);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Controls.Add(this.txtMaterialName);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.groupBox1.Size = new System.Drawing.Size(290, 141);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            // 
            // btnUnitConvert
            // 
            this.btnUnitConvert.Location = new System.Drawing.Point(209, 110);
            this.btnUnitConvert.Name = "btnUnitConvert";
            this.btnUnitConvert.Size = new System.Drawing.Size(75, 24);
            this.btnUnitConvert.TabIndex = 7;
            this.btnUnitConvert.Text = "单位转换";
            this.btnUnitConvert.UseVisualStyleBackColor = true;
            this.btnUnitConvert.Click += new System.EventHandler(this.btnUnitConvert_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.cboMaterialTypePS);
            this.panel1.Location = new System.Drawing.Point(85, 45);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(199, 22);
            this.panel1.TabIndex = 1;
            // 
            // cboMaterialTypePS
            // 
            this.cboMaterialTypePS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboMaterialTypePS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMaterialTypePS.FormattingEnabled = true;
            this.cboMaterialTypePS.Items.AddRange(new object[] {
            "1860",
            "1720"});
            this.cboMaterialTypePS.Location = new System.Drawing.Point(0, 0);
            this.cboMaterialTypePS.Name = "cboMaterialTypePS";
            this.cboMaterialTypePS.Size = new System.Drawing.Size(197, 20);
            this.cboMaterialTypePS.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 50);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 12);
            this.label8.TabIndex = 5;
            this.label8.Text = "规格牌号:";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.cboMaterialAbbr);
            this.panel2.Location = new System.Drawing.Point(85, 75);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(199, 22);
            this.panel2.TabIndex = 2;
            // 
            // cboMaterialAbbr
            // 
            this.cboMaterialAbbr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboMaterialAbbr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMaterialAbbr.FormattingEnabled = true;
            this.cboMaterialAbbr.Items.AddRange(new object[] {
            "Es=195000",
            "Es=205000"});
            this.cboMaterialAbbr.Location = new System.Drawing.Point(0, 0);
            this.cboMaterialAbbr.Name = "cboMaterialAbbr";
            this.cboMaterialAbbr.Size = new System.Drawing.Size(197, 20);
            this.cboMaterialAbbr.TabIndex = 0;
            // 
            // txtMaterialName
            // 
            this.txtMaterialName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMaterialName.Location = new System.Drawing.Point(85, 16);
            this.txtMaterialName.Name = "txtMaterialName";
            this.txtMaterialName.Size = new System.Drawing.Size(199, 21);
            this.txtMaterialName.TabIndex = 0;
            this.txtMaterialName.Text = "";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 80);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(59, 12);
            this.label7.TabIndex = 4;
            this.label7.Text = "标准编号:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 12);
            this.label6.TabIndex = 4;
            this.label6.Text = "钢筋名称:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(6, 116);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "牌号:";
            // 
            // masterDetail
            // 
            this.masterDetail.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.masterDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.masterDetail.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.masterDetail.IsSplitterFixed = true;
            this.masterDetail.Location = new System.Drawing.Point(0, 0);
            this.masterDetail.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.masterDetail.Name = "masterDetail";
            // 
            // masterDetail.Panel1
            // 
            this.masterDetail.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.masterDetail.Panel1.Controls.Add(this.dgvMaterialData);
            // 
            // masterDetail.Panel2
            // 
            this.masterDetail.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.masterDetail.Panel2.Controls.Add(this.chart1);
            this.masterDetail.Size = new System.Drawing.Size(754, 416);
            this.masterDetail.SplitterDistance = 300;
            this.masterDetail.SplitterWidth = 4;
            this.masterDetail.TabIndex = 6;
            // 
            // dgvMaterialData
            // 
            this.dgvMaterialData.AllowUserToAddRows = false;
            this.dgvMaterialData.AllowUserToDeleteRows = false;
            this.dgvMaterialData.AllowUserToResizeColumns = false;
            this.dgvMaterialData.AllowUserToResizeRows = false;
            this.dgvMaterialData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvMaterialData.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvMaterialData.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvMaterialData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMaterialData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMaterialData.GridColor = System.Drawing.SystemColors.ControlDark;
            this.dgvMaterialData.Location = new System.Drawing.Point(0, 0);
            this.dgvMaterialData.Name = "dgvMaterialData";
            this.dgvMaterialData.ReadOnly = true;
            this.dgvMaterialData.RowHeadersWidth = 30;
            this.dgvMaterialData.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvMaterialData.RowTemplate.Height = 23;
            this.dgvMaterialData.Size = new System.Drawing.Size(296, 412);
            this.dgvMaterialData.TabIndex = 5;
            this.dgvMaterialData.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaterialData_CellEndEdit);
            // 
            // chart1
            // 
            this.chart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chart1.Location = new System.Drawing.Point(0, 0);
            this.chart1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chart1.Name = "chart1";
            this.chart1.ScrollGrace = 0D;
            this.chart1.ScrollMaxX = 0D;
            this.chart1.ScrollMaxY = 0D;
            this.chart1.ScrollMaxY2 = 0D;
            this.chart1.ScrollMinX = 0D;
            this.chart1.ScrollMinY = 0D;
            this.chart1.ScrollMinY2 = 0D;
            this.chart1.Size = new System.Drawing.Size(446, 412);
            this.chart1.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(984, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(903, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmMateriaPrestressingSteel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1072, 470);
            this.Controls.Add(this.splitContainer1);
            this.Name = "FrmMateriaPrestressingSteel";
            this.Text = "预应力钢筋";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.masterDetail.Panel1.ResumeLayout(false);
            this.masterDetail.Panel2.ResumeLayout(false);
            this.masterDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaterialData)).EndInit();
            this.ResumeLayout(false);

        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Selects the first entry of each drop-down so that double.Parse on
            // cboMaterialTypePS.Text has a value ("1860") before the user picks one.
            cboMaterialAbbr.SelectedIndex = 0;
            cboMaterialTypePS.SelectedIndex = 0;
        }

        public List<DalbeTec.Material.MaterialPrestressingSteel> Materials
        { get { return materials; } }

        public void ClearData()
        { Materials.Clear(); }

        public string TableName
        {
            get { return subjectName; }
            set { subjectName = value; }
        }
        //清空界面及钢筋数据
        private void ClearAndLoadData()
        {
            txtMaterialName.Text = "";
            cboMaterialAbbr.SelectedIndex = 0;
            cboMaterialTypePS.SelectedIndex = 0;
            lstMaterialNames.Items.Clear();
            materials.Clear();
            dgvMaterialData.DataSource = null;
            ClearChartGraph(chart1);
        }
        //从XML文件中读取所有钢筋信息
        public void Open()
        {
            ClearAndLoadData();
            // The file is read from the TableData folder under BuddyFrm.CadFolderPath, the same
            // path that SaveCurrentMaterialToXml writes to.
            string pathname = BuddyFrm.CadFolderPath + @"\TableData\" + filename;
            FileInfo XmlFileInfo = new FileInfo(pathname);
            if (!XmlFileInfo.Exists)
            { return; }
            DataTable tblSource = DalbeTec.DataTable2Txt.Open(pathname);
            if (tblSource == null)
            { return; }
            materials.Clear();
            //从表中列读取数据
            foreach (DataRow rowMaterial in tblSource.Rows)
            {
                // Rows with no name are skipped. Columns 1 and 2 are passed to the constructor as
                // the Es value and the Fptk value, in the order Save writes them.
                if (rowMaterial[0] != DBNull.Value)
                {
                    materials.Add(new DalbeTec.Material.MaterialPrestressingSteel(
                        Convert.ToString(rowMaterial[0]),
                        Convert.ToDouble(rowMaterial[1]),
                        Convert.ToDouble(rowMaterial[2])
                    ));
                }
            }
            lstMaterialNames.Items.Clear();
            foreach (DalbeTec.Material.MaterialPrestressingSteel material in materials)
            {
                lstMaterialNames.Items.Add(material);
            }
            if (lstMaterialNames.Items.Count > 0)
            {
                // Selecting the first item fires lstMaterialNames_SelectedIndexChanged, which
                // fills the grid and chart for it.
                lstMaterialNames.SelectedIndex = 0;
            }
            // A freshly loaded list counts as unchanged, so an immediate OK does not notify
            // BuddyFrm.
            necessaryModified = false;
            materialModified = false;
        }
        /// <summary>
        /// 保存钢筋信息至XML文件。
        /// </summary>
        private void SaveCurrentMaterialToXml(DataTable tblSource)
        {
            string dirname = BuddyFrm.CadFolderPath + @"\TableData\";
            // Creates the TableData folder on first save so the write does not fail on a missing
            // directory.
            if (!Directory.Exists(dirname))
            {
                Directory.CreateDirectory(dirname);
            }
            string xmlFilePath1 = BuddyFrm.CadFolderPath + @"\TableData\" + filename;
            string xmlFilePath2 = xmlFilePath1;
            DalbeTec.DataTable2Txt.Save(tblSource, xmlFilePath2);

        }
        //按当前录入的参数预览应力应变曲线
        void btnUnitConvert_Click(object sender, EventArgs e)
        {
            PreviewMaterial();
        }
        /// <summary>
        /// Builds a temporary material from the current inputs and shows its curve without adding
        /// it to the list. Es index 0 maps to Type 195000 and any other index to 205000. A parse or
        /// generation error is shown in a message box and leaves the previous display in place.
        /// </summary>
        private void PreviewMaterial()
        {
            try
            {
                DalbeTec.Material.MaterialPrestressingSteel material = new DalbeTec.Material.MaterialPrestressingSteel();
                material.Name = txtMaterialName.Text.Trim();
                if (cboMaterialAbbr.SelectedIndex == 0)
                {
                    material.Type = 195000;
                }
                else
                {
                    material.Type = 205000;
                }
                material.Utms = double.Parse(cboMaterialTypePS.Text);
                List<KeyValuePair<double, double>> lstStrainStress = MC.InputGeneration.PreSteel(material.Type, material.Utms);
                ShowMaterialData(lstStrainStress);
                ShowMaterialChart(lstStrainStress);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        //在表格中显示应力应变数据
        private void ShowMaterialData(List<KeyValuePair<double, double>> lstStrainStress)
        {
            // Rebuilds the grid as a three-column table: a 1-based row number, the strain rounded
            // to 6 decimals, and the stress converted to the current unit and rounded to 3
            // decimals. For example, a raw stress of 1860.0 in N_MM is passed through
            // convert.Stress before rounding.
            DataTable table = new DataTable();
            table.Columns.Add("序号");
            table.Columns.Add("应变");
            table.Columns.Add("应力");
            int index = 0;
            // Conversion goes from N_MM to the unit copied from BuddyFrm; unit is only set once
            // the form has been shown with a BuddyFrm.
            MC.UnitConvert convert = new MC.UnitConvert(UnitKey(DalbeTec.UnitSystemWidthNexuiz.N_MM), UnitKey(unit));
            foreach (KeyValuePair<double, double> item in lstStrainStress)
            {
                index += 1;
                DataRow row = table.NewRow();
                row[0] = index.ToString();
                row[1] = Math.Round(item.Key, 6);
                row[2] = Math.Round(convert.Stress(item.Value), 3);
                table.Rows.Add(row);
            }
            dgvMaterialData.DataSource = table;
            foreach (DataGridViewColumn column in dgvMaterialData.Columns)
            {
                // Sorting is disabled so row order keeps following increasing strain, as produced
                // by PreSteel.
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }
        //在图表中显示应力应变曲线
        private void ShowMaterialChart(List<KeyValuePair<double, double>> lstStrainStress)
        {
            try
            {
                // Plots strain on x against stress converted to the current unit on y, unrounded,
                // so the chart can differ from the grid in the last digits. Any exception is
                // swallowed, and the chart is then left cleared.
                ClearChartGraph(chart1);
                PointPairList points = new PointPairList();
                MC.UnitConvert convert = new MC.UnitConvert(UnitKey(DalbeTec.UnitSystemWidthNexuiz.N_MM), UnitKey(unit));
                foreach (KeyValuePair<double, double> item in lstStrainStress)
                {
                    double x = item.Key;
                    double y = convert.Stress(item.Value);
                    points.Add(x, y);
                }
                string xTitle = "应变";
                string yTitle = "应力";
                CreateGraph(chart1, points, Color.Blue, "", xTitle, yTitle);
            }
            catch
            {
            }
        }
        //新建钢筋
        void btnMaterialNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The name is trimmed and must be non-empty. It must also be unique, using a
                // case-sensitive comparison, both within this list and among the names BuddyFrm
                // returns.
                string name = txtMaterialName.Text.Trim();
                if (string.IsNullOrEmpty(name))
                {
                    MessageBox.Show("钢筋名称不能为空。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                foreach (DalbeTec.Material.MaterialPrestressingSteel mat in materials)
                {
                    if (string.Equals(mat.Name, name))
                    {
                        MessageBox.Show("已存在相同名称的钢筋。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                if (BuddyFrm.GetMaterialNames().Contains(name))
                {
                    MessageBox.Show("已存在相同名称的钢筋。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DalbeTec.Material.MaterialPrestressingSteel material = new DalbeTec.Material.MaterialPrestressingSteel();
                material.Name = txtMaterialName.Text.Trim();
                if (cboMaterialAbbr.SelectedIndex == 0)
                {
                    material.Type = 195000;
                }
                else
                {
                    material.Type = 205000;
                }
                // Adding the material and selecting the new last item fires the selection handler,
                // which shows the new curve.
                material.Utms = double.Parse(cboMaterialTypePS.Text);
                materials.Add(material);
                lstMaterialNames.Items.Add(material);
                lstMaterialNames.SelectedIndex = lstMaterialNames.Items.Count - 1;
                necessaryModified = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        //选择钢筋并刷新表格
        void lstMaterialNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null while the list is cleared or the index is set to -1, so those
            // transitions do nothing.
            if (lstMaterialNames.SelectedItem == null)
            {
                return;
            }
            DalbeTec.Material.MaterialPrestressingSteel material = lstMaterialNames.SelectedItem as DalbeTec.Material.MaterialPrestressingSteel;
            List<KeyValuePair<double, double>> lstStrainStress = MC.InputGeneration.PreSteel(material.Type, material.Utms);
            ShowMaterialData(lstStrainStress);
            ShowMaterialChart(lstStrainStress);
            txtMaterialName.Text = material.Name;
            // The grid, chart and name box are always refreshed. When Flag is false, as set by
            // Modify before RefreshMaterialList, the drop-downs keep what the user chose and Flag
            // is turned back on for later selections.
            if (Flag)
            {
                // Restores the drop-downs by text, e.g. Type 205000 gives "Es=205000" and Utms
                // 1720 gives "1720". This only matches an entry when the stored values equal one
                // of the listed choices.
                cboMaterialAbbr.Text = "Es=" + material.Type.ToString();
                cboMaterialTypePS.Text = material.Utms.ToString();
                return;
            }
            Flag = true;
        }
        //删除钢筋
        void btnMaterialDelete_Click(object sender, EventArgs e)
        {
            if (lstMaterialNames.SelectedItem == null)
            {
                return;
            }
            DalbeTec.Material.MaterialPrestressingSteel material = lstMaterialNames.SelectedItem as DalbeTec.Material.MaterialPrestressingSteel;
            string matkey = material.Name;
            // Materials that BuddyFrm reports as in use cannot be deleted; the check is made by
            // name.
            if (BuddyFrm.IsMaterialBeUsed(matkey))
            {
                MessageBox.Show("当前钢筋资源正在被使用，不允许删除或改名。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            materials.Remove(material);
            lstMaterialNames.Items.Remove(material);
            // After removal the last remaining item is selected; with an empty list this sets -1
            // and the handler returns without clearing the grid.
            lstMaterialNames.SelectedIndex = lstMaterialNames.Items.Count - 1;
            necessaryModified = true;
        }
        //重新选中当前钢筋，恢复界面显示
        void ReselectMaterial()
        {
            // Setting -1 and then the old index forces SelectedIndexChanged to fire again,
            // reloading the name and drop-downs from the stored material and discarding the
            // rejected input.
            int currentlySelIndex = lstMaterialNames.SelectedIndex;
            lstMaterialNames.SelectedIndex = -1;
            lstMaterialNames.SelectedIndex = currentlySelIndex;
        }
        //更新当前钢筋
        void btnMaterialModify_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstMaterialNames.SelectedItem == null)
                {
                    return;
                }
                string newName = txtMaterialName.Text.Trim();
                if (string.IsNullOrEmpty(newName))
                {
                    MessageBox.Show("钢筋名称不能为空。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ReselectMaterial();
                    return;
                }
                DalbeTec.Material.MaterialPrestressingSteel matOrigin = lstMaterialNames.SelectedItem as DalbeTec.Material.MaterialPrestressingSteel;
                bool inUse = BuddyFrm.IsMaterialBeUsed(matOrigin.Name);
                // An in-use material may keep its name while its Es or grade changes; only a
                // rename is refused.
                if (newName != matOrigin.Name)
                {
                    if (inUse)
                    {
                        MessageBox.Show("当前钢筋资源正在被使用，不允许删除或改名。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ReselectMaterial();
                        return;
                    }
                }
                foreach (DalbeTec.Material.MaterialPrestressingSteel mat in materials)
                {
                    // The material being edited is skipped by reference, so keeping the same name
                    // is not reported as a duplicate of itself.
                    if (!object.ReferenceEquals(mat, matOrigin))
                    {
                        if (string.Equals(mat.Name, newName))
                        {
                            MessageBox.Show("已存在相同名称的钢筋。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            ReselectMaterial();
                            return;
                        }
                    }
                }
                if (newName != matOrigin.Name)
                {
                    if (BuddyFrm.GetMaterialNames().Contains(newName))
                    {
                        MessageBox.Show("已存在相同名称的钢筋。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                // Flag is cleared so that the reselection inside RefreshMaterialList does not
                // overwrite the drop-downs the user just set.
                Flag = false;
                matOrigin.Name = newName;
                if (cboMaterialAbbr.SelectedIndex == 0)
                {
                    matOrigin.Type = 195000;
                }
                else
                {
                    matOrigin.Type = 205000;
                }
                matOrigin.Utms = double.Parse(cboMaterialTypePS.Text);
                // The material is changed in place, so the list box is refilled to pick up the new
                // display text.
                RefreshMaterialList();
                necessaryModified = true;
                if (inUse)
                {
                    materialModified = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        //重新填充钢筋列表并保持选中位置
        private void RefreshMaterialList()
        {
            // Refills the list box from the working list and reselects a clamped index. For
            // example, index -1 with 3 items becomes 0, and index 3 with 2 items becomes 1. With
            // no items the index stays -1.
            int index = lstMaterialNames.SelectedIndex;
            lstMaterialNames.Items.Clear();
            foreach (DalbeTec.Material.MaterialPrestressingSteel material in materials)
            {
                lstMaterialNames.Items.Add(material);
            }
            if (index < 0)
            {
                if (lstMaterialNames.Items.Count > 0)
                {
                    index = 0;
                }
            }
            if (index > lstMaterialNames.Items.Count - 1)
            {
                index = lstMaterialNames.Items.Count - 1;
            }
            lstMaterialNames.SelectedIndex = index;
        }
        void dgvMaterialData_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        { }
        public void Save()
        {
            // Writes every material as one row of Name, Es (Type) and Fptk (Utms), the column
            // order Open reads back, while the hint window is shown.
            frmTips.ShowHitTips();
            DataTable tblSource = new DataTable();
            DataColumn column_name = tblSource.Columns.Add("Name");
            DataColumn column_fy = tblSource.Columns.Add("Es");
            DataColumn column_fu = tblSource.Columns.Add("Fptk");
            DalbeTec.Material.MaterialPrestressingSteel material;
            DataRow rowSource;
            foreach (DalbeTec.Material.MaterialPrestressingSteel itemData in materials)
            {
                material = itemData;
                rowSource = tblSource.NewRow();
                rowSource[0] = material.Name;
                rowSource[1] = material.Type;
                rowSource[2] = material.Utms;

                tblSource.Rows.Add(rowSource);
            }
            SaveCurrentMaterialToXml(tblSource); // 写入当前钢筋至XML
            frmTips.CloseHitTips();
        }

        private DalbeTec.Material.MaterialPrestressingSteel getSteel(
            DalbeTec.Material.MaterialPrestressingSteel steel)
        {
            return steel;
        }
        public List<DalbeTec.ReportMaterialData> GetReportData()
        {
            // Selection is reset to -1 and then stepped through every index, so that each step
            // fires the selection handler. The handler refills dgvMaterialData, whose DataSource
            // is then read as that material's curve. After the loop the last item stays selected.
            if (lstMaterialNames.Items.Count > 0)
            {
                lstMaterialNames.SelectedIndex = -1;
            }
            List<DalbeTec.ReportMaterialData> listReportData = new List<DalbeTec.ReportMaterialData>();
            for (int index = 0; index < lstMaterialNames.Items.Count; index++)
            {
                lstMaterialNames.SelectedIndex = index;
                DalbeTec.Material.MaterialPrestressingSteel material = lstMaterialNames.SelectedItem as DalbeTec.Material.MaterialPrestressingSteel;
                DalbeTec.ReportMaterialData data = new DalbeTec.ReportMaterialData();
                data.Name = material.Name;
                data.Type = "预应力钢筋";
                data.InputDataTable = material.ToDataTable();

                data.ChartDataTable = GetReportMaterialTable(dgvMaterialData.DataSource as DataTable);

                listReportData.Add(data);
            }
            return listReportData;
        }
        //把表格中的应力应变数据转成报表数据
        DataTable GetReportMaterialTable(DataTable source)
        {
            // The first row is a label row ("材料名称" / "预应力钢筋"). The rows after it copy the grid's
            // strain and stress columns, leaving out the row-number column.
            DataTable result = new DataTable();
            DataColumn column_name = result.Columns.Add("应变");
            DataColumn column_value = result.Columns.Add("应力");

            DataRow resultRow_mat_name = result.NewRow();
            resultRow_mat_name[0] = "材料名称";
            resultRow_mat_name[1] = "预应力钢筋";
            result.Rows.Add(resultRow_mat_name);
            foreach (DataRow row in source.Rows)
            {
                // 数据内容
                DataRow resultRow = result.NewRow();
                resultRow[0] = row[1];
                resultRow[1] = row[2];
                result.Rows.Add(resultRow);
            }

            return result;
        }

        //确定：通知主窗体更新钢筋列表
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Clearing _FlagIndiff before Close stops OnClosing from restoring the snapshot, so
            // the edits are kept.
            _FlagIndiff = false;
            if (!necessaryModified)
            {
                Close();
                return;
            }
            List<string> matNames = new List<string>();
            foreach (DalbeTec.Material.MaterialPrestressingSteel materialPS in materials)
            {
                matNames.Add(materialPS.Name);
            }
            if (BuddyFrm != null)
            {
                // BuddyFrm receives the complete current name list for the prestressing steel
                // type, not just the changes.
                BuddyFrm.RefreshMaterialTypeAndNames(BuddyFrm.MaterialsTypePS, matNames);
            }
            Close();
            // This runs after Close returns, and only when a material that was in use was
            // modified.
            if (materialModified)
            {
                BuddyFrm.IsShapesOrMaterailsChanged = true;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel relies on OnClosing: with _FlagIndiff true, RestoreMaterials rebuilds the
            // list from the snapshot.
            _FlagIndiff = true;
            Close();
        }

        //取消时恢复打开窗体前的钢筋数据
        private void RestoreMaterials()
        {
            // True from construction, on each showing and after Cancel, false after OK. When true, closing discards
            // every add, rename and delete by rebuilding the list from the snapshot taken when the
            // form was shown.
            if (_FlagIndiff)
            {
                materials.Clear();
                foreach (DalbeTec.Material.MaterialPrestressingSteel material in oldMaterials)
                {
                    materials.Add(material.Copym());
                }
            }
        }

        /// <summary>
        /// Closing by any route, including the window's close box, goes through here. Only a
        /// preceding OK keeps the edits.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            RestoreMaterials();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // On each showing the flags are reset and a fresh snapshot is taken with Copym, before
            // the controls are rebuilt from the current list.
            if (Visible)
            {
                if (BuddyFrm != null)
                {
                    unit = BuddyFrm.Unit;
                }
                necessaryModified = false;
                materialModified = false;
                _FlagIndiff = true;
                oldMaterials.Clear();
                foreach (DalbeTec.Material.MaterialPrestressingSteel material in materials)
                {
                    oldMaterials.Add(material.Copym());
                }
                ResetControls();
            }
        }

        /// <summary>
        /// Clears the display, then RefreshMaterialList selects the first item when any exist.
        /// Setting -1 first ensures that this selection fires the handler even if item 0 was
        /// already selected.
        /// </summary>
        private void ResetControls()
        {
            txtMaterialName.Text = "";
            dgvMaterialData.DataSource = null;
            ClearChartGraph(chart1);
            if (lstMaterialNames.Items.Count > 0)
            {
                lstMaterialNames.SelectedIndex = -1;
            }
            RefreshMaterialList();
        }

        // 导出当前钢筋数据至Excel
        protected override void ExportData(object sender, EventArgs e)
        {
            // Exports only the table shown in the grid, on one sheet named after the selected
            // material, or "钢筋" when none is selected. If the grid is empty, nothing is written.
            try
            {
                Cursor = Cursors.WaitCursor;
                saveFileDialog1.Filter = "excel文件(*.xls)|*.xls";
                if (DialogResult.OK == saveFileDialog1.ShowDialog())
                {
                    string fileName = saveFileDialog1.FileName;
                    excelOperation = new DalbeTec.ExcelOperation(fileName);
                    List<DataTable> listDatas = new List<DataTable>();
                    List<string> tableNames = new List<string>();
                    DataTable originTable = dgvMaterialData.DataSource as DataTable;
                    if (originTable != null)
                    {
                        listDatas.Add(originTable);
                        string tableName = "钢筋";
                        if (lstMaterialNames.SelectedItem != null)
                        {
                            tableName = lstMaterialNames.SelectedItem.ToString();
                        }
                        tableNames.Add(tableName);
                    }
                    //有数据才输出
                    if (listDatas.Count > 0)
                    {
                        excelOperation.ToExcelMultiSheets(listDatas, tableNames.ToArray());
                    }
                }
                // The cursor is reset on both the normal and the exception path. Export errors show
                // their message.
                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
            }
        }
        //获取所有钢筋名称
        public override List<string> GetMaterialNames()
        {
            // Returns the names from the working list, which includes unsaved edits while the form
            // is open.
            List<string> matNames = new List<string>();
            foreach (DalbeTec.Material.MaterialPrestressingSteel materialPS in materials)
            {
                matNames.Add(materialPS.Name);
            }
            return matNames;
        }
    }
}
