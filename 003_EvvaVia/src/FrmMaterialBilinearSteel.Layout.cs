/*
 * Builds the material form's nested split panels, groups, grid and graph, and wires buttons, list
 * selection and grid clicks to handlers.
 */
using Singletons;

namespace EvvaVia
{
    partial class FrmMaterialBilinearSteel
    {

        /// <summary>
        /// Layout is suspended before any settings and resumed at the end, so the nested panels lay
        /// out once.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainSplit = new System.Windows.Forms.SplitContainer();
            this.listSplit = new System.Windows.Forms.SplitContainer();
            this.materialGroup = new System.Windows.Forms.GroupBox();
            this.deleteButton = new System.Windows.Forms.Button();
            this.materialListBox = new System.Windows.Forms.ListBox();
            this.updateButton = new System.Windows.Forms.Button();
            this.typeLabel = new System.Windows.Forms.Label();
            this.addButton = new System.Windows.Forms.Button();
            this.parametersGroup = new System.Windows.Forms.GroupBox();
            this.hardeningTextBox = new System.Windows.Forms.TextBox();
            this.hardeningBox = new System.Windows.Forms.TextBox();
            this.ultimateStrengthTextBox = new System.Windows.Forms.TextBox();
            this.hardeningLabel = new System.Windows.Forms.Label();
            this.yieldStressLabel = new System.Windows.Forms.Label();
            this.ultimateStrainLabel = new System.Windows.Forms.Label();
            this.calculateButton = new System.Windows.Forms.Button();
            this.elasticModulusBox = new System.Windows.Forms.TextBox();
            this.resultLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.strainLabel = new System.Windows.Forms.Label();
            this.stressLabel = new System.Windows.Forms.Label();
            this.resultSplit = new System.Windows.Forms.SplitContainer();
            this.dataGrid = new System.Windows.Forms.DataGridView();
            this.curveGraph = new ZedGraph.ZedGraphControl();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.mainSplit.Panel1.SuspendLayout();
            this.mainSplit.Panel2.SuspendLayout();
            this.mainSplit.SuspendLayout();
            this.listSplit.Panel1.SuspendLayout();
            this.listSplit.Panel2.SuspendLayout();
            this.listSplit.SuspendLayout();
            this.materialGroup.SuspendLayout();
            this.parametersGroup.SuspendLayout();
            this.resultSplit.Panel1.SuspendLayout();
            this.resultSplit.Panel2.SuspendLayout();
            this.resultSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // mainSplit
            // 
            this.mainSplit.BorderStyle = ((System.Windows.Forms.BorderStyle)(EmbeddedDataReader.ReadInt(17116)));
            this.mainSplit.Dock = ((System.Windows.Forms.DockStyle)(EmbeddedDataReader.ReadInt(17120)));
            this.mainSplit.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(17124), EmbeddedDataReader.ReadInt(17128));
            this.mainSplit.Name = StringPool.ReadString(1683);
            this.mainSplit.Orientation = ((System.Windows.Forms.Orientation)(EmbeddedDataReader.ReadInt(17132)));
            // 
            // mainSplit.Panel1
            // 
            this.mainSplit.Panel1.Controls.Add(this.listSplit);
            this.mainSplit.Panel1.Padding = new System.Windows.Forms.Padding(EmbeddedDataReader.ReadInt(17136));
            // 
            // mainSplit.Panel2
            // 
            this.mainSplit.Panel2.Controls.Add(this.cancelButton);
            this.mainSplit.Panel2.Controls.Add(this.okButton);
            this.mainSplit.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(17140), EmbeddedDataReader.ReadInt(17144));
            this.mainSplit.SplitterDistance = EmbeddedDataReader.ReadInt(17148);
            this.mainSplit.SplitterWidth = EmbeddedDataReader.ReadInt(17152);
            this.mainSplit.TabIndex = EmbeddedDataReader.ReadInt(17156);
            // 
            // listSplit
            // 
            this.listSplit.BorderStyle = ((System.Windows.Forms.BorderStyle)(EmbeddedDataReader.ReadInt(17160)));
            this.listSplit.Dock = ((System.Windows.Forms.DockStyle)(EmbeddedDataReader.ReadInt(17164)));
            this.listSplit.FixedPanel = ((System.Windows.Forms.FixedPanel)(EmbeddedDataReader.ReadInt(17168)));
            this.listSplit.IsSplitterFixed = EmbeddedDataReader.ReadInt(17172) != 0;
            this.listSplit.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(17176), EmbeddedDataReader.ReadInt(17180));
            this.listSplit.Margin = new System.Windows.Forms.Padding(EmbeddedDataReader.ReadInt(17184), EmbeddedDataReader.ReadInt(17188), EmbeddedDataReader.ReadInt(17192), EmbeddedDataReader.ReadInt(17196));
            this.listSplit.Name = StringPool.ReadString(1714);
            // 
            // listSplit.Panel1
            // 
            this.listSplit.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.listSplit.Panel1.Controls.Add(this.materialGroup);
            this.listSplit.Panel1.Controls.Add(this.parametersGroup);
            // 
            // listSplit.Panel2
            // 
            this.listSplit.Panel2.Controls.Add(this.resultSplit);
            this.listSplit.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(17200), EmbeddedDataReader.ReadInt(17204));
            this.listSplit.SplitterDistance = EmbeddedDataReader.ReadInt(17208);
            this.listSplit.SplitterWidth = EmbeddedDataReader.ReadInt(17212);
            this.listSplit.TabIndex = EmbeddedDataReader.ReadInt(17216);
            // 
            // materialGroup
            // 
            this.materialGroup.Controls.Add(this.deleteButton);
            this.materialGroup.Controls.Add(this.materialListBox);
            this.materialGroup.Controls.Add(this.updateButton);
            this.materialGroup.Controls.Add(this.typeLabel);
            this.materialGroup.Controls.Add(this.addButton);
            this.materialGroup.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(17220), EmbeddedDataReader.ReadInt(17224));
            this.materialGroup.Name = StringPool.ReadString(1745);
            this.materialGroup.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(17228), EmbeddedDataReader.ReadInt(17232));
            this.materialGroup.TabIndex = EmbeddedDataReader.ReadInt(17236);
            this.materialGroup.TabStop = EmbeddedDataReader.ReadInt(17240) != 0;
            // 
            // deleteButton
            // 
            this.deleteButton.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(17244), EmbeddedDataReader.ReadInt(17248));
            this.deleteButton.Name = StringPool.ReadString(1764);
            this.deleteButton.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(17252), EmbeddedDataReader.ReadInt(17256));
            this.deleteButton.TabIndex = EmbeddedDataReader.ReadInt(17260);
            this.deleteButton.Text = StringPool.ReadString(1783);
            this.deleteButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt(17264) != 0;
            this.deleteButton.Click += new System.EventHandler(this.DeleteMaterial);
            // 
            // materialListBox
            // 
            this.materialListBox.Font = new System.Drawing.Font(StringPool.ReadString(1), EmbeddedDataReader.ReadFloat(17268), ((System.Drawing.FontStyle)(EmbeddedDataReader.ReadInt(17272))), ((System.Drawing.GraphicsUnit)(EmbeddedDataReader.ReadInt(17276))), ((byte)(EmbeddedDataReader.ReadInt(17280))));
            this.materialListBox.FormattingEnabled = EmbeddedDataReader.ReadInt(17284) != 0;
            this.materialListBox.ItemHeight = EmbeddedDataReader.ReadInt(17288);
            this.materialListBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(17292), EmbeddedDataReader.ReadInt(17296));
            this.materialListBox.Name = StringPool.ReadString(1796);
            this.materialListBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(17300), EmbeddedDataReader.ReadInt(17304));
            this.materialListBox.TabIndex = EmbeddedDataReader.ReadInt(17308);
            this.materialListBox.SelectedIndexChanged += new System.EventHandler(this.HandleLoad);
            // 
            // updateButton
            // 
            this.updateButton.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(17312), EmbeddedDataReader.ReadInt(17316));
            this.updateButton.Name = StringPool.ReadString(1819);
            this.updateButton.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(17320), EmbeddedDataReader.ReadInt(17324));
            this.updateButton.TabIndex = EmbeddedDataReader.ReadInt(17328);
            this.updateButton.Text = StringPool.ReadString(1838);
            this.updateButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt(17332) != 0;
            this.updateButton.Click += new System.EventHandler(this.UpdateMaterial);
            // 
            // typeLabel
            // 
            this.typeLabel.AutoSize = EmbeddedDataReader.ReadInt(17336) != 0;
            this.typeLabel.Font = new System.Drawing.Font(StringPool.ReadString(1), EmbeddedDataReader.ReadFloat(17340), ((System.Drawing.FontStyle)(EmbeddedDataReader.ReadInt(17344))), ((System.Drawing.GraphicsUnit)(EmbeddedDataReader.ReadInt(17348))), ((byte)(EmbeddedDataReader.ReadInt(17352))));
            this.typeLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(17356), EmbeddedDataReader.ReadInt(17360));
            this.typeLabel.Name = StringPool.ReadString(1851);
            this.typeLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(17364), EmbeddedDataReader.ReadInt(17368));
            this.typeLabel.TabIndex = EmbeddedDataReader.ReadInt(17372);
            this.typeLabel.Text = StringPool.ReadString(1864);
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(17376), EmbeddedDataReader.ReadInt(17380));
            this.addButton.Name = StringPool.ReadString(1903);
            this.addButton.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(17384), EmbeddedDataReader.ReadInt(17388));
            this.addButton.TabIndex = EmbeddedDataReader.ReadInt(17392);
            this.addButton.Text = StringPool.ReadString(1916);
            this.addButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt(17396) != 0;
            this.addButton.Click += new System.EventHandler(this.AddMaterial);
            // 
            // parametersGroup
            // 
            this.parametersGroup.Controls.Add(this.hardeningTextBox);
            this.parametersGroup.Controls.Add(this.hardeningBox);
            this.parametersGroup.Controls.Add(this.ultimateStrengthTextBox);
            this.parametersGroup.Controls.Add(this.hardeningLabel);
            this.parametersGroup.Controls.Add(this.yieldStressLabel);
            this.parametersGroup.Controls.Add(this.ultimateStrainLabel);
            this.parametersGroup.Controls.Add(this.calculateButton);
            this.parametersGroup.Controls.Add(this.elasticModulusBox);
            this.parametersGroup.Controls.Add(this.resultLabel);
            this.parametersGroup.Controls.Add(this.nameTextBox);
            this.parametersGroup.Controls.Add(this.strainLabel);
            this.parametersGroup.Controls.Add(this.stressLabel);
            this.parametersGroup.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(17400), EmbeddedDataReader.ReadInt(17404));
            this.parametersGroup.Margin = new System.Windows.Forms.Padding(EmbeddedDataReader.ReadInt(17408), EmbeddedDataReader.ReadInt(17412), EmbeddedDataReader.ReadInt(17416), EmbeddedDataReader.ReadInt(17420));
            this.parametersGroup.Name = StringPool.ReadString(1923);
            this.parametersGroup.Padding = new System.Windows.Forms.Padding(EmbeddedDataReader.ReadInt(17424), EmbeddedDataReader.ReadInt(17428), EmbeddedDataReader.ReadInt(17432), EmbeddedDataReader.ReadInt(17436));
            this.parametersGroup.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(17440), EmbeddedDataReader.ReadInt(17444));
            this.parametersGroup.TabIndex = EmbeddedDataReader.ReadInt(17448);
            this.parametersGroup.TabStop = EmbeddedDataReader.ReadInt(17452) != 0;
            // 
            // hardeningTextBox
            // 
            this.hardeningTextBox.BorderStyle = ((System.Windows.Forms.BorderStyle)(EmbeddedDataReader.ReadInt(17456)));
            this.hardeningTextBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(17460), EmbeddedDataReader.ReadInt(17464));
            this.hardeningTextBox.Name = StringPool.ReadString(21944);
            this.hardeningTextBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(17468), EmbeddedDataReader.ReadInt(17472));
            this.hardeningTextBox.TabIndex = EmbeddedDataReader.ReadInt(17476);
            this.hardeningTextBox.Text = StringPool.ReadString(343);
            // 
            // hardeningBox
            // 
            this.hardeningBox.BorderStyle = ((System.Windows.Forms.BorderStyle)(EmbeddedDataReader.ReadInt(17480)));
            this.hardeningBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(17484), EmbeddedDataReader.ReadInt(17488));
            this.hardeningBox.Name = StringPool.ReadString(21967);
            this.hardeningBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(17492), EmbeddedDataReader.ReadInt(17496));
            this.hardeningBox.TabIndex = EmbeddedDataReader.ReadInt(17500);
            this.hardeningBox.Text = StringPool.ReadString(21988);
            // 
            // ultimateStrengthTextBox
            // 
            this.ultimateStrengthTextBox.BorderStyle = ((System.Windows.Forms.BorderStyle)(EmbeddedDataReader.ReadInt(17504)));
            this.ultimateStrengthTextBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(17508), EmbeddedDataReader.ReadInt(17512));
            this.ultimateStrengthTextBox.Name = StringPool.ReadString(21993);
            this.ultimateStrengthTextBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(17516), EmbeddedDataReader.ReadInt(17520));
            this.ultimateStrengthTextBox.TabIndex = EmbeddedDataReader.ReadInt(17524);
            this.ultimateStrengthTextBox.Text = StringPool.ReadString(8004);
            // 
            // hardeningLabel
            // 
            this.hardeningLabel.AutoSize = EmbeddedDataReader.ReadInt(17528) != 0;
            this.hardeningLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(17532), EmbeddedDataReader.ReadInt(17536));
            this.hardeningLabel.Name = StringPool.ReadString(2203);
            this.hardeningLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(17540), EmbeddedDataReader.ReadInt(17544));
            this.hardeningLabel.TabIndex = EmbeddedDataReader.ReadInt(17548);
            this.hardeningLabel.Text = StringPool.ReadString(22014);
            // 
            // yieldStressLabel
            // 
            this.yieldStressLabel.AutoSize = EmbeddedDataReader.ReadInt(17552) != 0;
            this.yieldStressLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(17556), EmbeddedDataReader.ReadInt(17560));
            this.yieldStressLabel.Name = StringPool.ReadString(2267);
            this.yieldStressLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(17564), EmbeddedDataReader.ReadInt(17568));
            this.yieldStressLabel.TabIndex = EmbeddedDataReader.ReadInt(17572);
            this.yieldStressLabel.Text = StringPool.ReadString(22049);
            // 
            // ultimateStrainLabel
            // 
            this.ultimateStrainLabel.AutoSize = EmbeddedDataReader.ReadInt(17576) != 0;
            this.ultimateStrainLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(17580), EmbeddedDataReader.ReadInt(17584));
            this.ultimateStrainLabel.Name = StringPool.ReadString(2309);
            this.ultimateStrainLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(17588), EmbeddedDataReader.ReadInt(17592));
            this.ultimateStrainLabel.TabIndex = EmbeddedDataReader.ReadInt(17596);
            this.ultimateStrainLabel.Text = StringPool.ReadString(21444);
            // 
            // calculateButton
            // 
            this.calculateButton.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(17600), EmbeddedDataReader.ReadInt(17604));
            this.calculateButton.Name = StringPool.ReadString(2371);
            this.calculateButton.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(17608), EmbeddedDataReader.ReadInt(17612));
            this.calculateButton.TabIndex = EmbeddedDataReader.ReadInt(17616);
            this.calculateButton.Text = StringPool.ReadString(2386);
            this.calculateButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt(17620) != 0;
            this.calculateButton.Click += new System.EventHandler(this.HandleCalculateClick);
            // 
            // elasticModulusBox
            // 
            this.elasticModulusBox.BorderStyle = ((System.Windows.Forms.BorderStyle)(EmbeddedDataReader.ReadInt(17624)));
            this.elasticModulusBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(17628), EmbeddedDataReader.ReadInt(17632));
            this.elasticModulusBox.Name = StringPool.ReadString(22100);
            this.elasticModulusBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(17636), EmbeddedDataReader.ReadInt(17640));
            this.elasticModulusBox.TabIndex = EmbeddedDataReader.ReadInt(17644);
            this.elasticModulusBox.Text = StringPool.ReadString(22113);
            // 
            // resultLabel
            // 
            this.resultLabel.AutoSize = EmbeddedDataReader.ReadInt(17648) != 0;
            this.resultLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(17652), EmbeddedDataReader.ReadInt(17656));
            this.resultLabel.Name = StringPool.ReadString(2434);
            this.resultLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(17660), EmbeddedDataReader.ReadInt(17664));
            this.resultLabel.TabIndex = EmbeddedDataReader.ReadInt(17668);
            this.resultLabel.Text = StringPool.ReadString(2447);
            // 
            // nameTextBox
            // 
            this.nameTextBox.BorderStyle = ((System.Windows.Forms.BorderStyle)(EmbeddedDataReader.ReadInt(17672)));
            this.nameTextBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(17676), EmbeddedDataReader.ReadInt(17680));
            this.nameTextBox.Name = StringPool.ReadString(2460);
            this.nameTextBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(17684), EmbeddedDataReader.ReadInt(17688));
            this.nameTextBox.TabIndex = EmbeddedDataReader.ReadInt(17692);
            this.nameTextBox.Tag = "";
            // 
            // strainLabel
            // 
            this.strainLabel.AutoSize = EmbeddedDataReader.ReadInt(17696) != 0;
            this.strainLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(17700), EmbeddedDataReader.ReadInt(17704));
            this.strainLabel.Name = StringPool.ReadString(2475);
            this.strainLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(17708), EmbeddedDataReader.ReadInt(17712));
            this.strainLabel.TabIndex = EmbeddedDataReader.ReadInt(17716);
            this.strainLabel.Text = StringPool.ReadString(2488);
            // 
            // stressLabel
            // 
            this.stressLabel.AutoSize = EmbeddedDataReader.ReadInt(17720) != 0;
            this.stressLabel.Font = new System.Drawing.Font(StringPool.ReadString(1), EmbeddedDataReader.ReadFloat(17724), ((System.Drawing.FontStyle)(EmbeddedDataReader.ReadInt(17728))), ((System.Drawing.GraphicsUnit)(EmbeddedDataReader.ReadInt(17732))), ((byte)(EmbeddedDataReader.ReadInt(17736))));
            this.stressLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(17740), EmbeddedDataReader.ReadInt(17744));
            this.stressLabel.Name = StringPool.ReadString(2579);
            this.stressLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(17748), EmbeddedDataReader.ReadInt(17752));
            this.stressLabel.TabIndex = EmbeddedDataReader.ReadInt(17756);
            this.stressLabel.Text = StringPool.ReadString(2592);
            // 
            // resultSplit
            // 
            this.resultSplit.BorderStyle = ((System.Windows.Forms.BorderStyle)(EmbeddedDataReader.ReadInt(17760)));
            this.resultSplit.Dock = ((System.Windows.Forms.DockStyle)(EmbeddedDataReader.ReadInt(17764)));
            this.resultSplit.FixedPanel = ((System.Windows.Forms.FixedPanel)(EmbeddedDataReader.ReadInt(17768)));
            this.resultSplit.IsSplitterFixed = EmbeddedDataReader.ReadInt(17772) != 0;
            this.resultSplit.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(17776), EmbeddedDataReader.ReadInt(17780));
            this.resultSplit.Margin = new System.Windows.Forms.Padding(EmbeddedDataReader.ReadInt(17784), EmbeddedDataReader.ReadInt(17788), EmbeddedDataReader.ReadInt(17792), EmbeddedDataReader.ReadInt(17796));
            this.resultSplit.Name = StringPool.ReadString(2635);
            // 
            // resultSplit.Panel1
            // 
            this.resultSplit.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.resultSplit.Panel1.Controls.Add(this.dataGrid);
            // 
            // resultSplit.Panel2
            // 
            this.resultSplit.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.resultSplit.Panel2.Controls.Add(this.curveGraph);
            this.resultSplit.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(17800), EmbeddedDataReader.ReadInt(17804));
            this.resultSplit.SplitterDistance = EmbeddedDataReader.ReadInt(17808);
            this.resultSplit.SplitterWidth = EmbeddedDataReader.ReadInt(17812);
            this.resultSplit.TabIndex = EmbeddedDataReader.ReadInt(17816);
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = EmbeddedDataReader.ReadInt(17820) != 0;
            this.dataGrid.AllowUserToDeleteRows = EmbeddedDataReader.ReadInt(17824) != 0;
            this.dataGrid.AllowUserToResizeColumns = EmbeddedDataReader.ReadInt(17828) != 0;
            this.dataGrid.AllowUserToResizeRows = EmbeddedDataReader.ReadInt(17832) != 0;
            this.dataGrid.AutoSizeColumnsMode = ((System.Windows.Forms.DataGridViewAutoSizeColumnsMode)(EmbeddedDataReader.ReadInt(17836)));
            this.dataGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGrid.BorderStyle = ((System.Windows.Forms.BorderStyle)(EmbeddedDataReader.ReadInt(17840)));
            this.dataGrid.ColumnHeadersHeightSizeMode = ((System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode)(EmbeddedDataReader.ReadInt(17844)));
            this.dataGrid.Dock = ((System.Windows.Forms.DockStyle)(EmbeddedDataReader.ReadInt(17848)));
            this.dataGrid.GridColor = System.Drawing.SystemColors.ControlLight;
            this.dataGrid.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(17852), EmbeddedDataReader.ReadInt(17856));
            this.dataGrid.Name = StringPool.ReadString(2666);
            this.dataGrid.ReadOnly = EmbeddedDataReader.ReadInt(17860) != 0;
            this.dataGrid.RowHeadersWidth = EmbeddedDataReader.ReadInt(17864);
            this.dataGrid.RowHeadersWidthSizeMode = ((System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode)(EmbeddedDataReader.ReadInt(17868)));
            this.dataGrid.RowTemplate.Height = EmbeddedDataReader.ReadInt(17872);
            this.dataGrid.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(17876), EmbeddedDataReader.ReadInt(17880));
            this.dataGrid.TabIndex = EmbeddedDataReader.ReadInt(17884);
            this.dataGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.HandleCellClick);
            // 
            // curveGraph
            // 
            this.curveGraph.Dock = ((System.Windows.Forms.DockStyle)(EmbeddedDataReader.ReadInt(17888)));
            this.curveGraph.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(17892), EmbeddedDataReader.ReadInt(17896));
            this.curveGraph.Margin = new System.Windows.Forms.Padding(EmbeddedDataReader.ReadInt(17900), EmbeddedDataReader.ReadInt(17904), EmbeddedDataReader.ReadInt(17908), EmbeddedDataReader.ReadInt(17912));
            this.curveGraph.Name = StringPool.ReadString(2681);
            this.curveGraph.ScrollGrace = EmbeddedDataReader.ReadDouble(17916);
            this.curveGraph.ScrollMaxX = EmbeddedDataReader.ReadDouble(17924);
            this.curveGraph.ScrollMaxY = EmbeddedDataReader.ReadDouble(17932);
            this.curveGraph.ScrollMaxY2 = EmbeddedDataReader.ReadDouble(17940);
            this.curveGraph.ScrollMinX = EmbeddedDataReader.ReadDouble(17948);
            this.curveGraph.ScrollMinY = EmbeddedDataReader.ReadDouble(17956);
            this.curveGraph.ScrollMinY2 = EmbeddedDataReader.ReadDouble(17964);
            this.curveGraph.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(17972), EmbeddedDataReader.ReadInt(17976));
            this.curveGraph.TabIndex = EmbeddedDataReader.ReadInt(17980);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(EmbeddedDataReader.ReadInt(17984)));
            this.cancelButton.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(17988), EmbeddedDataReader.ReadInt(17992));
            this.cancelButton.Name = StringPool.ReadString(2714);
            this.cancelButton.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(17996), EmbeddedDataReader.ReadInt(18000));
            this.cancelButton.TabIndex = EmbeddedDataReader.ReadInt(18004);
            this.cancelButton.Text = StringPool.ReadString(2725);
            this.cancelButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt(18008) != 0;
            this.cancelButton.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)(EmbeddedDataReader.ReadInt(18012)));
            this.okButton.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(18016), EmbeddedDataReader.ReadInt(18020));
            this.okButton.Name = StringPool.ReadString(2738);
            this.okButton.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(18024), EmbeddedDataReader.ReadInt(18028));
            this.okButton.TabIndex = EmbeddedDataReader.ReadInt(18032);
            this.okButton.Text = StringPool.ReadString(2749);
            this.okButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt(18036) != 0;
            this.okButton.Click += new System.EventHandler(this.OnOkClick);
            // 
            // FrmMaterialBilinearSteel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(EmbeddedDataReader.ReadFloat(18040), EmbeddedDataReader.ReadFloat(18044));
            this.AutoScaleMode = ((System.Windows.Forms.AutoScaleMode)(EmbeddedDataReader.ReadInt(18048)));
            this.ClientSize = new System.Drawing.Size(EmbeddedDataReader.ReadInt(18052), EmbeddedDataReader.ReadInt(18056));
            this.Controls.Add(this.mainSplit);
            this.Name = StringPool.ReadString(22124);
            this.Text = StringPool.ReadString(14938);
            this.mainSplit.Panel1.ResumeLayout(EmbeddedDataReader.ReadInt(18060) != 0);
            this.mainSplit.Panel2.ResumeLayout(EmbeddedDataReader.ReadInt(18064) != 0);
            this.mainSplit.ResumeLayout(EmbeddedDataReader.ReadInt(18068) != 0);
            this.listSplit.Panel1.ResumeLayout(EmbeddedDataReader.ReadInt(18072) != 0);
            this.listSplit.Panel2.ResumeLayout(EmbeddedDataReader.ReadInt(18076) != 0);
            this.listSplit.ResumeLayout(EmbeddedDataReader.ReadInt(18080) != 0);
            this.materialGroup.ResumeLayout(EmbeddedDataReader.ReadInt(18084) != 0);
            this.materialGroup.PerformLayout();
            this.parametersGroup.ResumeLayout(EmbeddedDataReader.ReadInt(18088) != 0);
            this.parametersGroup.PerformLayout();
            this.resultSplit.Panel1.ResumeLayout(EmbeddedDataReader.ReadInt(18092) != 0);
            this.resultSplit.Panel2.ResumeLayout(EmbeddedDataReader.ReadInt(18096) != 0);
            this.resultSplit.ResumeLayout(EmbeddedDataReader.ReadInt(18100) != 0);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.ResumeLayout(EmbeddedDataReader.ReadInt(18104) != 0);

        }
	}
}
