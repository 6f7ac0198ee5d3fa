using Singletons;

namespace EvvaVia {
    public partial class FrmMaterialUserDefined : FrmMaterialBase {

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.mainSplitter = new System.Windows.Forms.SplitContainer();
            this.detailSplitter = new System.Windows.Forms.SplitContainer();
            this.materialGroupBox = new System.Windows.Forms.GroupBox();
            this.exportButton = new System.Windows.Forms.Button();
            this.materialListBox = new System.Windows.Forms.ListBox();
            this.importButton = new System.Windows.Forms.Button();
            this.groupLabel = new System.Windows.Forms.Label();
            this.addButton = new System.Windows.Forms.Button();
            this.detailsGroupBox = new System.Windows.Forms.GroupBox();
            this.dataGrid = new System.Windows.Forms.DataGridView();
            this.moveUpButton = new System.Windows.Forms.Button();
            this.moveDownButton = new System.Windows.Forms.Button();
            this.plotButton = new System.Windows.Forms.Button();
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.typeLabel = new System.Windows.Forms.Label();
            this.unitLabel = new System.Windows.Forms.Label();
            this.chartControl = new ZedGraph.ZedGraphControl();
            this.editButton = new System.Windows.Forms.Button();
            this.copyButton = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.mainSplitter.Panel1.SuspendLayout();
            this.mainSplitter.Panel2.SuspendLayout();
            this.mainSplitter.SuspendLayout();
            this.detailSplitter.Panel1.SuspendLayout();
            this.detailSplitter.Panel2.SuspendLayout();
            this.detailSplitter.SuspendLayout();
            this.materialGroupBox.SuspendLayout();
            this.detailsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // mainSplitter
            // 
            this.mainSplitter.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(21352);
            this.mainSplitter.Dock = (System.Windows.Forms.DockStyle)EmbeddedDataReader.ReadInt(21356);
            this.mainSplitter.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(21360), EmbeddedDataReader.ReadInt(21364));
            this.mainSplitter.Name = StringPool.ReadString(1683);
            this.mainSplitter.Orientation = (System.Windows.Forms.Orientation)EmbeddedDataReader.ReadInt(21368);
            // 
            // mainSplitter.Panel1
            // 
            this.mainSplitter.Panel1.Controls.Add(this.detailSplitter);
            this.mainSplitter.Panel1.Padding = new System.Windows.Forms.Padding(EmbeddedDataReader.ReadInt(21372));
            // 
            // mainSplitter.Panel2
            // 
            this.mainSplitter.Panel2.Controls.Add(this.editButton);
            this.mainSplitter.Panel2.Controls.Add(this.copyButton);
            this.mainSplitter.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(21376), EmbeddedDataReader.ReadInt(21380));
            this.mainSplitter.SplitterDistance = EmbeddedDataReader.ReadInt(21384);
            this.mainSplitter.SplitterWidth = EmbeddedDataReader.ReadInt(21388);
            this.mainSplitter.TabIndex = EmbeddedDataReader.ReadInt(21392);
            // 
            // detailSplitter
            // 
            this.detailSplitter.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(21396);
            this.detailSplitter.Dock = (System.Windows.Forms.DockStyle)EmbeddedDataReader.ReadInt(21400);
            this.detailSplitter.FixedPanel = (System.Windows.Forms.FixedPanel)EmbeddedDataReader.ReadInt(21404);
            this.detailSplitter.IsSplitterFixed = EmbeddedDataReader.ReadInt(21408) != 0;
            this.detailSplitter.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(21412), EmbeddedDataReader.ReadInt(21416));
            this.detailSplitter.Margin = new System.Windows.Forms.Padding(EmbeddedDataReader.ReadInt(21420), EmbeddedDataReader.ReadInt(21424), EmbeddedDataReader.ReadInt(21428), EmbeddedDataReader.ReadInt(21432));
            this.detailSplitter.Name = StringPool.ReadString(1714);
            // 
            // detailSplitter.Panel1
            // 
            this.detailSplitter.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.detailSplitter.Panel1.Controls.Add(this.materialGroupBox);
            this.detailSplitter.Panel1.Controls.Add(this.detailsGroupBox);
            // 
            // detailSplitter.Panel2
            // 
            this.detailSplitter.Panel2.Controls.Add(this.chartControl);
            this.detailSplitter.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(21436), EmbeddedDataReader.ReadInt(21440));
            this.detailSplitter.SplitterDistance = EmbeddedDataReader.ReadInt(21444);
            this.detailSplitter.SplitterWidth = EmbeddedDataReader.ReadInt(21448);
            this.detailSplitter.TabIndex = EmbeddedDataReader.ReadInt(21452);
            // 
            // materialGroupBox
            // 
            this.materialGroupBox.Controls.Add(this.exportButton);
            this.materialGroupBox.Controls.Add(this.materialListBox);
            this.materialGroupBox.Controls.Add(this.importButton);
            this.materialGroupBox.Controls.Add(this.groupLabel);
            this.materialGroupBox.Controls.Add(this.addButton);
            this.materialGroupBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(21456), EmbeddedDataReader.ReadInt(21460));
            this.materialGroupBox.Name = StringPool.ReadString(1745);
            this.materialGroupBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(21464), EmbeddedDataReader.ReadInt(21468));
            this.materialGroupBox.TabIndex = EmbeddedDataReader.ReadInt(21472);
            this.materialGroupBox.TabStop = EmbeddedDataReader.ReadInt(21476) != 0;
            // 
            // exportButton
            // 
            this.exportButton.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(21480), EmbeddedDataReader.ReadInt(21484));
            this.exportButton.Name = StringPool.ReadString(1764);
            this.exportButton.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(21488), EmbeddedDataReader.ReadInt(21492));
            this.exportButton.TabIndex = EmbeddedDataReader.ReadInt(21496);
            this.exportButton.Text = StringPool.ReadString(1783);
            this.exportButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt(21500) != 0;
            this.exportButton.Click += new System.EventHandler(this.OnMaterialChanged);
            // 
            // materialListBox
            // 
            this.materialListBox.Font = new System.Drawing.Font(StringPool.ReadString(1), EmbeddedDataReader.ReadFloat(21504), (System.Drawing.FontStyle)EmbeddedDataReader.ReadInt(21508), (System.Drawing.GraphicsUnit)EmbeddedDataReader.ReadInt(21512), (byte)EmbeddedDataReader.ReadInt(21516));
            this.materialListBox.FormattingEnabled = EmbeddedDataReader.ReadInt(21520) != 0;
            this.materialListBox.ItemHeight = EmbeddedDataReader.ReadInt(21524);
            this.materialListBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(21528), EmbeddedDataReader.ReadInt(21532));
            this.materialListBox.Name = StringPool.ReadString(1796);
            this.materialListBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(21536), EmbeddedDataReader.ReadInt(21540));
            this.materialListBox.TabIndex = EmbeddedDataReader.ReadInt(21544);
            this.materialListBox.SelectedIndexChanged += new System.EventHandler(this.ShowSelectedMaterial);
            // 
            // importButton
            // 
            this.importButton.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(21548), EmbeddedDataReader.ReadInt(21552));
            this.importButton.Name = StringPool.ReadString(1819);
            this.importButton.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(21556), EmbeddedDataReader.ReadInt(21560));
            this.importButton.TabIndex = EmbeddedDataReader.ReadInt(21564);
            this.importButton.Text = StringPool.ReadString(1838);
            this.importButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt(21568) != 0;
            this.importButton.Click += new System.EventHandler(this.OnConfirmClick);
            // 
            // groupLabel
            // 
            this.groupLabel.AutoSize = EmbeddedDataReader.ReadInt(21572) != 0;
            this.groupLabel.Font = new System.Drawing.Font(StringPool.ReadString(1), EmbeddedDataReader.ReadFloat(21576), (System.Drawing.FontStyle)EmbeddedDataReader.ReadInt(21580), (System.Drawing.GraphicsUnit)EmbeddedDataReader.ReadInt(21584), (byte)EmbeddedDataReader.ReadInt(21588));
            this.groupLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(21592), EmbeddedDataReader.ReadInt(21596));
            this.groupLabel.Name = StringPool.ReadString(1851);
            this.groupLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(21600), EmbeddedDataReader.ReadInt(21604));
            this.groupLabel.TabIndex = EmbeddedDataReader.ReadInt(21608);
            this.groupLabel.Text = StringPool.ReadString(1864);
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(21612), EmbeddedDataReader.ReadInt(21616));
            this.addButton.Name = StringPool.ReadString(1903);
            this.addButton.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(21620), EmbeddedDataReader.ReadInt(21624));
            this.addButton.TabIndex = EmbeddedDataReader.ReadInt(21628);
            this.addButton.Text = StringPool.ReadString(1916);
            this.addButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt(21632) != 0;
            this.addButton.Click += new System.EventHandler(this.OnAddMaterialClick);
            // 
            // detailsGroupBox
            // 
            this.detailsGroupBox.Controls.Add(this.dataGrid);
            this.detailsGroupBox.Controls.Add(this.moveUpButton);
            this.detailsGroupBox.Controls.Add(this.moveDownButton);
            this.detailsGroupBox.Controls.Add(this.plotButton);
            this.detailsGroupBox.Controls.Add(this.nameLabel);
            this.detailsGroupBox.Controls.Add(this.nameTextBox);
            this.detailsGroupBox.Controls.Add(this.typeLabel);
            this.detailsGroupBox.Controls.Add(this.unitLabel);
            this.detailsGroupBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(21636), EmbeddedDataReader.ReadInt(21640));
            this.detailsGroupBox.Margin = new System.Windows.Forms.Padding(EmbeddedDataReader.ReadInt(21644), EmbeddedDataReader.ReadInt(21648), EmbeddedDataReader.ReadInt(21652), EmbeddedDataReader.ReadInt(21656));
            this.detailsGroupBox.Name = StringPool.ReadString(1923);
            this.detailsGroupBox.Padding = new System.Windows.Forms.Padding(EmbeddedDataReader.ReadInt(21660), EmbeddedDataReader.ReadInt(21664), EmbeddedDataReader.ReadInt(21668), EmbeddedDataReader.ReadInt(21672));
            this.detailsGroupBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(21676), EmbeddedDataReader.ReadInt(21680));
            this.detailsGroupBox.TabIndex = EmbeddedDataReader.ReadInt(21684);
            this.detailsGroupBox.TabStop = EmbeddedDataReader.ReadInt(21688) != 0;
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = EmbeddedDataReader.ReadInt(21692) != 0;
            this.dataGrid.AllowUserToDeleteRows = EmbeddedDataReader.ReadInt(21696) != 0;
            this.dataGrid.AutoSizeColumnsMode = (System.Windows.Forms.DataGridViewAutoSizeColumnsMode)EmbeddedDataReader.ReadInt(21700);
            this.dataGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGrid.ColumnHeadersHeightSizeMode = (System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode)EmbeddedDataReader.ReadInt(21704);
            this.dataGrid.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(21708), EmbeddedDataReader.ReadInt(21712));
            this.dataGrid.Name = StringPool.ReadString(2666);
            dataGridViewCellStyle1.Alignment = (System.Windows.Forms.DataGridViewContentAlignment)EmbeddedDataReader.ReadInt(21716);
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font(StringPool.ReadString(1), EmbeddedDataReader.ReadFloat(21720));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(EmbeddedDataReader.ReadInt(21724), EmbeddedDataReader.ReadInt(21728), EmbeddedDataReader.ReadInt(21732), EmbeddedDataReader.ReadInt(21736));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = (System.Windows.Forms.DataGridViewTriState)EmbeddedDataReader.ReadInt(21740);
            this.dataGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGrid.RowHeadersWidth = EmbeddedDataReader.ReadInt(21744);
            this.dataGrid.RowHeadersWidthSizeMode = (System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode)EmbeddedDataReader.ReadInt(21748);
            this.dataGrid.RowTemplate.Height = EmbeddedDataReader.ReadInt(21752);
            this.dataGrid.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(21756), EmbeddedDataReader.ReadInt(21760));
            this.dataGrid.TabIndex = EmbeddedDataReader.ReadInt(21764);
            this.dataGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnGridCellClick);
            this.dataGrid.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.PaintRowHeaderNumber);
            // 
            // moveUpButton
            // 
            this.moveUpButton.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(21768), EmbeddedDataReader.ReadInt(21772));
            this.moveUpButton.Name = StringPool.ReadString(24206);
            this.moveUpButton.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(21776), EmbeddedDataReader.ReadInt(21780));
            this.moveUpButton.TabIndex = EmbeddedDataReader.ReadInt(21784);
            this.moveUpButton.Text = StringPool.ReadString(24227);
            this.moveUpButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt(21788) != 0;
            this.moveUpButton.Click += new System.EventHandler(this.ImportMaterials);
            // 
            // moveDownButton
            // 
            this.moveDownButton.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(21792), EmbeddedDataReader.ReadInt(21796));
            this.moveDownButton.Name = StringPool.ReadString(24270);
            this.moveDownButton.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(21800), EmbeddedDataReader.ReadInt(21804));
            this.moveDownButton.TabIndex = EmbeddedDataReader.ReadInt(21808);
            this.moveDownButton.Text = StringPool.ReadString(24295);
            this.moveDownButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt(21812) != 0;
            this.moveDownButton.Click += new System.EventHandler(this.OnImportClick);
            // 
            // plotButton
            // 
            this.plotButton.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(21816), EmbeddedDataReader.ReadInt(21820));
            this.plotButton.Name = StringPool.ReadString(2371);
            this.plotButton.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(21824), EmbeddedDataReader.ReadInt(21828));
            this.plotButton.TabIndex = EmbeddedDataReader.ReadInt(21832);
            this.plotButton.Text = StringPool.ReadString(2386);
            this.plotButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt(21836) != 0;
            this.plotButton.Click += new System.EventHandler(this.OnPlotClick);
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = EmbeddedDataReader.ReadInt(21840) != 0;
            this.nameLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(21844), EmbeddedDataReader.ReadInt(21848));
            this.nameLabel.Name = StringPool.ReadString(2434);
            this.nameLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(21852), EmbeddedDataReader.ReadInt(21856));
            this.nameLabel.TabIndex = EmbeddedDataReader.ReadInt(21860);
            this.nameLabel.Text = StringPool.ReadString(2447);
            // 
            // nameTextBox
            // 
            this.nameTextBox.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(21864);
            this.nameTextBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(21868), EmbeddedDataReader.ReadInt(21872));
            this.nameTextBox.Name = StringPool.ReadString(2460);
            this.nameTextBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(21876), EmbeddedDataReader.ReadInt(21880));
            this.nameTextBox.TabIndex = EmbeddedDataReader.ReadInt(21884);
            this.nameTextBox.Text = "";
            // 
            // typeLabel
            // 
            this.typeLabel.AutoSize = EmbeddedDataReader.ReadInt(21888) != 0;
            this.typeLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(21892), EmbeddedDataReader.ReadInt(21896));
            this.typeLabel.Name = StringPool.ReadString(2517);
            this.typeLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(21900), EmbeddedDataReader.ReadInt(21904));
            this.typeLabel.TabIndex = EmbeddedDataReader.ReadInt(21908);
            this.typeLabel.Text = StringPool.ReadString(24330);
            // 
            // unitLabel
            // 
            this.unitLabel.AutoSize = EmbeddedDataReader.ReadInt(21912) != 0;
            this.unitLabel.Font = new System.Drawing.Font(StringPool.ReadString(1), EmbeddedDataReader.ReadFloat(21916), (System.Drawing.FontStyle)EmbeddedDataReader.ReadInt(21920), (System.Drawing.GraphicsUnit)EmbeddedDataReader.ReadInt(21924), (byte)EmbeddedDataReader.ReadInt(21928));
            this.unitLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(21932), EmbeddedDataReader.ReadInt(21936));
            this.unitLabel.Name = StringPool.ReadString(2579);
            this.unitLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(21940), EmbeddedDataReader.ReadInt(21944));
            this.unitLabel.TabIndex = EmbeddedDataReader.ReadInt(21948);
            this.unitLabel.Text = StringPool.ReadString(2592);
            // 
            // chartControl
            // 
            this.chartControl.Dock = (System.Windows.Forms.DockStyle)EmbeddedDataReader.ReadInt(21952);
            this.chartControl.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(21956), EmbeddedDataReader.ReadInt(21960));
            this.chartControl.Margin = new System.Windows.Forms.Padding(EmbeddedDataReader.ReadInt(21964), EmbeddedDataReader.ReadInt(21968), EmbeddedDataReader.ReadInt(21972), EmbeddedDataReader.ReadInt(21976));
            this.chartControl.Name = StringPool.ReadString(2681);
            this.chartControl.ScrollGrace = EmbeddedDataReader.ReadDouble(21980);
            this.chartControl.ScrollMaxX = EmbeddedDataReader.ReadDouble(21988);
            this.chartControl.ScrollMaxY = EmbeddedDataReader.ReadDouble(21996);
            this.chartControl.ScrollMaxY2 = EmbeddedDataReader.ReadDouble(22004);
            this.chartControl.ScrollMinX = EmbeddedDataReader.ReadDouble(22012);
            this.chartControl.ScrollMinY = EmbeddedDataReader.ReadDouble(22020);
            this.chartControl.ScrollMinY2 = EmbeddedDataReader.ReadDouble(22028);
            this.chartControl.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(22036), EmbeddedDataReader.ReadInt(22040));
            this.chartControl.TabIndex = EmbeddedDataReader.ReadInt(22044);
            // 
            // editButton
            // 
            this.editButton.Anchor = (System.Windows.Forms.AnchorStyles)EmbeddedDataReader.ReadInt(22048);
            this.editButton.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(22052), EmbeddedDataReader.ReadInt(22056));
            this.editButton.Name = StringPool.ReadString(2714);
            this.editButton.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(22060), EmbeddedDataReader.ReadInt(22064));
            this.editButton.TabIndex = EmbeddedDataReader.ReadInt(22068);
            this.editButton.Text = StringPool.ReadString(2725);
            this.editButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt(22072) != 0;
            this.editButton.Click += new System.EventHandler(this.OnToggleChanged);
            // 
            // copyButton
            // 
            this.copyButton.Anchor = (System.Windows.Forms.AnchorStyles)EmbeddedDataReader.ReadInt(22076);
            this.copyButton.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(22080), EmbeddedDataReader.ReadInt(22084));
            this.copyButton.Name = StringPool.ReadString(2738);
            this.copyButton.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(22088), EmbeddedDataReader.ReadInt(22092));
            this.copyButton.TabIndex = EmbeddedDataReader.ReadInt(22096);
            this.copyButton.Text = StringPool.ReadString(2749);
            this.copyButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt(22100) != 0;
            this.copyButton.Click += new System.EventHandler(this.OnApplyClicked);
            // 
            // FrmMaterialUserDefined
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(EmbeddedDataReader.ReadFloat(22104), EmbeddedDataReader.ReadFloat(22108));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)EmbeddedDataReader.ReadInt(22112);
            this.ClientSize = new System.Drawing.Size(EmbeddedDataReader.ReadInt(22116), EmbeddedDataReader.ReadInt(22120));
            this.Controls.Add(this.mainSplitter);
            this.Name = StringPool.ReadString(24373);
            this.Text = StringPool.ReadString(15093);
            this.mainSplitter.Panel1.ResumeLayout(EmbeddedDataReader.ReadInt(22124) != 0);
            this.mainSplitter.Panel2.ResumeLayout(EmbeddedDataReader.ReadInt(22128) != 0);
            this.mainSplitter.ResumeLayout(EmbeddedDataReader.ReadInt(22132) != 0);
            this.detailSplitter.Panel1.ResumeLayout(EmbeddedDataReader.ReadInt(22136) != 0);
            this.detailSplitter.Panel2.ResumeLayout(EmbeddedDataReader.ReadInt(22140) != 0);
            this.detailSplitter.ResumeLayout(EmbeddedDataReader.ReadInt(22144) != 0);
            this.materialGroupBox.ResumeLayout(EmbeddedDataReader.ReadInt(22148) != 0);
            this.materialGroupBox.PerformLayout();
            this.detailsGroupBox.ResumeLayout(EmbeddedDataReader.ReadInt(22152) != 0);
            this.detailsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.ResumeLayout(EmbeddedDataReader.ReadInt(22156) != 0);

        }
        #endregion
    }
}
