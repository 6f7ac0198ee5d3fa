/*
 * Builds the form's nested split-panel layout, reading numbers from EmbeddedDataReader and text
 * from StringPool.
 */
using System.Drawing;
using System.Windows.Forms;
using Singletons;

namespace EvvaVia
{
  public partial class FrmMaterialMildSteel : FrmMaterialBase
  {
    #region designer
    /// <summary>
    /// Layout stays suspended until every control is configured, then resumes once.
    /// </summary>
    private void InitializeComponent()
    {
      mainSplitContainer = new System.Windows.Forms.SplitContainer();
      detailSplitContainer = new System.Windows.Forms.SplitContainer();
      listGroupBox = new System.Windows.Forms.GroupBox();
      upButton = new System.Windows.Forms.Button();
      materialListBox = new System.Windows.Forms.ListBox();
      removeButton = new System.Windows.Forms.Button();
      listLabel = new System.Windows.Forms.Label();
      addButton = new System.Windows.Forms.Button();
      propertiesGroupBox = new System.Windows.Forms.GroupBox();
      unitPanel = new System.Windows.Forms.Panel();
      shapeComboBox = new System.Windows.Forms.ComboBox();
      gradePanel = new System.Windows.Forms.Panel();
      gradeComboBox = new System.Windows.Forms.ComboBox();
      fourthPropertyBox = new System.Windows.Forms.TextBox();
      nameLabel = new System.Windows.Forms.Label();
      firstPropertyBox = new System.Windows.Forms.TextBox();
      elasticModulusTextBox = new System.Windows.Forms.TextBox();
      densityBox = new System.Windows.Forms.TextBox();
      yieldLabel = new System.Windows.Forms.Label();
      tensileLabel = new System.Windows.Forms.Label();
      elasticLabel = new System.Windows.Forms.Label();
      applyButton = new System.Windows.Forms.Button();
      heightTextBox = new System.Windows.Forms.TextBox();
      thicknessLabel = new System.Windows.Forms.Label();
      materialNameBox = new System.Windows.Forms.TextBox();
      widthLabel = new System.Windows.Forms.Label();
      heightLabel = new System.Windows.Forms.Label();
      densityLabel = new System.Windows.Forms.Label();
      weightLabel = new System.Windows.Forms.Label();
      gridSplitContainer = new System.Windows.Forms.SplitContainer();
      dataGrid = new System.Windows.Forms.DataGridView();
      graphControl = new ZedGraph.ZedGraphControl();
      saveButton = new System.Windows.Forms.Button();
      cancelButton = new System.Windows.Forms.Button();
      mainSplitContainer.Panel1.SuspendLayout();
      mainSplitContainer.Panel2.SuspendLayout();
      mainSplitContainer.SuspendLayout();
      detailSplitContainer.Panel1.SuspendLayout();
      detailSplitContainer.Panel2.SuspendLayout();
      detailSplitContainer.SuspendLayout();
      listGroupBox.SuspendLayout();
      propertiesGroupBox.SuspendLayout();
      unitPanel.SuspendLayout();
      gradePanel.SuspendLayout();
      gridSplitContainer.Panel1.SuspendLayout();
      gridSplitContainer.Panel2.SuspendLayout();
      gridSplitContainer.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)dataGrid).BeginInit();
      SuspendLayout();
      // 
      // mainSplitContainer
      // 
      mainSplitContainer.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(828);
      mainSplitContainer.Dock = (System.Windows.Forms.DockStyle)EmbeddedDataReader.ReadInt(832);
      mainSplitContainer.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(836), EmbeddedDataReader.ReadInt(840));
      mainSplitContainer.Name = StringPool.ReadString(1683);
      mainSplitContainer.Orientation = (System.Windows.Forms.Orientation)EmbeddedDataReader.ReadInt(844);
      mainSplitContainer.Panel1.Controls.Add(detailSplitContainer);
      mainSplitContainer.Panel1.Padding = new System.Windows.Forms.Padding(EmbeddedDataReader.ReadInt(848));
      mainSplitContainer.Panel2.Controls.Add(saveButton);
      mainSplitContainer.Panel2.Controls.Add(cancelButton);
      mainSplitContainer.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(852), EmbeddedDataReader.ReadInt(856));
      mainSplitContainer.SplitterDistance = EmbeddedDataReader.ReadInt(860);
      mainSplitContainer.SplitterWidth = EmbeddedDataReader.ReadInt(864);
      mainSplitContainer.TabIndex = EmbeddedDataReader.ReadInt(868);
      // 
      // detailSplitContainer
      // 
      detailSplitContainer.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(872);
      detailSplitContainer.Dock = (System.Windows.Forms.DockStyle)EmbeddedDataReader.ReadInt(876);
      detailSplitContainer.FixedPanel = (System.Windows.Forms.FixedPanel)EmbeddedDataReader.ReadInt(880);
      detailSplitContainer.IsSplitterFixed = EmbeddedDataReader.ReadInt(884) != 0;
      detailSplitContainer.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(888), EmbeddedDataReader.ReadInt(892));
      detailSplitContainer.Margin = new System.Windows.Forms.Padding(EmbeddedDataReader.ReadInt(896), EmbeddedDataReader.ReadInt(900), EmbeddedDataReader.ReadInt(904), EmbeddedDataReader.ReadInt(908));
      detailSplitContainer.Name = StringPool.ReadString(1714);
      detailSplitContainer.Panel1.Controls.Add(listGroupBox);
      detailSplitContainer.Panel1.Controls.Add(propertiesGroupBox);
      detailSplitContainer.Panel2.Controls.Add(gridSplitContainer);
      detailSplitContainer.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(912), EmbeddedDataReader.ReadInt(916));
      detailSplitContainer.SplitterDistance = EmbeddedDataReader.ReadInt(920);
      detailSplitContainer.SplitterWidth = EmbeddedDataReader.ReadInt(924);
      detailSplitContainer.TabIndex = EmbeddedDataReader.ReadInt(928);
      // 
      // listGroupBox
      // 
      listGroupBox.Controls.Add(upButton);
      listGroupBox.Controls.Add(materialListBox);
      listGroupBox.Controls.Add(removeButton);
      listGroupBox.Controls.Add(listLabel);
      listGroupBox.Controls.Add(addButton);
      listGroupBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(932), EmbeddedDataReader.ReadInt(936));
      listGroupBox.Name = StringPool.ReadString(1745);
      listGroupBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(940), EmbeddedDataReader.ReadInt(944));
      listGroupBox.TabIndex = EmbeddedDataReader.ReadInt(948);
      listGroupBox.TabStop = EmbeddedDataReader.ReadInt(952) != 0;
      // 
      // upButton
      // 
      upButton.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(956), EmbeddedDataReader.ReadInt(960));
      upButton.Name = StringPool.ReadString(1764);
      upButton.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(964), EmbeddedDataReader.ReadInt(968));
      upButton.TabIndex = EmbeddedDataReader.ReadInt(972);
      upButton.Text = StringPool.ReadString(1783);
      upButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt(976) != 0;
      upButton.Click += OnMaterialSelected;
      // 
      // materialListBox
      // 
      materialListBox.Font = new System.Drawing.Font(StringPool.ReadString(1), EmbeddedDataReader.ReadFloat(980), (System.Drawing.FontStyle)EmbeddedDataReader.ReadInt(984), (System.Drawing.GraphicsUnit)EmbeddedDataReader.ReadInt(988), (byte)EmbeddedDataReader.ReadInt(992));
      materialListBox.FormattingEnabled = EmbeddedDataReader.ReadInt(996) != 0;
      materialListBox.ItemHeight = EmbeddedDataReader.ReadInt(1000);
      materialListBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1004), EmbeddedDataReader.ReadInt(1008));
      materialListBox.Name = StringPool.ReadString(1796);
      materialListBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1012), EmbeddedDataReader.ReadInt(1016));
      materialListBox.TabIndex = EmbeddedDataReader.ReadInt(1020);
      materialListBox.SelectedIndexChanged += ShowMaterialDetails;
      // 
      // removeButton
      // 
      removeButton.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1024), EmbeddedDataReader.ReadInt(1028));
      removeButton.Name = StringPool.ReadString(1819);
      removeButton.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1032), EmbeddedDataReader.ReadInt(1036));
      removeButton.TabIndex = EmbeddedDataReader.ReadInt(1040);
      removeButton.Text = StringPool.ReadString(1838);
      removeButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt(1044) != 0;
      removeButton.Click += SaveMaterial;
      // 
      // listLabel
      // 
      listLabel.AutoSize = EmbeddedDataReader.ReadInt(1048) != 0;
      listLabel.Font = new System.Drawing.Font(StringPool.ReadString(1), EmbeddedDataReader.ReadFloat(1052), (System.Drawing.FontStyle)EmbeddedDataReader.ReadInt(1056), (System.Drawing.GraphicsUnit)EmbeddedDataReader.ReadInt(1060), (byte)EmbeddedDataReader.ReadInt(1064));
      listLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1068), EmbeddedDataReader.ReadInt(1072));
      listLabel.Name = StringPool.ReadString(1851);
      listLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1076), EmbeddedDataReader.ReadInt(1080));
      listLabel.TabIndex = EmbeddedDataReader.ReadInt(1084);
      listLabel.Text = StringPool.ReadString(1864);
      // 
      // addButton
      // 
      addButton.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1088), EmbeddedDataReader.ReadInt(1092));
      addButton.Name = StringPool.ReadString(1903);
      addButton.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1096), EmbeddedDataReader.ReadInt(1100));
      addButton.TabIndex = EmbeddedDataReader.ReadInt(1104);
      addButton.Text = StringPool.ReadString(1916);
      addButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt(1108) != 0;
      addButton.Click += OnAddMaterialClick;
      // 
      // propertiesGroupBox
      // 
      propertiesGroupBox.Controls.Add(unitPanel);
      propertiesGroupBox.Controls.Add(gradePanel);
      propertiesGroupBox.Controls.Add(fourthPropertyBox);
      propertiesGroupBox.Controls.Add(nameLabel);
      propertiesGroupBox.Controls.Add(firstPropertyBox);
      propertiesGroupBox.Controls.Add(elasticModulusTextBox);
      propertiesGroupBox.Controls.Add(densityBox);
      propertiesGroupBox.Controls.Add(yieldLabel);
      propertiesGroupBox.Controls.Add(tensileLabel);
      propertiesGroupBox.Controls.Add(elasticLabel);
      propertiesGroupBox.Controls.Add(applyButton);
      propertiesGroupBox.Controls.Add(heightTextBox);
      propertiesGroupBox.Controls.Add(thicknessLabel);
      propertiesGroupBox.Controls.Add(materialNameBox);
      propertiesGroupBox.Controls.Add(widthLabel);
      propertiesGroupBox.Controls.Add(heightLabel);
      propertiesGroupBox.Controls.Add(densityLabel);
      propertiesGroupBox.Controls.Add(weightLabel);
      propertiesGroupBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1112), EmbeddedDataReader.ReadInt(1116));
      propertiesGroupBox.Margin = new System.Windows.Forms.Padding(EmbeddedDataReader.ReadInt(1120), EmbeddedDataReader.ReadInt(1124), EmbeddedDataReader.ReadInt(1128), EmbeddedDataReader.ReadInt(1132));
      propertiesGroupBox.Name = StringPool.ReadString(1923);
      propertiesGroupBox.Padding = new System.Windows.Forms.Padding(EmbeddedDataReader.ReadInt(1136), EmbeddedDataReader.ReadInt(1140), EmbeddedDataReader.ReadInt(1144), EmbeddedDataReader.ReadInt(1148));
      propertiesGroupBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1152), EmbeddedDataReader.ReadInt(1156));
      propertiesGroupBox.TabIndex = EmbeddedDataReader.ReadInt(1160);
      propertiesGroupBox.TabStop = EmbeddedDataReader.ReadInt(1164) != 0;
      // 
      // unitPanel
      // 
      unitPanel.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(1168);
      unitPanel.Controls.Add(shapeComboBox);
      unitPanel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1172), EmbeddedDataReader.ReadInt(1176));
      unitPanel.Name = StringPool.ReadString(1942);
      unitPanel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1180), EmbeddedDataReader.ReadInt(1184));
      unitPanel.TabIndex = EmbeddedDataReader.ReadInt(1188);
      // 
      // shapeComboBox
      // 
      shapeComboBox.Dock = (System.Windows.Forms.DockStyle)EmbeddedDataReader.ReadInt(1192);
      shapeComboBox.DropDownStyle = (System.Windows.Forms.ComboBoxStyle)EmbeddedDataReader.ReadInt(1196);
      shapeComboBox.FormattingEnabled = EmbeddedDataReader.ReadInt(1200) != 0;
      object[] shapeItems = new object[EmbeddedDataReader.ReadInt(1204)];
      shapeItems[EmbeddedDataReader.ReadInt(1208)] = StringPool.ReadString(1955);
      shapeItems[EmbeddedDataReader.ReadInt(1212)] = StringPool.ReadString(239);
      shapeComboBox.Items.AddRange(shapeItems);
      shapeComboBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1216), EmbeddedDataReader.ReadInt(1220));
      shapeComboBox.Name = StringPool.ReadString(1974);
      shapeComboBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1224), EmbeddedDataReader.ReadInt(1228));
      shapeComboBox.TabIndex = EmbeddedDataReader.ReadInt(1232);
      shapeComboBox.SelectedIndexChanged += OnMaterialChanged;
      // 
      // gradePanel
      // 
      gradePanel.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(1236);
      gradePanel.Controls.Add(gradeComboBox);
      gradePanel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1240), EmbeddedDataReader.ReadInt(1244));
      gradePanel.Name = StringPool.ReadString(1991);
      gradePanel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1248), EmbeddedDataReader.ReadInt(1252));
      gradePanel.TabIndex = EmbeddedDataReader.ReadInt(1256);
      // 
      // gradeComboBox
      // 
      gradeComboBox.Dock = (System.Windows.Forms.DockStyle)EmbeddedDataReader.ReadInt(1260);
      gradeComboBox.DropDownStyle = (System.Windows.Forms.ComboBoxStyle)EmbeddedDataReader.ReadInt(1264);
      gradeComboBox.FormattingEnabled = EmbeddedDataReader.ReadInt(1268) != 0;
      object[] gradeItems = new object[EmbeddedDataReader.ReadInt(1272)];
      gradeItems[EmbeddedDataReader.ReadInt(1276)] = StringPool.ReadString(258);
      gradeItems[EmbeddedDataReader.ReadInt(1280)] = StringPool.ReadString(263);
      gradeItems[EmbeddedDataReader.ReadInt(1284)] = StringPool.ReadString(268);
      gradeItems[EmbeddedDataReader.ReadInt(1288)] = StringPool.ReadString(273);
      gradeItems[EmbeddedDataReader.ReadInt(1292)] = StringPool.ReadString(278);
      gradeItems[EmbeddedDataReader.ReadInt(1296)] = StringPool.ReadString(283);
      gradeItems[EmbeddedDataReader.ReadInt(1300)] = StringPool.ReadString(288);
      gradeItems[EmbeddedDataReader.ReadInt(1304)] = StringPool.ReadString(293);
      gradeItems[EmbeddedDataReader.ReadInt(1308)] = StringPool.ReadString(300);
      gradeItems[EmbeddedDataReader.ReadInt(1312)] = StringPool.ReadString(307);
      gradeItems[EmbeddedDataReader.ReadInt(1316)] = StringPool.ReadString(314);
      gradeItems[EmbeddedDataReader.ReadInt(1320)] = StringPool.ReadString(321);
      gradeComboBox.Items.AddRange(gradeItems);
      gradeComboBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1324), EmbeddedDataReader.ReadInt(1328));
      gradeComboBox.Name = StringPool.ReadString(2004);
      gradeComboBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1332), EmbeddedDataReader.ReadInt(1336));
      gradeComboBox.TabIndex = EmbeddedDataReader.ReadInt(1340);
      gradeComboBox.SelectedIndexChanged += OnGradeChanged;
      // 
      // fourthPropertyBox
      // 
      fourthPropertyBox.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(1344);
      fourthPropertyBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1348), EmbeddedDataReader.ReadInt(1352));
      fourthPropertyBox.Name = StringPool.ReadString(2025);
      fourthPropertyBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1356), EmbeddedDataReader.ReadInt(1360));
      fourthPropertyBox.TabIndex = EmbeddedDataReader.ReadInt(1364);
      fourthPropertyBox.Text = StringPool.ReadString(400);
      // 
      // nameLabel
      // 
      nameLabel.AutoSize = EmbeddedDataReader.ReadInt(1368) != 0;
      nameLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1372), EmbeddedDataReader.ReadInt(1376));
      nameLabel.Name = StringPool.ReadString(2048);
      nameLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1380), EmbeddedDataReader.ReadInt(1384));
      nameLabel.TabIndex = EmbeddedDataReader.ReadInt(1388);
      nameLabel.Text = StringPool.ReadString(2063);
      // 
      // firstPropertyBox
      // 
      firstPropertyBox.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(1392);
      firstPropertyBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1396), EmbeddedDataReader.ReadInt(1400));
      firstPropertyBox.Name = StringPool.ReadString(2114);
      firstPropertyBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1404), EmbeddedDataReader.ReadInt(1408));
      firstPropertyBox.TabIndex = EmbeddedDataReader.ReadInt(1412);
      firstPropertyBox.Text = StringPool.ReadString(400);
      // 
      // elasticModulusTextBox
      // 
      elasticModulusTextBox.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(1416);
      elasticModulusTextBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1420), EmbeddedDataReader.ReadInt(1424));
      elasticModulusTextBox.Name = StringPool.ReadString(2137);
      elasticModulusTextBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1428), EmbeddedDataReader.ReadInt(1432));
      elasticModulusTextBox.TabIndex = EmbeddedDataReader.ReadInt(1436);
      elasticModulusTextBox.Text = StringPool.ReadString(2160);
      // 
      // densityBox
      // 
      densityBox.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(1440);
      densityBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1444), EmbeddedDataReader.ReadInt(1448));
      densityBox.Name = StringPool.ReadString(2167);
      densityBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1452), EmbeddedDataReader.ReadInt(1456));
      densityBox.TabIndex = EmbeddedDataReader.ReadInt(1460);
      densityBox.Text = StringPool.ReadString(2196);
      // 
      // yieldLabel
      // 
      yieldLabel.AutoSize = EmbeddedDataReader.ReadInt(1464) != 0;
      yieldLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1468), EmbeddedDataReader.ReadInt(1472));
      yieldLabel.Name = StringPool.ReadString(2203);
      yieldLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1476), EmbeddedDataReader.ReadInt(1480));
      yieldLabel.TabIndex = EmbeddedDataReader.ReadInt(1484);
      yieldLabel.Text = StringPool.ReadString(2216);
      // 
      // tensileLabel
      // 
      tensileLabel.AutoSize = EmbeddedDataReader.ReadInt(1488) != 0;
      tensileLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1492), EmbeddedDataReader.ReadInt(1496));
      tensileLabel.Name = StringPool.ReadString(2267);
      tensileLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1500), EmbeddedDataReader.ReadInt(1504));
      tensileLabel.TabIndex = EmbeddedDataReader.ReadInt(1508);
      tensileLabel.Text = StringPool.ReadString(2280);
      // 
      // elasticLabel
      // 
      elasticLabel.AutoSize = EmbeddedDataReader.ReadInt(1512) != 0;
      elasticLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1516), EmbeddedDataReader.ReadInt(1520));
      elasticLabel.Name = StringPool.ReadString(2309);
      elasticLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1524), EmbeddedDataReader.ReadInt(1528));
      elasticLabel.TabIndex = EmbeddedDataReader.ReadInt(1532);
      elasticLabel.Text = StringPool.ReadString(2320);
      // 
      // applyButton
      // 
      applyButton.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1536), EmbeddedDataReader.ReadInt(1540));
      applyButton.Name = StringPool.ReadString(2371);
      applyButton.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1544), EmbeddedDataReader.ReadInt(1548));
      applyButton.TabIndex = EmbeddedDataReader.ReadInt(1552);
      applyButton.Text = StringPool.ReadString(2386);
      applyButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt(1556) != 0;
      applyButton.Click += OnInputChanged;
      // 
      // heightTextBox
      // 
      heightTextBox.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(1560);
      heightTextBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1564), EmbeddedDataReader.ReadInt(1568));
      heightTextBox.Name = StringPool.ReadString(2405);
      heightTextBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1572), EmbeddedDataReader.ReadInt(1576));
      heightTextBox.TabIndex = EmbeddedDataReader.ReadInt(1580);
      heightTextBox.Text = StringPool.ReadString(400);
      // 
      // thicknessLabel
      // 
      thicknessLabel.AutoSize = EmbeddedDataReader.ReadInt(1584) != 0;
      thicknessLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1588), EmbeddedDataReader.ReadInt(1592));
      thicknessLabel.Name = StringPool.ReadString(2434);
      thicknessLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1596), EmbeddedDataReader.ReadInt(1600));
      thicknessLabel.TabIndex = EmbeddedDataReader.ReadInt(1604);
      thicknessLabel.Text = StringPool.ReadString(2447);
      // 
      // materialNameBox
      // 
      materialNameBox.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(1608);
      materialNameBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1612), EmbeddedDataReader.ReadInt(1616));
      materialNameBox.Name = StringPool.ReadString(2460);
      materialNameBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1620), EmbeddedDataReader.ReadInt(1624));
      materialNameBox.TabIndex = EmbeddedDataReader.ReadInt(1628);
      materialNameBox.Text = "";
      // 
      // widthLabel
      // 
      widthLabel.AutoSize = EmbeddedDataReader.ReadInt(1632) != 0;
      widthLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1636), EmbeddedDataReader.ReadInt(1640));
      widthLabel.Name = StringPool.ReadString(2475);
      widthLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1644), EmbeddedDataReader.ReadInt(1648));
      widthLabel.TabIndex = EmbeddedDataReader.ReadInt(1652);
      widthLabel.Text = StringPool.ReadString(2488);
      // 
      // heightLabel
      // 
      heightLabel.AutoSize = EmbeddedDataReader.ReadInt(1656) != 0;
      heightLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1660), EmbeddedDataReader.ReadInt(1664));
      heightLabel.Name = StringPool.ReadString(2517);
      heightLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1668), EmbeddedDataReader.ReadInt(1672));
      heightLabel.TabIndex = EmbeddedDataReader.ReadInt(1676);
      heightLabel.Text = StringPool.ReadString(2530);
      // 
      // densityLabel
      // 
      densityLabel.AutoSize = EmbeddedDataReader.ReadInt(1680) != 0;
      densityLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1684), EmbeddedDataReader.ReadInt(1688));
      densityLabel.Name = StringPool.ReadString(2545);
      densityLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1692), EmbeddedDataReader.ReadInt(1696));
      densityLabel.TabIndex = EmbeddedDataReader.ReadInt(1700);
      densityLabel.Text = StringPool.ReadString(2558);
      // 
      // weightLabel
      // 
      weightLabel.AutoSize = EmbeddedDataReader.ReadInt(1704) != 0;
      weightLabel.Font = new System.Drawing.Font(StringPool.ReadString(1), EmbeddedDataReader.ReadFloat(1708), (System.Drawing.FontStyle)EmbeddedDataReader.ReadInt(1712), (System.Drawing.GraphicsUnit)EmbeddedDataReader.ReadInt(1716), (byte)EmbeddedDataReader.ReadInt(1720));
      weightLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1724), EmbeddedDataReader.ReadInt(1728));
      weightLabel.Name = StringPool.ReadString(2579);
      weightLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1732), EmbeddedDataReader.ReadInt(1736));
      weightLabel.TabIndex = EmbeddedDataReader.ReadInt(1740);
      weightLabel.Text = StringPool.ReadString(2592);
      // 
      // gridSplitContainer
      // 
      gridSplitContainer.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(1744);
      gridSplitContainer.Dock = (System.Windows.Forms.DockStyle)EmbeddedDataReader.ReadInt(1748);
      gridSplitContainer.FixedPanel = (System.Windows.Forms.FixedPanel)EmbeddedDataReader.ReadInt(1752);
      gridSplitContainer.IsSplitterFixed = EmbeddedDataReader.ReadInt(1756) != 0;
      gridSplitContainer.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1760), EmbeddedDataReader.ReadInt(1764));
      gridSplitContainer.Margin = new System.Windows.Forms.Padding(EmbeddedDataReader.ReadInt(1768), EmbeddedDataReader.ReadInt(1772), EmbeddedDataReader.ReadInt(1776), EmbeddedDataReader.ReadInt(1780));
      gridSplitContainer.Name = StringPool.ReadString(2635);
      gridSplitContainer.Panel1.Controls.Add(dataGrid);
      gridSplitContainer.Panel2.Controls.Add(graphControl);
      gridSplitContainer.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1784), EmbeddedDataReader.ReadInt(1788));
      gridSplitContainer.SplitterDistance = EmbeddedDataReader.ReadInt(1792);
      gridSplitContainer.SplitterWidth = EmbeddedDataReader.ReadInt(1796);
      gridSplitContainer.TabIndex = EmbeddedDataReader.ReadInt(1800);
      // 
      // dataGrid
      // 
      dataGrid.AllowUserToAddRows = EmbeddedDataReader.ReadInt(1804) != 0;
      dataGrid.AllowUserToDeleteRows = EmbeddedDataReader.ReadInt(1808) != 0;
      dataGrid.AllowUserToResizeColumns = EmbeddedDataReader.ReadInt(1812) != 0;
      dataGrid.AllowUserToResizeRows = EmbeddedDataReader.ReadInt(1816) != 0;
      dataGrid.AutoSizeColumnsMode = (System.Windows.Forms.DataGridViewAutoSizeColumnsMode)EmbeddedDataReader.ReadInt(1820);
      dataGrid.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(1824);
      dataGrid.ColumnHeadersHeightSizeMode = (System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode)EmbeddedDataReader.ReadInt(1828);
      dataGrid.Dock = (System.Windows.Forms.DockStyle)EmbeddedDataReader.ReadInt(1832);
      dataGrid.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1836), EmbeddedDataReader.ReadInt(1840));
      dataGrid.Name = StringPool.ReadString(2666);
      dataGrid.ReadOnly = EmbeddedDataReader.ReadInt(1844) != 0;
      dataGrid.RowHeadersWidth = EmbeddedDataReader.ReadInt(1848);
      dataGrid.RowHeadersWidthSizeMode = (System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode)EmbeddedDataReader.ReadInt(1852);
      dataGrid.RowTemplate.Height = EmbeddedDataReader.ReadInt(1856);
      dataGrid.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1860), EmbeddedDataReader.ReadInt(1864));
      dataGrid.TabIndex = EmbeddedDataReader.ReadInt(1868);
      dataGrid.CellClick += MaterialGridCellClick;
      // 
      // graphControl
      // 
      graphControl.Dock = (System.Windows.Forms.DockStyle)EmbeddedDataReader.ReadInt(1872);
      graphControl.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1876), EmbeddedDataReader.ReadInt(1880));
      graphControl.Margin = new System.Windows.Forms.Padding(EmbeddedDataReader.ReadInt(1884), EmbeddedDataReader.ReadInt(1888), EmbeddedDataReader.ReadInt(1892), EmbeddedDataReader.ReadInt(1896));
      graphControl.Name = StringPool.ReadString(2681);
      graphControl.ScrollGrace = EmbeddedDataReader.ReadDouble(1900);
      graphControl.ScrollMaxX = EmbeddedDataReader.ReadDouble(1908);
      graphControl.ScrollMaxY = EmbeddedDataReader.ReadDouble(1916);
      graphControl.ScrollMaxY2 = EmbeddedDataReader.ReadDouble(1924);
      graphControl.ScrollMinX = EmbeddedDataReader.ReadDouble(1932);
      graphControl.ScrollMinY = EmbeddedDataReader.ReadDouble(1940);
      graphControl.ScrollMinY2 = EmbeddedDataReader.ReadDouble(1948);
      graphControl.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1956), EmbeddedDataReader.ReadInt(1960));
      graphControl.TabIndex = EmbeddedDataReader.ReadInt(1964);
      // 
      // saveButton
      // 
      saveButton.Anchor = (System.Windows.Forms.AnchorStyles)EmbeddedDataReader.ReadInt(1968);
      saveButton.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(1972), EmbeddedDataReader.ReadInt(1976));
      saveButton.Name = StringPool.ReadString(2714);
      saveButton.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(1980), EmbeddedDataReader.ReadInt(1984));
      saveButton.TabIndex = EmbeddedDataReader.ReadInt(1988);
      saveButton.Text = StringPool.ReadString(2725);
      saveButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt(1992) != 0;
      saveButton.Click += OnCheckedChanged;
      // 
      // cancelButton
      // 
      cancelButton.Anchor = (System.Windows.Forms.AnchorStyles)EmbeddedDataReader.ReadInt(1996);
      cancelButton.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(2000), EmbeddedDataReader.ReadInt(2004));
      cancelButton.Name = StringPool.ReadString(2738);
      cancelButton.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(2008), EmbeddedDataReader.ReadInt(2012));
      cancelButton.TabIndex = EmbeddedDataReader.ReadInt(2016);
      cancelButton.Text = StringPool.ReadString(2749);
      cancelButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt(2020) != 0;
      cancelButton.Click += SaveMaterials;
      // 
      // FrmMaterialMildSteel
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(EmbeddedDataReader.ReadFloat(2024), EmbeddedDataReader.ReadFloat(2028));
      AutoScaleMode = (System.Windows.Forms.AutoScaleMode)EmbeddedDataReader.ReadInt(2032);
      ClientSize = new System.Drawing.Size(EmbeddedDataReader.ReadInt(2036), EmbeddedDataReader.ReadInt(2040));
      Controls.Add(mainSplitContainer);
      Padding = new System.Windows.Forms.Padding(EmbeddedDataReader.ReadInt(2044), EmbeddedDataReader.ReadInt(2048), EmbeddedDataReader.ReadInt(2052), EmbeddedDataReader.ReadInt(2056));
      Name = StringPool.ReadString(2754);
      Text = StringPool.ReadString(1484);
      mainSplitContainer.Panel1.ResumeLayout(EmbeddedDataReader.ReadInt(2060) != 0);
      mainSplitContainer.Panel2.ResumeLayout(EmbeddedDataReader.ReadInt(2064) != 0);
      mainSplitContainer.ResumeLayout(EmbeddedDataReader.ReadInt(2068) != 0);
      detailSplitContainer.Panel1.ResumeLayout(EmbeddedDataReader.ReadInt(2072) != 0);
      detailSplitContainer.Panel2.ResumeLayout(EmbeddedDataReader.ReadInt(2076) != 0);
      detailSplitContainer.ResumeLayout(EmbeddedDataReader.ReadInt(2080) != 0);
      listGroupBox.ResumeLayout(EmbeddedDataReader.ReadInt(2084) != 0);
      listGroupBox.PerformLayout();
      propertiesGroupBox.ResumeLayout(EmbeddedDataReader.ReadInt(2088) != 0);
      propertiesGroupBox.PerformLayout();
      unitPanel.ResumeLayout(EmbeddedDataReader.ReadInt(2092) != 0);
      gradePanel.ResumeLayout(EmbeddedDataReader.ReadInt(2096) != 0);
      gridSplitContainer.Panel1.ResumeLayout(EmbeddedDataReader.ReadInt(2100) != 0);
      gridSplitContainer.Panel2.ResumeLayout(EmbeddedDataReader.ReadInt(2104) != 0);
      gridSplitContainer.ResumeLayout(EmbeddedDataReader.ReadInt(2108) != 0);
      ((System.ComponentModel.ISupportInitialize)dataGrid).EndInit();
      ResumeLayout(EmbeddedDataReader.ReadInt(2112) != 0);
    }
    #endregion
  }
}
