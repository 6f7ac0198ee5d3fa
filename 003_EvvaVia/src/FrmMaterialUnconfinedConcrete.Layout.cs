using Singletons;

namespace EvvaVia
{
    public partial class FrmMaterialUnconfinedConcrete : FrmMaterialBase
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.splitSide = new System.Windows.Forms.SplitContainer();
            this.groupMaterials = new System.Windows.Forms.GroupBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.materialList = new System.Windows.Forms.ListBox();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.labelMaterialList = new System.Windows.Forms.Label();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.groupProperties = new System.Windows.Forms.GroupBox();
            this.buttonApply = new System.Windows.Forms.Button();
            this.stepTextBox = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.densityTextBox = new System.Windows.Forms.TextBox();
            this.firstValueBox = new System.Windows.Forms.TextBox();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.labelStrength = new System.Windows.Forms.Label();
            this.labelModulus = new System.Windows.Forms.Label();
            this.labelDensity = new System.Windows.Forms.Label();
            this.labelUnit = new System.Windows.Forms.Label();
            this.splitBottom = new System.Windows.Forms.SplitContainer();
            this.dataGrid = new System.Windows.Forms.DataGridView();
            this.chartControl = new ZedGraph.ZedGraphControl();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.splitSide.Panel1.SuspendLayout();
            this.splitSide.Panel2.SuspendLayout();
            this.splitSide.SuspendLayout();
            this.groupMaterials.SuspendLayout();
            this.groupProperties.SuspendLayout();
            this.splitBottom.Panel1.SuspendLayout();
            this.splitBottom.Panel2.SuspendLayout();
            this.splitBottom.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize) ( this.dataGrid ) ).BeginInit();
            this.SuspendLayout();
            // 
            // splitMain
            // 
            this.splitMain.BorderStyle = (System.Windows.Forms.BorderStyle) EmbeddedDataReader.ReadInt( 4180 );
            this.splitMain.Dock = (System.Windows.Forms.DockStyle) EmbeddedDataReader.ReadInt( 4184 );
            this.splitMain.Location = new System.Drawing.Point( EmbeddedDataReader.ReadInt( 4188 ), EmbeddedDataReader.ReadInt( 4192 ) );
            this.splitMain.Name = StringPool.ReadString( 1683 );
            this.splitMain.Orientation = (System.Windows.Forms.Orientation) EmbeddedDataReader.ReadInt( 4196 );
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.Controls.Add( this.splitSide );
            this.splitMain.Panel1.Padding = new System.Windows.Forms.Padding( EmbeddedDataReader.ReadInt( 4200 ) );
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add( this.buttonOk );
            this.splitMain.Panel2.Controls.Add( this.buttonCancel );
            this.splitMain.Size = new System.Drawing.Size( EmbeddedDataReader.ReadInt( 4204 ), EmbeddedDataReader.ReadInt( 4208 ) );
            this.splitMain.SplitterDistance = EmbeddedDataReader.ReadInt( 4212 );
            this.splitMain.SplitterWidth = EmbeddedDataReader.ReadInt( 4216 );
            this.splitMain.TabIndex = EmbeddedDataReader.ReadInt( 4220 );
            // 
            // splitSide
            // 
            this.splitSide.BorderStyle = (System.Windows.Forms.BorderStyle) EmbeddedDataReader.ReadInt( 4224 );
            this.splitSide.Dock = (System.Windows.Forms.DockStyle) EmbeddedDataReader.ReadInt( 4228 );
            this.splitSide.FixedPanel = (System.Windows.Forms.FixedPanel) EmbeddedDataReader.ReadInt( 4232 );
            this.splitSide.IsSplitterFixed = EmbeddedDataReader.ReadInt( 4236 ) != 0;
            this.splitSide.Location = new System.Drawing.Point( EmbeddedDataReader.ReadInt( 4240 ), EmbeddedDataReader.ReadInt( 4244 ) );
            this.splitSide.Margin = new System.Windows.Forms.Padding( EmbeddedDataReader.ReadInt( 4248 ), EmbeddedDataReader.ReadInt( 4252 ), EmbeddedDataReader.ReadInt( 4256 ), EmbeddedDataReader.ReadInt( 4260 ) );
            this.splitSide.Name = StringPool.ReadString( 1714 );
            // 
            // splitSide.Panel1
            // 
            this.splitSide.Panel1.BackColor = EmptyTextSource.Invoke();
            this.splitSide.Panel1.Controls.Add( this.groupMaterials );
            this.splitSide.Panel1.Controls.Add( this.groupProperties );
            // 
            // splitSide.Panel2
            // 
            this.splitSide.Panel2.Controls.Add( this.splitBottom );
            this.splitSide.Size = new System.Drawing.Size( EmbeddedDataReader.ReadInt( 4264 ), EmbeddedDataReader.ReadInt( 4268 ) );
            this.splitSide.SplitterDistance = EmbeddedDataReader.ReadInt( 4272 );
            this.splitSide.SplitterWidth = EmbeddedDataReader.ReadInt( 4276 );
            this.splitSide.TabIndex = EmbeddedDataReader.ReadInt( 4280 );
            // 
            // groupMaterials
            // 
            this.groupMaterials.Controls.Add( this.buttonAdd );
            this.groupMaterials.Controls.Add( this.materialList );
            this.groupMaterials.Controls.Add( this.buttonRemove );
            this.groupMaterials.Controls.Add( this.labelMaterialList );
            this.groupMaterials.Controls.Add( this.buttonEdit );
            this.groupMaterials.Location = new System.Drawing.Point( EmbeddedDataReader.ReadInt( 4284 ), EmbeddedDataReader.ReadInt( 4288 ) );
            this.groupMaterials.Name = StringPool.ReadString( 1745 );
            this.groupMaterials.Size = new System.Drawing.Size( EmbeddedDataReader.ReadInt( 4292 ), EmbeddedDataReader.ReadInt( 4296 ) );
            this.groupMaterials.TabIndex = EmbeddedDataReader.ReadInt( 4300 );
            this.groupMaterials.TabStop = EmbeddedDataReader.ReadInt( 4304 ) != 0;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point( EmbeddedDataReader.ReadInt( 4308 ), EmbeddedDataReader.ReadInt( 4312 ) );
            this.buttonAdd.Name = StringPool.ReadString( 1764 );
            this.buttonAdd.Size = new System.Drawing.Size( EmbeddedDataReader.ReadInt( 4316 ), EmbeddedDataReader.ReadInt( 4320 ) );
            this.buttonAdd.TabIndex = EmbeddedDataReader.ReadInt( 4324 );
            this.buttonAdd.Text = StringPool.ReadString( 1783 );
            this.buttonAdd.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt( 4328 ) != 0;
            this.buttonAdd.Click += new System.EventHandler( this.OnSaveClick );
            // 
            // materialList
            // 
            this.materialList.Font = new System.Drawing.Font( StringPool.ReadString( 1 ), EmbeddedDataReader.ReadFloat( 4332 ), (System.Drawing.FontStyle) EmbeddedDataReader.ReadInt( 4336 ), (System.Drawing.GraphicsUnit) EmbeddedDataReader.ReadInt( 4340 ), (byte) EmbeddedDataReader.ReadInt( 4344 ) );
            this.materialList.FormattingEnabled = EmbeddedDataReader.ReadInt( 4348 ) != 0;
            this.materialList.ItemHeight = EmbeddedDataReader.ReadInt( 4352 );
            this.materialList.Location = new System.Drawing.Point( EmbeddedDataReader.ReadInt( 4356 ), EmbeddedDataReader.ReadInt( 4360 ) );
            this.materialList.Name = StringPool.ReadString( 1796 );
            this.materialList.Size = new System.Drawing.Size( EmbeddedDataReader.ReadInt( 4364 ), EmbeddedDataReader.ReadInt( 4368 ) );
            this.materialList.TabIndex = EmbeddedDataReader.ReadInt( 4372 );
            this.materialList.SelectedIndexChanged += new System.EventHandler( this.ShowSelectedMaterial );
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point( EmbeddedDataReader.ReadInt( 4376 ), EmbeddedDataReader.ReadInt( 4380 ) );
            this.buttonRemove.Name = StringPool.ReadString( 1819 );
            this.buttonRemove.Size = new System.Drawing.Size( EmbeddedDataReader.ReadInt( 4384 ), EmbeddedDataReader.ReadInt( 4388 ) );
            this.buttonRemove.TabIndex = EmbeddedDataReader.ReadInt( 4392 );
            this.buttonRemove.Text = StringPool.ReadString( 1838 );
            this.buttonRemove.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt( 4396 ) != 0;
            this.buttonRemove.Click += new System.EventHandler( this.OnRemoveClick );
            // 
            // labelMaterialList
            // 
            this.labelMaterialList.AutoSize = EmbeddedDataReader.ReadInt( 4400 ) != 0;
            this.labelMaterialList.Font = new System.Drawing.Font( StringPool.ReadString( 1 ), EmbeddedDataReader.ReadFloat( 4404 ), (System.Drawing.FontStyle) EmbeddedDataReader.ReadInt( 4408 ), (System.Drawing.GraphicsUnit) EmbeddedDataReader.ReadInt( 4412 ), (byte) EmbeddedDataReader.ReadInt( 4416 ) );
            this.labelMaterialList.Location = new System.Drawing.Point( EmbeddedDataReader.ReadInt( 4420 ), EmbeddedDataReader.ReadInt( 4424 ) );
            this.labelMaterialList.Name = StringPool.ReadString( 1851 );
            this.labelMaterialList.Size = new System.Drawing.Size( EmbeddedDataReader.ReadInt( 4428 ), EmbeddedDataReader.ReadInt( 4432 ) );
            this.labelMaterialList.TabIndex = EmbeddedDataReader.ReadInt( 4436 );
            this.labelMaterialList.Text = StringPool.ReadString( 1864 );
            // 
            // buttonEdit
            // 
            this.buttonEdit.Location = new System.Drawing.Point( EmbeddedDataReader.ReadInt( 4440 ), EmbeddedDataReader.ReadInt( 4444 ) );
            this.buttonEdit.Name = StringPool.ReadString( 1903 );
            this.buttonEdit.Size = new System.Drawing.Size( EmbeddedDataReader.ReadInt( 4448 ), EmbeddedDataReader.ReadInt( 4452 ) );
            this.buttonEdit.TabIndex = EmbeddedDataReader.ReadInt( 4456 );
            this.buttonEdit.Text = StringPool.ReadString( 1916 );
            this.buttonEdit.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt( 4460 ) != 0;
            this.buttonEdit.Click += new System.EventHandler( this.OnClickBtnSave );
            // 
            // groupProperties
            // 
            this.groupProperties.Controls.Add( this.buttonApply );
            this.groupProperties.Controls.Add( this.stepTextBox );
            this.groupProperties.Controls.Add( this.labelName );
            this.groupProperties.Controls.Add( this.densityTextBox );
            this.groupProperties.Controls.Add( this.firstValueBox );
            this.groupProperties.Controls.Add( this.nameTextBox );
            this.groupProperties.Controls.Add( this.labelStrength );
            this.groupProperties.Controls.Add( this.labelModulus );
            this.groupProperties.Controls.Add( this.labelDensity );
            this.groupProperties.Controls.Add( this.labelUnit );
            this.groupProperties.Location = new System.Drawing.Point( EmbeddedDataReader.ReadInt( 4464 ), EmbeddedDataReader.ReadInt( 4468 ) );
            this.groupProperties.Margin = new System.Windows.Forms.Padding( EmbeddedDataReader.ReadInt( 4472 ), EmbeddedDataReader.ReadInt( 4476 ), EmbeddedDataReader.ReadInt( 4480 ), EmbeddedDataReader.ReadInt( 4484 ) );
            this.groupProperties.Name = StringPool.ReadString( 1923 );
            this.groupProperties.Padding = new System.Windows.Forms.Padding( EmbeddedDataReader.ReadInt( 4488 ), EmbeddedDataReader.ReadInt( 4492 ), EmbeddedDataReader.ReadInt( 4496 ), EmbeddedDataReader.ReadInt( 4500 ) );
            this.groupProperties.Size = new System.Drawing.Size( EmbeddedDataReader.ReadInt( 4504 ), EmbeddedDataReader.ReadInt( 4508 ) );
            this.groupProperties.TabIndex = EmbeddedDataReader.ReadInt( 4512 );
            this.groupProperties.TabStop = EmbeddedDataReader.ReadInt( 4516 ) != 0;
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point( EmbeddedDataReader.ReadInt( 4520 ), EmbeddedDataReader.ReadInt( 4524 ) );
            this.buttonApply.Name = StringPool.ReadString( 2371 );
            this.buttonApply.Size = new System.Drawing.Size( EmbeddedDataReader.ReadInt( 4528 ), EmbeddedDataReader.ReadInt( 4532 ) );
            this.buttonApply.TabIndex = EmbeddedDataReader.ReadInt( 4536 );
            this.buttonApply.Text = StringPool.ReadString( 2386 );
            this.buttonApply.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt( 4540 ) != 0;
            this.buttonApply.Click += new System.EventHandler( this.OnCalculateClick );
            // 
            // stepTextBox
            // 
            this.stepTextBox.BorderStyle = (System.Windows.Forms.BorderStyle) EmbeddedDataReader.ReadInt( 4544 );
            this.stepTextBox.Location = new System.Drawing.Point( EmbeddedDataReader.ReadInt( 4548 ), EmbeddedDataReader.ReadInt( 4552 ) );
            this.stepTextBox.Name = StringPool.ReadString( 6475 );
            this.stepTextBox.Size = new System.Drawing.Size( EmbeddedDataReader.ReadInt( 4556 ), EmbeddedDataReader.ReadInt( 4560 ) );
            this.stepTextBox.TabIndex = EmbeddedDataReader.ReadInt( 4564 );
            this.stepTextBox.Text = StringPool.ReadString( 400 );
            // 
            // labelName
            // 
            this.labelName.AutoSize = EmbeddedDataReader.ReadInt( 4568 ) != 0;
            this.labelName.Location = new System.Drawing.Point( EmbeddedDataReader.ReadInt( 4572 ), EmbeddedDataReader.ReadInt( 4576 ) );
            this.labelName.Name = StringPool.ReadString( 2434 );
            this.labelName.Size = new System.Drawing.Size( EmbeddedDataReader.ReadInt( 4580 ), EmbeddedDataReader.ReadInt( 4584 ) );
            this.labelName.TabIndex = EmbeddedDataReader.ReadInt( 4588 );
            this.labelName.Text = StringPool.ReadString( 2447 );
            // 
            // densityTextBox
            // 
            this.densityTextBox.BorderStyle = (System.Windows.Forms.BorderStyle) EmbeddedDataReader.ReadInt( 4592 );
            this.densityTextBox.Location = new System.Drawing.Point( EmbeddedDataReader.ReadInt( 4596 ), EmbeddedDataReader.ReadInt( 4600 ) );
            this.densityTextBox.Name = StringPool.ReadString( 6488 );
            this.densityTextBox.Size = new System.Drawing.Size( EmbeddedDataReader.ReadInt( 4604 ), EmbeddedDataReader.ReadInt( 4608 ) );
            this.densityTextBox.TabIndex = EmbeddedDataReader.ReadInt( 4612 );
            this.densityTextBox.Text = StringPool.ReadString( 2160 );
            // 
            // firstValueBox
            // 
            this.firstValueBox.BorderStyle = (System.Windows.Forms.BorderStyle) EmbeddedDataReader.ReadInt( 4616 );
            this.firstValueBox.Location = new System.Drawing.Point( EmbeddedDataReader.ReadInt( 4620 ), EmbeddedDataReader.ReadInt( 4624 ) );
            this.firstValueBox.Name = StringPool.ReadString( 6501 );
            this.firstValueBox.Size = new System.Drawing.Size( EmbeddedDataReader.ReadInt( 4628 ), EmbeddedDataReader.ReadInt( 4632 ) );
            this.firstValueBox.TabIndex = EmbeddedDataReader.ReadInt( 4636 );
            this.firstValueBox.Text = StringPool.ReadString( 2196 );
            // 
            // nameTextBox
            // 
            this.nameTextBox.BorderStyle = (System.Windows.Forms.BorderStyle) EmbeddedDataReader.ReadInt( 4640 );
            this.nameTextBox.Location = new System.Drawing.Point( EmbeddedDataReader.ReadInt( 4644 ), EmbeddedDataReader.ReadInt( 4648 ) );
            this.nameTextBox.Name = StringPool.ReadString( 2460 );
            this.nameTextBox.Size = new System.Drawing.Size( EmbeddedDataReader.ReadInt( 4652 ), EmbeddedDataReader.ReadInt( 4656 ) );
            this.nameTextBox.TabIndex = EmbeddedDataReader.ReadInt( 4660 );
            this.nameTextBox.Tag = "";
            // 
            // labelStrength
            // 
            this.labelStrength.AutoSize = EmbeddedDataReader.ReadInt( 4664 ) != 0;
            this.labelStrength.Location = new System.Drawing.Point( EmbeddedDataReader.ReadInt( 4668 ), EmbeddedDataReader.ReadInt( 4672 ) );
            this.labelStrength.Name = StringPool.ReadString( 2475 );
            this.labelStrength.Size = new System.Drawing.Size( EmbeddedDataReader.ReadInt( 4676 ), EmbeddedDataReader.ReadInt( 4680 ) );
            this.labelStrength.TabIndex = EmbeddedDataReader.ReadInt( 4684 );
            this.labelStrength.Text = StringPool.ReadString( 6514 );
            // 
            // labelModulus
            // 
            this.labelModulus.AutoSize = EmbeddedDataReader.ReadInt( 4688 ) != 0;
            this.labelModulus.Location = new System.Drawing.Point( EmbeddedDataReader.ReadInt( 4692 ), EmbeddedDataReader.ReadInt( 4696 ) );
            this.labelModulus.Name = StringPool.ReadString( 2517 );
            this.labelModulus.Size = new System.Drawing.Size( EmbeddedDataReader.ReadInt( 4700 ), EmbeddedDataReader.ReadInt( 4704 ) );
            this.labelModulus.TabIndex = EmbeddedDataReader.ReadInt( 4708 );
            this.labelModulus.Text = StringPool.ReadString( 6567 );
            // 
            // labelDensity
            // 
            this.labelDensity.AutoSize = EmbeddedDataReader.ReadInt( 4712 ) != 0;
            this.labelDensity.Location = new System.Drawing.Point( EmbeddedDataReader.ReadInt( 4716 ), EmbeddedDataReader.ReadInt( 4720 ) );
            this.labelDensity.Name = StringPool.ReadString( 2545 );
            this.labelDensity.Size = new System.Drawing.Size( EmbeddedDataReader.ReadInt( 4724 ), EmbeddedDataReader.ReadInt( 4728 ) );
            this.labelDensity.TabIndex = EmbeddedDataReader.ReadInt( 4732 );
            this.labelDensity.Text = StringPool.ReadString( 6622 );
            // 
            // labelUnit
            // 
            this.labelUnit.AutoSize = EmbeddedDataReader.ReadInt( 4736 ) != 0;
            this.labelUnit.Font = new System.Drawing.Font( StringPool.ReadString( 1 ), EmbeddedDataReader.ReadFloat( 4740 ), (System.Drawing.FontStyle) EmbeddedDataReader.ReadInt( 4744 ), (System.Drawing.GraphicsUnit) EmbeddedDataReader.ReadInt( 4748 ), (byte) EmbeddedDataReader.ReadInt( 4752 ) );
            this.labelUnit.Location = new System.Drawing.Point( EmbeddedDataReader.ReadInt( 4756 ), EmbeddedDataReader.ReadInt( 4760 ) );
            this.labelUnit.Name = StringPool.ReadString( 2579 );
            this.labelUnit.Size = new System.Drawing.Size( EmbeddedDataReader.ReadInt( 4764 ), EmbeddedDataReader.ReadInt( 4768 ) );
            this.labelUnit.TabIndex = EmbeddedDataReader.ReadInt( 4772 );
            this.labelUnit.Text = StringPool.ReadString( 2592 );
            // 
            // splitBottom
            // 
            this.splitBottom.BorderStyle = (System.Windows.Forms.BorderStyle) EmbeddedDataReader.ReadInt( 4776 );
            this.splitBottom.Dock = (System.Windows.Forms.DockStyle) EmbeddedDataReader.ReadInt( 4780 );
            this.splitBottom.FixedPanel = (System.Windows.Forms.FixedPanel) EmbeddedDataReader.ReadInt( 4784 );
            this.splitBottom.IsSplitterFixed = EmbeddedDataReader.ReadInt( 4788 ) != 0;
            this.splitBottom.Location = new System.Drawing.Point( EmbeddedDataReader.ReadInt( 4792 ), EmbeddedDataReader.ReadInt( 4796 ) );
            this.splitBottom.Margin = new System.Windows.Forms.Padding( EmbeddedDataReader.ReadInt( 4800 ), EmbeddedDataReader.ReadInt( 4804 ), EmbeddedDataReader.ReadInt( 4808 ), EmbeddedDataReader.ReadInt( 4812 ) );
            this.splitBottom.Name = StringPool.ReadString( 2635 );
            // 
            // splitBottom.Panel1
            // 
            this.splitBottom.Panel1.BackColor = EmptyTextSource.Invoke();
            this.splitBottom.Panel1.Controls.Add( this.dataGrid );
            // 
            // splitBottom.Panel2
            // 
            this.splitBottom.Panel2.BackColor = EmptyTextSource.Invoke();
            this.splitBottom.Panel2.Controls.Add( this.chartControl );
            this.splitBottom.Size = new System.Drawing.Size( EmbeddedDataReader.ReadInt( 4816 ), EmbeddedDataReader.ReadInt( 4820 ) );
            this.splitBottom.SplitterDistance = EmbeddedDataReader.ReadInt( 4824 );
            this.splitBottom.SplitterWidth = EmbeddedDataReader.ReadInt( 4828 );
            this.splitBottom.TabIndex = EmbeddedDataReader.ReadInt( 4832 );
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = EmbeddedDataReader.ReadInt( 4836 ) != 0;
            this.dataGrid.AllowUserToDeleteRows = EmbeddedDataReader.ReadInt( 4840 ) != 0;
            this.dataGrid.AllowUserToResizeColumns = EmbeddedDataReader.ReadInt( 4844 ) != 0;
            this.dataGrid.AllowUserToResizeRows = EmbeddedDataReader.ReadInt( 4848 ) != 0;
            this.dataGrid.AutoSizeColumnsMode = (System.Windows.Forms.DataGridViewAutoSizeColumnsMode) EmbeddedDataReader.ReadInt( 4852 );
            this.dataGrid.BackgroundColor = ColumnFactory.Invoke();
            this.dataGrid.BorderStyle = (System.Windows.Forms.BorderStyle) EmbeddedDataReader.ReadInt( 4856 );
            this.dataGrid.ColumnHeadersHeightSizeMode = (System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode) EmbeddedDataReader.ReadInt( 4860 );
            this.dataGrid.Dock = (System.Windows.Forms.DockStyle) EmbeddedDataReader.ReadInt( 4864 );
            this.dataGrid.GridColor = SingletonHolder29.Invoke();
            this.dataGrid.Location = new System.Drawing.Point( EmbeddedDataReader.ReadInt( 4868 ), EmbeddedDataReader.ReadInt( 4872 ) );
            this.dataGrid.Name = StringPool.ReadString( 2666 );
            this.dataGrid.ReadOnly = EmbeddedDataReader.ReadInt( 4876 ) != 0;
            this.dataGrid.RowHeadersWidth = EmbeddedDataReader.ReadInt( 4880 );
            this.dataGrid.RowHeadersWidthSizeMode = (System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode) EmbeddedDataReader.ReadInt( 4884 );
            this.dataGrid.RowTemplate.Height = EmbeddedDataReader.ReadInt( 4888 );
            this.dataGrid.Size = new System.Drawing.Size( EmbeddedDataReader.ReadInt( 4892 ), EmbeddedDataReader.ReadInt( 4896 ) );
            this.dataGrid.TabIndex = EmbeddedDataReader.ReadInt( 4900 );
            this.dataGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler( this.OnGridCellClick );
            // 
            // chartControl
            // 
            this.chartControl.Dock = (System.Windows.Forms.DockStyle) EmbeddedDataReader.ReadInt( 4904 );
            this.chartControl.Location = new System.Drawing.Point( EmbeddedDataReader.ReadInt( 4908 ), EmbeddedDataReader.ReadInt( 4912 ) );
            this.chartControl.Margin = new System.Windows.Forms.Padding( EmbeddedDataReader.ReadInt( 4916 ), EmbeddedDataReader.ReadInt( 4920 ), EmbeddedDataReader.ReadInt( 4924 ), EmbeddedDataReader.ReadInt( 4928 ) );
            this.chartControl.Name = StringPool.ReadString( 2681 );
            this.chartControl.ScrollGrace = EmbeddedDataReader.ReadDouble( 4932 );
            this.chartControl.ScrollMaxX = EmbeddedDataReader.ReadDouble( 4940 );
            this.chartControl.ScrollMaxY = EmbeddedDataReader.ReadDouble( 4948 );
            this.chartControl.ScrollMaxY2 = EmbeddedDataReader.ReadDouble( 4956 );
            this.chartControl.ScrollMinX = EmbeddedDataReader.ReadDouble( 4964 );
            this.chartControl.ScrollMinY = EmbeddedDataReader.ReadDouble( 4972 );
            this.chartControl.ScrollMinY2 = EmbeddedDataReader.ReadDouble( 4980 );
            this.chartControl.Size = new System.Drawing.Size( EmbeddedDataReader.ReadInt( 4988 ), EmbeddedDataReader.ReadInt( 4992 ) );
            this.chartControl.TabIndex = EmbeddedDataReader.ReadInt( 4996 );
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = (System.Windows.Forms.AnchorStyles) EmbeddedDataReader.ReadInt( 5000 );
            this.buttonOk.Location = new System.Drawing.Point( EmbeddedDataReader.ReadInt( 5004 ), EmbeddedDataReader.ReadInt( 5008 ) );
            this.buttonOk.Name = StringPool.ReadString( 2714 );
            this.buttonOk.Size = new System.Drawing.Size( EmbeddedDataReader.ReadInt( 5012 ), EmbeddedDataReader.ReadInt( 5016 ) );
            this.buttonOk.TabIndex = EmbeddedDataReader.ReadInt( 5020 );
            this.buttonOk.Text = StringPool.ReadString( 2725 );
            this.buttonOk.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt( 5024 ) != 0;
            this.buttonOk.Click += new System.EventHandler( this.HandleSettingChanged );
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = (System.Windows.Forms.AnchorStyles) EmbeddedDataReader.ReadInt( 5028 );
            this.buttonCancel.Location = new System.Drawing.Point( EmbeddedDataReader.ReadInt( 5032 ), EmbeddedDataReader.ReadInt( 5036 ) );
            this.buttonCancel.Name = StringPool.ReadString( 2738 );
            this.buttonCancel.Size = new System.Drawing.Size( EmbeddedDataReader.ReadInt( 5040 ), EmbeddedDataReader.ReadInt( 5044 ) );
            this.buttonCancel.TabIndex = EmbeddedDataReader.ReadInt( 5048 );
            this.buttonCancel.Text = StringPool.ReadString( 2749 );
            this.buttonCancel.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt( 5052 ) != 0;
            this.buttonCancel.Click += new System.EventHandler( this.LoadMaterialsIntoGrid );
            // 
            // FrmMaterialUnconfinedConcrete
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( EmbeddedDataReader.ReadFloat( 5056 ), EmbeddedDataReader.ReadFloat( 5060 ) );
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode) EmbeddedDataReader.ReadInt( 5064 );
            this.ClientSize = new System.Drawing.Size( EmbeddedDataReader.ReadInt( 5068 ), EmbeddedDataReader.ReadInt( 5072 ) );
            this.Controls.Add( this.splitMain );
            this.Name = StringPool.ReadString( 6685 );
            this.Text = StringPool.ReadString( 6744 );
            this.splitMain.Panel1.ResumeLayout( EmbeddedDataReader.ReadInt( 5076 ) != 0 );
            this.splitMain.Panel2.ResumeLayout( EmbeddedDataReader.ReadInt( 5080 ) != 0 );
            this.splitMain.ResumeLayout( EmbeddedDataReader.ReadInt( 5084 ) != 0 );
            this.splitSide.Panel1.ResumeLayout( EmbeddedDataReader.ReadInt( 5088 ) != 0 );
            this.splitSide.Panel2.ResumeLayout( EmbeddedDataReader.ReadInt( 5092 ) != 0 );
            this.splitSide.ResumeLayout( EmbeddedDataReader.ReadInt( 5096 ) != 0 );
            this.groupMaterials.ResumeLayout( EmbeddedDataReader.ReadInt( 5100 ) != 0 );
            this.groupMaterials.PerformLayout();
            this.groupProperties.ResumeLayout( EmbeddedDataReader.ReadInt( 5104 ) != 0 );
            this.groupProperties.PerformLayout();
            this.splitBottom.Panel1.ResumeLayout( EmbeddedDataReader.ReadInt( 5108 ) != 0 );
            this.splitBottom.Panel2.ResumeLayout( EmbeddedDataReader.ReadInt( 5112 ) != 0 );
            this.splitBottom.ResumeLayout( EmbeddedDataReader.ReadInt( 5116 ) != 0 );
            ( (System.ComponentModel.ISupportInitialize) ( this.dataGrid ) ).EndInit();
            this.ResumeLayout( EmbeddedDataReader.ReadInt( 5120 ) != 0 );

        }

        #endregion
    }
}
