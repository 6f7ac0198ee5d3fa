/*
 * Builds the form's whole control tree in one method: it constructs every control, suspends layout
 * on each container, sets properties from the outermost split container inward, nests each control
 * in its parent, wires events to handlers declared elsewhere in the partial class, then resumes
 * layout. Nearly every literal is read from EmbeddedDataReader by offset, and every name and
 * caption from StringPool by index. This covers enum values, coordinates, sizes, flags, tab order,
 * font sizes and chart scroll limits, so changing the layout means changing those stores rather
 * than this source. Ints and floats sit 4 apart and doubles 8 apart. splitOuter holds the editing
 * area and the two bottom buttons. splitInner places groupBoxDetails beside splitDetails, which
 * pairs gridRebarTable with the ZedGraph chart.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Singletons;

namespace EvvaVia
{
public partial class FrmMaterialConfinedConcreteRect : FrmMaterialBase
{
/// <summary>
/// Creates every child control and assigns its field here, so any code that reads these fields
/// depends on this method having run first. Apart from the one local cell style, all state it
/// touches is the form's own control fields.
/// </summary>
private void InitializeLayout()
{
// Local style object that is filled in later and attached only to gridDataPoints as its
// DefaultCellStyle.
System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
// All controls are constructed before any property is set because container blocks below add
// children whose own blocks come later. For example, splitOuter.Panel1 adds splitInner before
// splitInner is configured, and Controls.Add needs only a live instance.
this.splitOuter = new System.Windows.Forms.SplitContainer();
this.splitInner = new System.Windows.Forms.SplitContainer();
this.groupBoxDetails = new System.Windows.Forms.GroupBox();
this.gridDataPoints = new System.Windows.Forms.DataGridView();
this.labelNote = new System.Windows.Forms.Label();
this.cornerRadiusTextBox = new System.Windows.Forms.TextBox();
this.depthBox = new System.Windows.Forms.TextBox();
this.flangeLabel = new System.Windows.Forms.Label();
this.labelHeight = new System.Windows.Forms.Label();
this.barSpacingTextBox = new System.Windows.Forms.TextBox();
this.groupBoxList = new System.Windows.Forms.GroupBox();
this.buttonAddItem = new System.Windows.Forms.Button();
this.materialListBox = new System.Windows.Forms.ListBox();
this.buttonRemoveItem = new System.Windows.Forms.Button();
this.labelListTitle = new System.Windows.Forms.Label();
this.buttonClearItems = new System.Windows.Forms.Button();
this.coverLabel = new System.Windows.Forms.Label();
this.buttonEditDetails = new System.Windows.Forms.Button();
this.elasticModulusBox = new System.Windows.Forms.TextBox();
this.heightLabel = new System.Windows.Forms.Label();
this.firstValueBox = new System.Windows.Forms.TextBox();
this.labelUnit = new System.Windows.Forms.Label();
this.densityBox = new System.Windows.Forms.TextBox();
this.depthLabel = new System.Windows.Forms.Label();
this.panelSelector = new System.Windows.Forms.Panel();
this.shapeComboBox = new System.Windows.Forms.ComboBox();
this.labelSelector = new System.Windows.Forms.Label();
this.panelChart = new System.Windows.Forms.Panel();
this.comboBoxChartType = new System.Windows.Forms.ComboBox();
this.textBoxWidth = new System.Windows.Forms.TextBox();
this.textBoxCover = new System.Windows.Forms.TextBox();
this.labelCover = new System.Windows.Forms.Label();
this.labelStrength = new System.Windows.Forms.Label();
this.barDiameterTextBox = new System.Windows.Forms.TextBox();
this.textBoxSpacing = new System.Windows.Forms.TextBox();
this.areaBox = new System.Windows.Forms.TextBox();
this.labelRebarArea = new System.Windows.Forms.Label();
this.labelSpacing = new System.Windows.Forms.Label();
this.labelRatio = new System.Windows.Forms.Label();
this.labelSteel = new System.Windows.Forms.Label();
this.materialNameBox = new System.Windows.Forms.TextBox();
this.labelSteelGrade = new System.Windows.Forms.Label();
this.labelSteelNote = new System.Windows.Forms.Label();
this.splitDetails = new System.Windows.Forms.SplitContainer();
this.gridRebarTable = new System.Windows.Forms.DataGridView();
this.buttonOk = new System.Windows.Forms.Button();
// Chart control from the ZedGraph library; it ends up as the only child of splitDetails.Panel2.
this.chartControl = new ZedGraph.ZedGraphControl();
this.buttonCancel = new System.Windows.Forms.Button();
this.buttonApply = new System.Windows.Forms.Button();
// Each SplitContainer panel is suspended separately from its container because the panels are
// controls in their own right. Each SuspendLayout is paired with a ResumeLayout at the end, and a
// container stays out of layout until its count returns to zero.
this.splitOuter.Panel1.SuspendLayout();
this.splitOuter.Panel2.SuspendLayout();
this.splitOuter.SuspendLayout();
this.splitInner.Panel1.SuspendLayout();
this.splitInner.Panel2.SuspendLayout();
this.splitInner.SuspendLayout();
// The statement after this one starts ISupportInitialize on gridDataPoints, deferring the grid's
// internal setup until the matching EndInit near the end.
this.groupBoxDetails.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(this.gridDataPoints)).BeginInit();
this.groupBoxList.SuspendLayout();
this.panelSelector.SuspendLayout();
this.panelChart.SuspendLayout();
this.splitDetails.Panel1.SuspendLayout();
this.splitDetails.Panel2.SuspendLayout();
this.splitDetails.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(this.gridRebarTable)).BeginInit();
// The form itself is suspended last and resumed last, so its final ResumeLayout closes the whole
// sequence.
this.SuspendLayout();
// 
// splitOuter
// 
this.splitOuter.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(5860);
this.splitOuter.Dock = (System.Windows.Forms.DockStyle)EmbeddedDataReader.ReadInt(5864);
// Any nonzero value makes the flag true and zero makes it false; the same `!= 0` rule turns every
// flag in this method into a bool.
this.splitOuter.IsSplitterFixed = EmbeddedDataReader.ReadInt(5868) != 0;
// Points and sizes take two consecutive 4-byte slots, x then y (here 5872 then 5876), and every
// Location and Size below follows that pattern.
this.splitOuter.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(5872), EmbeddedDataReader.ReadInt(5876));
// Name values come from the pool. Lookups such as Controls.Find or ContainsKey match on this
// string, not on the field name.
this.splitOuter.Name = StringPool.ReadString(1683);
// Only splitOuter sets Orientation. splitInner and splitDetails keep the SplitContainer default of
// Vertical, which places their two panels side by side.
this.splitOuter.Orientation = (System.Windows.Forms.Orientation)EmbeddedDataReader.ReadInt(5880);
// 
// splitOuter.Panel1
// 
this.splitOuter.Panel1.Controls.Add(this.splitInner);
// The single-argument Padding constructor applies the same value to all four sides of Panel1.
this.splitOuter.Panel1.Padding = new System.Windows.Forms.Padding(EmbeddedDataReader.ReadInt(5884));
// 
// splitOuter.Panel2
// 
this.splitOuter.Panel2.Controls.Add(this.buttonCancel);
// Panel2 holds only buttonCancel and buttonApply; everything else lives under Panel1.
this.splitOuter.Panel2.Controls.Add(this.buttonApply);
// Size is assigned before SplitterDistance because the distance is checked against the container's
// current size and its panel minimum sizes. Setting it against the default size could limit or
// reject it.
this.splitOuter.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(5888), EmbeddedDataReader.ReadInt(5892));
this.splitOuter.SplitterDistance = EmbeddedDataReader.ReadInt(5896);
// SplitterWidth is the thickness in pixels of the draggable bar between the two panels.
this.splitOuter.SplitterWidth = EmbeddedDataReader.ReadInt(5900);
// TabIndex orders keyboard focus only among controls that share a parent; splitOuter is the form's
// only direct child.
this.splitOuter.TabIndex = EmbeddedDataReader.ReadInt(5904);
// 
// splitInner
// 
this.splitInner.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(5908);
// With any dock value other than None, the parent recomputes this control's bounds during layout,
// so the Location and Size below act only as starting values.
this.splitInner.Dock = (System.Windows.Forms.DockStyle)EmbeddedDataReader.ReadInt(5912);
// FixedPanel chooses which panel keeps its size when the container is resized; the other panel
// absorbs the change.
this.splitInner.FixedPanel = (System.Windows.Forms.FixedPanel)EmbeddedDataReader.ReadInt(5916);
this.splitInner.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(5920), EmbeddedDataReader.ReadInt(5924));
// The four Margin slots are read as left, top, right, bottom. The default anchor-and-dock layout
// of a panel does not consult Margin.
this.splitInner.Margin = new System.Windows.Forms.Padding(EmbeddedDataReader.ReadInt(5928), EmbeddedDataReader.ReadInt(5932), EmbeddedDataReader.ReadInt(5936), EmbeddedDataReader.ReadInt(5940));
this.splitInner.Name = StringPool.ReadString(1714);
// 
// splitInner.Panel1
// 
this.splitInner.Panel1.BackColor = System.Drawing.SystemColors.Control;
this.splitInner.Panel1.Controls.Add(this.groupBoxDetails);
// 
// splitInner.Panel2
// 
this.splitInner.Panel2.Controls.Add(this.splitDetails);
this.splitInner.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(5944), EmbeddedDataReader.ReadInt(5948));
this.splitInner.SplitterDistance = EmbeddedDataReader.ReadInt(5952);
this.splitInner.SplitterWidth = EmbeddedDataReader.ReadInt(5956);
this.splitInner.TabIndex = EmbeddedDataReader.ReadInt(5960);
// 
// groupBoxDetails
// 
this.groupBoxDetails.Controls.Add(this.gridDataPoints);
this.groupBoxDetails.Controls.Add(this.labelNote);
this.groupBoxDetails.Controls.Add(this.cornerRadiusTextBox);
this.groupBoxDetails.Controls.Add(this.depthBox);
this.groupBoxDetails.Controls.Add(this.flangeLabel);
this.groupBoxDetails.Controls.Add(this.labelHeight);
this.groupBoxDetails.Controls.Add(this.barSpacingTextBox);
// groupBoxList is nested here, so its Location below is measured from groupBoxDetails' client
// area.
this.groupBoxDetails.Controls.Add(this.groupBoxList);
this.groupBoxDetails.Controls.Add(this.coverLabel);
this.groupBoxDetails.Controls.Add(this.buttonEditDetails);
this.groupBoxDetails.Controls.Add(this.elasticModulusBox);
this.groupBoxDetails.Controls.Add(this.heightLabel);
this.groupBoxDetails.Controls.Add(this.firstValueBox);
this.groupBoxDetails.Controls.Add(this.labelUnit);
this.groupBoxDetails.Controls.Add(this.densityBox);
this.groupBoxDetails.Controls.Add(this.depthLabel);
// panelSelector and panelChart are bordered panels that each wrap a single combo box.
this.groupBoxDetails.Controls.Add(this.panelSelector);
this.groupBoxDetails.Controls.Add(this.labelSelector);
this.groupBoxDetails.Controls.Add(this.panelChart);
this.groupBoxDetails.Controls.Add(this.textBoxWidth);
this.groupBoxDetails.Controls.Add(this.textBoxCover);
this.groupBoxDetails.Controls.Add(this.labelCover);
this.groupBoxDetails.Controls.Add(this.labelStrength);
this.groupBoxDetails.Controls.Add(this.barDiameterTextBox);
this.groupBoxDetails.Controls.Add(this.textBoxSpacing);
this.groupBoxDetails.Controls.Add(this.areaBox);
this.groupBoxDetails.Controls.Add(this.labelRebarArea);
this.groupBoxDetails.Controls.Add(this.labelSpacing);
this.groupBoxDetails.Controls.Add(this.labelRatio);
this.groupBoxDetails.Controls.Add(this.labelSteel);
this.groupBoxDetails.Controls.Add(this.materialNameBox);
this.groupBoxDetails.Controls.Add(this.labelSteelGrade);
this.groupBoxDetails.Controls.Add(this.labelSteelNote);
// groupBoxDetails is not docked, so this Location and Size position it directly within
// splitInner.Panel1.
this.groupBoxDetails.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(5964), EmbeddedDataReader.ReadInt(5968));
this.groupBoxDetails.Margin = new System.Windows.Forms.Padding(EmbeddedDataReader.ReadInt(5972), EmbeddedDataReader.ReadInt(5976), EmbeddedDataReader.ReadInt(5980), EmbeddedDataReader.ReadInt(5984));
this.groupBoxDetails.Name = StringPool.ReadString(1923);
// Group box Padding insets the area available to docked children; the four values are read as
// left, top, right, bottom.
this.groupBoxDetails.Padding = new System.Windows.Forms.Padding(EmbeddedDataReader.ReadInt(5988), EmbeddedDataReader.ReadInt(5992), EmbeddedDataReader.ReadInt(5996), EmbeddedDataReader.ReadInt(6000));
this.groupBoxDetails.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6004), EmbeddedDataReader.ReadInt(6008));
this.groupBoxDetails.TabIndex = EmbeddedDataReader.ReadInt(6012);
this.groupBoxDetails.TabStop = EmbeddedDataReader.ReadInt(6016) != 0;
// 
// gridDataPoints
// 
this.gridDataPoints.AllowUserToResizeColumns = EmbeddedDataReader.ReadInt(6020) != 0;
this.gridDataPoints.AllowUserToResizeRows = EmbeddedDataReader.ReadInt(6024) != 0;
// In any mode other than None, the grid computes column widths itself instead of keeping assigned
// widths.
this.gridDataPoints.AutoSizeColumnsMode = (System.Windows.Forms.DataGridViewAutoSizeColumnsMode)EmbeddedDataReader.ReadInt(6028);
this.gridDataPoints.BackgroundColor = System.Drawing.Color.White;
this.gridDataPoints.ColumnHeadersHeightSizeMode = (System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode)EmbeddedDataReader.ReadInt(6032);
// The style is filled property by property and assigned to the grid only after it is complete.
dataGridViewCellStyle1.Alignment = (System.Windows.Forms.DataGridViewContentAlignment)EmbeddedDataReader.ReadInt(6036);
dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
// The two-argument Font constructor uses regular style and point units. Pool entry 1 supplies the
// family for every font built in this method, so all of them share one family.
dataGridViewCellStyle1.Font = new System.Drawing.Font(StringPool.ReadString(1), EmbeddedDataReader.ReadFloat(6040));
dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
// Selection colours equal the normal Window and ControlText colours, so a selected cell looks the
// same as an unselected one.
dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
// WrapMode is a tri-state; when it is True, long cell text wraps inside the cell instead of being
// clipped.
dataGridViewCellStyle1.WrapMode = (System.Windows.Forms.DataGridViewTriState)EmbeddedDataReader.ReadInt(6044);
this.gridDataPoints.DefaultCellStyle = dataGridViewCellStyle1;
// EditMode decides what starts cell editing, such as a keystroke, F2 or a programmatic BeginEdit
// call.
this.gridDataPoints.EditMode = (System.Windows.Forms.DataGridViewEditMode)EmbeddedDataReader.ReadInt(6048);
this.gridDataPoints.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6052), EmbeddedDataReader.ReadInt(6056));
this.gridDataPoints.Name = StringPool.ReadString(7651);
// A nonzero value shows the row header column at the left of gridDataPoints.
this.gridDataPoints.RowHeadersVisible = EmbeddedDataReader.ReadInt(6060) != 0;
// RowTemplate.Height applies to rows created after this point; the grid has no rows yet, so every
// row takes it.
this.gridDataPoints.RowTemplate.Height = EmbeddedDataReader.ReadInt(6064);
this.gridDataPoints.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6068), EmbeddedDataReader.ReadInt(6072));
this.gridDataPoints.TabIndex = EmbeddedDataReader.ReadInt(6076);
// 
// labelNote
// 
this.labelNote.AutoSize = EmbeddedDataReader.ReadInt(6080) != 0;
this.labelNote.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6084), EmbeddedDataReader.ReadInt(6088));
this.labelNote.Name = StringPool.ReadString(7662);
this.labelNote.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6092), EmbeddedDataReader.ReadInt(6096));
this.labelNote.TabIndex = EmbeddedDataReader.ReadInt(6100);
// Caption text is taken from the pool at runtime; the same pattern supplies every label caption in
// this method.
this.labelNote.Text = StringPool.ReadString(7681);
// 
// cornerRadiusTextBox
// 
this.cornerRadiusTextBox.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(6104);
this.cornerRadiusTextBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6108), EmbeddedDataReader.ReadInt(6112));
this.cornerRadiusTextBox.Name = StringPool.ReadString(7746);
this.cornerRadiusTextBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6116), EmbeddedDataReader.ReadInt(6120));
this.cornerRadiusTextBox.TabIndex = EmbeddedDataReader.ReadInt(6124);
// A TextBox holds only a string, so any numeric use of this starting value relies on parsing done
// elsewhere.
this.cornerRadiusTextBox.Text = StringPool.ReadString(7765);
// 
// depthBox
// 
this.depthBox.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(6128);
this.depthBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6132), EmbeddedDataReader.ReadInt(6136));
this.depthBox.Name = StringPool.ReadString(7772);
this.depthBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6140), EmbeddedDataReader.ReadInt(6144));
this.depthBox.TabIndex = EmbeddedDataReader.ReadInt(6148);
// depthBox starts with its own pool entry as text, separate from the label it sits beside.
this.depthBox.Text = StringPool.ReadString(7783);
// 
// flangeLabel
// 
this.flangeLabel.AutoSize = EmbeddedDataReader.ReadInt(6152) != 0;
this.flangeLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6156), EmbeddedDataReader.ReadInt(6160));
this.flangeLabel.Name = StringPool.ReadString(7788);
this.flangeLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6164), EmbeddedDataReader.ReadInt(6168));
this.flangeLabel.TabIndex = EmbeddedDataReader.ReadInt(6172);
// flangeLabel is a plain caption label; it has no event wired in this method.
this.flangeLabel.Text = StringPool.ReadString(7799);
// 
// labelHeight
// 
this.labelHeight.AutoSize = EmbeddedDataReader.ReadInt(6176) != 0;
this.labelHeight.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6180), EmbeddedDataReader.ReadInt(6184));
// labelHeight and heightLabel are two distinct labels with different pool entries for name and
// caption.
this.labelHeight.Name = StringPool.ReadString(2517);
this.labelHeight.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6188), EmbeddedDataReader.ReadInt(6192));
this.labelHeight.TabIndex = EmbeddedDataReader.ReadInt(6196);
this.labelHeight.Text = StringPool.ReadString(7908);
// 
// barSpacingTextBox
// 
this.barSpacingTextBox.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(6200);
this.barSpacingTextBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6204), EmbeddedDataReader.ReadInt(6208));
this.barSpacingTextBox.Name = StringPool.ReadString(7991);
this.barSpacingTextBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6212), EmbeddedDataReader.ReadInt(6216));
this.barSpacingTextBox.TabIndex = EmbeddedDataReader.ReadInt(6220);
// barSpacingTextBox and textBoxSpacing are separate controls with separate starting values.
this.barSpacingTextBox.Text = StringPool.ReadString(8004);
// 
// groupBoxList
// 
this.groupBoxList.Controls.Add(this.buttonAddItem);
this.groupBoxList.Controls.Add(this.materialListBox);
this.groupBoxList.Controls.Add(this.buttonRemoveItem);
this.groupBoxList.Controls.Add(this.labelListTitle);
this.groupBoxList.Controls.Add(this.buttonClearItems);
this.groupBoxList.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6224), EmbeddedDataReader.ReadInt(6228));
this.groupBoxList.Name = StringPool.ReadString(1745);
this.groupBoxList.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6232), EmbeddedDataReader.ReadInt(6236));
this.groupBoxList.TabIndex = EmbeddedDataReader.ReadInt(6240);
// TabStop is read as a flag like the others; zero leaves the group box out of Tab navigation.
this.groupBoxList.TabStop = EmbeddedDataReader.ReadInt(6244) != 0;
// 
// buttonAddItem
// 
this.buttonAddItem.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6248), EmbeddedDataReader.ReadInt(6252));
this.buttonAddItem.Name = StringPool.ReadString(1764);
this.buttonAddItem.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6256), EmbeddedDataReader.ReadInt(6260));
this.buttonAddItem.TabIndex = EmbeddedDataReader.ReadInt(6264);
this.buttonAddItem.Text = StringPool.ReadString(1783);
this.buttonAddItem.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt(6268) != 0;
// buttonAddItem's Click goes to OnMaterialSelected, while materialListBox below uses a different
// handler, OnMaterialSelected2.
this.buttonAddItem.Click += new System.EventHandler(this.OnMaterialSelected);
// 
// materialListBox
// 
this.materialListBox.Font = new System.Drawing.Font(StringPool.ReadString(1), EmbeddedDataReader.ReadFloat(6272), (System.Drawing.FontStyle)EmbeddedDataReader.ReadInt(6276), (System.Drawing.GraphicsUnit)EmbeddedDataReader.ReadInt(6280), (byte)EmbeddedDataReader.ReadInt(6284));
// FormattingEnabled lets the Format event and FormatString change how each list item is displayed.
this.materialListBox.FormattingEnabled = EmbeddedDataReader.ReadInt(6288) != 0;
// ItemHeight sets the vertical pitch of each entry in materialListBox.
this.materialListBox.ItemHeight = EmbeddedDataReader.ReadInt(6292);
this.materialListBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6296), EmbeddedDataReader.ReadInt(6300));
this.materialListBox.Name = StringPool.ReadString(1796);
this.materialListBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6304), EmbeddedDataReader.ReadInt(6308));
this.materialListBox.TabIndex = EmbeddedDataReader.ReadInt(6312);
// SelectedIndexChanged fires when code sets SelectedIndex as well as on user clicks, so code that
// changes the selection also runs OnMaterialSelected2.
this.materialListBox.SelectedIndexChanged += new System.EventHandler(this.OnMaterialSelected2);
// 
// buttonRemoveItem
// 
this.buttonRemoveItem.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6316), EmbeddedDataReader.ReadInt(6320));
this.buttonRemoveItem.Name = StringPool.ReadString(1819);
this.buttonRemoveItem.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6324), EmbeddedDataReader.ReadInt(6328));
this.buttonRemoveItem.TabIndex = EmbeddedDataReader.ReadInt(6332);
this.buttonRemoveItem.Text = StringPool.ReadString(1838);
this.buttonRemoveItem.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt(6336) != 0;
// buttonRemoveItem's Click is routed to HandleSaveClick.
this.buttonRemoveItem.Click += new System.EventHandler(this.HandleSaveClick);
// 
// labelListTitle
// 
this.labelListTitle.AutoSize = EmbeddedDataReader.ReadInt(6340) != 0;
// The title label uses the same five-argument Font form, with its own size, style, unit and
// charset slots.
this.labelListTitle.Font = new System.Drawing.Font(StringPool.ReadString(1), EmbeddedDataReader.ReadFloat(6344), (System.Drawing.FontStyle)EmbeddedDataReader.ReadInt(6348), (System.Drawing.GraphicsUnit)EmbeddedDataReader.ReadInt(6352), (byte)EmbeddedDataReader.ReadInt(6356));
this.labelListTitle.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6360), EmbeddedDataReader.ReadInt(6364));
this.labelListTitle.Name = StringPool.ReadString(1851);
this.labelListTitle.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6368), EmbeddedDataReader.ReadInt(6372));
this.labelListTitle.TabIndex = EmbeddedDataReader.ReadInt(6376);
this.labelListTitle.Text = StringPool.ReadString(1864);
// 
// buttonClearItems
// 
this.buttonClearItems.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6380), EmbeddedDataReader.ReadInt(6384));
this.buttonClearItems.Name = StringPool.ReadString(1903);
this.buttonClearItems.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6388), EmbeddedDataReader.ReadInt(6392));
this.buttonClearItems.TabIndex = EmbeddedDataReader.ReadInt(6396);
this.buttonClearItems.Text = StringPool.ReadString(1916);
this.buttonClearItems.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt(6400) != 0;
// buttonClearItems' Click is routed to AddMaterial.
this.buttonClearItems.Click += new System.EventHandler(this.AddMaterial);
// 
// coverLabel
// 
this.coverLabel.AutoSize = EmbeddedDataReader.ReadInt(6404) != 0;
this.coverLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6408), EmbeddedDataReader.ReadInt(6412));
this.coverLabel.Name = StringPool.ReadString(8009);
this.coverLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6416), EmbeddedDataReader.ReadInt(6420));
this.coverLabel.TabIndex = EmbeddedDataReader.ReadInt(6424);
// coverLabel and labelCover are different controls, each with its own caption entry.
this.coverLabel.Text = StringPool.ReadString(8020);
// 
// buttonEditDetails
// 
this.buttonEditDetails.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6428), EmbeddedDataReader.ReadInt(6432));
this.buttonEditDetails.Name = StringPool.ReadString(8125);
this.buttonEditDetails.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6436), EmbeddedDataReader.ReadInt(6440));
this.buttonEditDetails.TabIndex = EmbeddedDataReader.ReadInt(6444);
// The caption reads pool entry 2386, the same entry buttonOk uses, so both buttons show the same
// text.
this.buttonEditDetails.Text = StringPool.ReadString(2386);
this.buttonEditDetails.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt(6448) != 0;
// buttonEditDetails' Click is routed to OnCalculateClick.
this.buttonEditDetails.Click += new System.EventHandler(this.OnCalculateClick);
// 
// elasticModulusBox
// 
this.elasticModulusBox.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(6452);
this.elasticModulusBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6456), EmbeddedDataReader.ReadInt(6460));
this.elasticModulusBox.Name = StringPool.ReadString(8148);
this.elasticModulusBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6464), EmbeddedDataReader.ReadInt(6468));
this.elasticModulusBox.TabIndex = EmbeddedDataReader.ReadInt(6472);
// elasticModulusBox starts with a pool string; as with every text box here, it is text until
// parsed.
this.elasticModulusBox.Text = StringPool.ReadString(8159);
// 
// heightLabel
// 
this.heightLabel.AutoSize = EmbeddedDataReader.ReadInt(6476) != 0;
this.heightLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6480), EmbeddedDataReader.ReadInt(6484));
this.heightLabel.Name = StringPool.ReadString(8164);
this.heightLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6488), EmbeddedDataReader.ReadInt(6492));
this.heightLabel.TabIndex = EmbeddedDataReader.ReadInt(6496);
this.heightLabel.Text = StringPool.ReadString(8175);
// 
// firstValueBox
// 
this.firstValueBox.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(6500);
this.firstValueBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6504), EmbeddedDataReader.ReadInt(6508));
this.firstValueBox.Name = StringPool.ReadString(8254);
this.firstValueBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6512), EmbeddedDataReader.ReadInt(6516));
this.firstValueBox.TabIndex = EmbeddedDataReader.ReadInt(6520);
// firstValueBox's starting text comes from pool entry 3417.
this.firstValueBox.Text = StringPool.ReadString(3417);
// 
// labelUnit
// 
this.labelUnit.AutoSize = EmbeddedDataReader.ReadInt(6524) != 0;
this.labelUnit.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6528), EmbeddedDataReader.ReadInt(6532));
this.labelUnit.Name = StringPool.ReadString(8265);
this.labelUnit.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6536), EmbeddedDataReader.ReadInt(6540));
this.labelUnit.TabIndex = EmbeddedDataReader.ReadInt(6544);
this.labelUnit.Text = StringPool.ReadString(8276);
// 
// densityBox
// 
this.densityBox.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(6548);
this.densityBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6552), EmbeddedDataReader.ReadInt(6556));
this.densityBox.Name = StringPool.ReadString(8355);
this.densityBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6560), EmbeddedDataReader.ReadInt(6564));
this.densityBox.TabIndex = EmbeddedDataReader.ReadInt(6568);
// densityBox's initial text is read from its own pool entry like the other inputs.
this.densityBox.Text = StringPool.ReadString(8376);
// 
// depthLabel
// 
this.depthLabel.AutoSize = EmbeddedDataReader.ReadInt(6572) != 0;
this.depthLabel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6576), EmbeddedDataReader.ReadInt(6580));
this.depthLabel.Name = StringPool.ReadString(8383);
this.depthLabel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6584), EmbeddedDataReader.ReadInt(6588));
this.depthLabel.TabIndex = EmbeddedDataReader.ReadInt(6592);
this.depthLabel.Text = StringPool.ReadString(8400);
// 
// panelSelector
// 
this.panelSelector.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(6596);
this.panelSelector.Controls.Add(this.shapeComboBox);
this.panelSelector.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6600), EmbeddedDataReader.ReadInt(6604));
this.panelSelector.Name = StringPool.ReadString(1991);
this.panelSelector.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6608), EmbeddedDataReader.ReadInt(6612));
this.panelSelector.TabIndex = EmbeddedDataReader.ReadInt(6616);
// 
// shapeComboBox
// 
this.shapeComboBox.Dock = (System.Windows.Forms.DockStyle)EmbeddedDataReader.ReadInt(6620);
// DropDownStyle decides whether the user may type free text or only choose from the list.
this.shapeComboBox.DropDownStyle = (System.Windows.Forms.ComboBoxStyle)EmbeddedDataReader.ReadInt(6624);
this.shapeComboBox.FormattingEnabled = EmbeddedDataReader.ReadInt(6628) != 0;
// Exactly two entries are added. AddRange leaves SelectedIndex at -1, and the handler is attached
// only afterwards, so OnShapeChanged is not raised while this method runs.
this.shapeComboBox.Items.AddRange(new object[] {
StringPool.ReadString(8513),
StringPool.ReadString(8526)});
this.shapeComboBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6644), EmbeddedDataReader.ReadInt(6648));
this.shapeComboBox.Name = StringPool.ReadString(8543);
this.shapeComboBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6652), EmbeddedDataReader.ReadInt(6656));
this.shapeComboBox.TabIndex = EmbeddedDataReader.ReadInt(6660);
// From here on, every selection change in shapeComboBox, whether made by the user or by code,
// calls OnShapeChanged.
this.shapeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnShapeChanged);
// 
// labelSelector
// 
this.labelSelector.AutoSize = EmbeddedDataReader.ReadInt(6664) != 0;
this.labelSelector.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6668), EmbeddedDataReader.ReadInt(6672));
this.labelSelector.Name = StringPool.ReadString(8562);
this.labelSelector.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6676), EmbeddedDataReader.ReadInt(6680));
this.labelSelector.TabIndex = EmbeddedDataReader.ReadInt(6684);
this.labelSelector.Text = StringPool.ReadString(8577);
// 
// panelChart
// 
this.panelChart.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(6688);
this.panelChart.Controls.Add(this.comboBoxChartType);
this.panelChart.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6692), EmbeddedDataReader.ReadInt(6696));
this.panelChart.Name = StringPool.ReadString(1942);
this.panelChart.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6700), EmbeddedDataReader.ReadInt(6704));
this.panelChart.TabIndex = EmbeddedDataReader.ReadInt(6708);
// 
// comboBoxChartType
// 
this.comboBoxChartType.Dock = (System.Windows.Forms.DockStyle)EmbeddedDataReader.ReadInt(6712);
this.comboBoxChartType.DropDownStyle = (System.Windows.Forms.ComboBoxStyle)EmbeddedDataReader.ReadInt(6716);
// DropDownWidth can exceed the control's own width, letting the open list be wider than the box.
this.comboBoxChartType.DropDownWidth = EmbeddedDataReader.ReadInt(6720);
this.comboBoxChartType.FormattingEnabled = EmbeddedDataReader.ReadInt(6724) != 0;
// The chart-type combo receives a single entry.
this.comboBoxChartType.Items.AddRange(new object[] {
StringPool.ReadString(8658)});
this.comboBoxChartType.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6736), EmbeddedDataReader.ReadInt(6740));
this.comboBoxChartType.Name = StringPool.ReadString(8691);
this.comboBoxChartType.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6744), EmbeddedDataReader.ReadInt(6748));
this.comboBoxChartType.TabIndex = EmbeddedDataReader.ReadInt(6752);
// 
// textBoxWidth
// 
this.textBoxWidth.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(6756);
this.textBoxWidth.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6760), EmbeddedDataReader.ReadInt(6764));
this.textBoxWidth.Name = StringPool.ReadString(8716);
this.textBoxWidth.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6768), EmbeddedDataReader.ReadInt(6772));
this.textBoxWidth.TabIndex = EmbeddedDataReader.ReadInt(6776);
// textBoxWidth's starting text comes from pool entry 2196.
this.textBoxWidth.Text = StringPool.ReadString(2196);
// 
// textBoxCover
// 
this.textBoxCover.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(6780);
this.textBoxCover.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6784), EmbeddedDataReader.ReadInt(6788));
this.textBoxCover.Name = StringPool.ReadString(8727);
this.textBoxCover.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6792), EmbeddedDataReader.ReadInt(6796));
this.textBoxCover.TabIndex = EmbeddedDataReader.ReadInt(6800);
this.textBoxCover.Text = StringPool.ReadString(8740);
// 
// labelCover
// 
this.labelCover.AutoSize = EmbeddedDataReader.ReadInt(6804) != 0;
this.labelCover.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6808), EmbeddedDataReader.ReadInt(6812));
this.labelCover.Name = StringPool.ReadString(4050);
this.labelCover.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6816), EmbeddedDataReader.ReadInt(6820));
this.labelCover.TabIndex = EmbeddedDataReader.ReadInt(6824);
this.labelCover.Text = StringPool.ReadString(8749);
// 
// labelStrength
// 
this.labelStrength.AutoSize = EmbeddedDataReader.ReadInt(6828) != 0;
this.labelStrength.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6832), EmbeddedDataReader.ReadInt(6836));
this.labelStrength.Name = StringPool.ReadString(2048);
this.labelStrength.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6840), EmbeddedDataReader.ReadInt(6844));
this.labelStrength.TabIndex = EmbeddedDataReader.ReadInt(6848);
this.labelStrength.Text = StringPool.ReadString(8810);
// 
// barDiameterTextBox
// 
this.barDiameterTextBox.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(6852);
this.barDiameterTextBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6856), EmbeddedDataReader.ReadInt(6860));
this.barDiameterTextBox.Name = StringPool.ReadString(8899);
this.barDiameterTextBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6864), EmbeddedDataReader.ReadInt(6868));
this.barDiameterTextBox.TabIndex = EmbeddedDataReader.ReadInt(6872);
// barDiameterTextBox gets its initial text from its own pool entry.
this.barDiameterTextBox.Text = StringPool.ReadString(8918);
// 
// textBoxSpacing
// 
this.textBoxSpacing.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(6876);
this.textBoxSpacing.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6880), EmbeddedDataReader.ReadInt(6884));
this.textBoxSpacing.Name = StringPool.ReadString(8927);
this.textBoxSpacing.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6888), EmbeddedDataReader.ReadInt(6892));
this.textBoxSpacing.TabIndex = EmbeddedDataReader.ReadInt(6896);
this.textBoxSpacing.Text = StringPool.ReadString(8946);
// 
// areaBox
// 
this.areaBox.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(6900);
this.areaBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6904), EmbeddedDataReader.ReadInt(6908));
this.areaBox.Name = StringPool.ReadString(8955);
this.areaBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6912), EmbeddedDataReader.ReadInt(6916));
this.areaBox.TabIndex = EmbeddedDataReader.ReadInt(6920);
// areaBox's starting text comes from pool entry 2160.
this.areaBox.Text = StringPool.ReadString(2160);
// 
// labelRebarArea
// 
this.labelRebarArea.AutoSize = EmbeddedDataReader.ReadInt(6924) != 0;
this.labelRebarArea.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6928), EmbeddedDataReader.ReadInt(6932));
this.labelRebarArea.Name = StringPool.ReadString(2203);
this.labelRebarArea.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6936), EmbeddedDataReader.ReadInt(6940));
this.labelRebarArea.TabIndex = EmbeddedDataReader.ReadInt(6944);
this.labelRebarArea.Text = StringPool.ReadString(8966);
// 
// labelSpacing
// 
this.labelSpacing.AutoSize = EmbeddedDataReader.ReadInt(6948) != 0;
this.labelSpacing.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6952), EmbeddedDataReader.ReadInt(6956));
this.labelSpacing.Name = StringPool.ReadString(2267);
this.labelSpacing.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6960), EmbeddedDataReader.ReadInt(6964));
this.labelSpacing.TabIndex = EmbeddedDataReader.ReadInt(6968);
this.labelSpacing.Text = StringPool.ReadString(9065);
// 
// labelRatio
// 
this.labelRatio.AutoSize = EmbeddedDataReader.ReadInt(6972) != 0;
this.labelRatio.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(6976), EmbeddedDataReader.ReadInt(6980));
this.labelRatio.Name = StringPool.ReadString(2309);
this.labelRatio.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(6984), EmbeddedDataReader.ReadInt(6988));
this.labelRatio.TabIndex = EmbeddedDataReader.ReadInt(6992);
this.labelRatio.Text = StringPool.ReadString(9112);
// 
// labelSteel
// 
this.labelSteel.AutoSize = EmbeddedDataReader.ReadInt(6996) != 0;
this.labelSteel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(7000), EmbeddedDataReader.ReadInt(7004));
this.labelSteel.Name = StringPool.ReadString(2434);
this.labelSteel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(7008), EmbeddedDataReader.ReadInt(7012));
this.labelSteel.TabIndex = EmbeddedDataReader.ReadInt(7016);
this.labelSteel.Text = StringPool.ReadString(9211);
// 
// materialNameBox
// 
this.materialNameBox.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(7020);
this.materialNameBox.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(7024), EmbeddedDataReader.ReadInt(7028));
this.materialNameBox.Name = StringPool.ReadString(2460);
this.materialNameBox.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(7032), EmbeddedDataReader.ReadInt(7036));
this.materialNameBox.TabIndex = EmbeddedDataReader.ReadInt(7040);
this.materialNameBox.Tag = "";
// 
// labelSteelGrade
// 
this.labelSteelGrade.AutoSize = EmbeddedDataReader.ReadInt(7044) != 0;
this.labelSteelGrade.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(7048), EmbeddedDataReader.ReadInt(7052));
this.labelSteelGrade.Name = StringPool.ReadString(2475);
this.labelSteelGrade.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(7056), EmbeddedDataReader.ReadInt(7060));
this.labelSteelGrade.TabIndex = EmbeddedDataReader.ReadInt(7064);
this.labelSteelGrade.Text = StringPool.ReadString(9222);
// 
// labelSteelNote
// 
this.labelSteelNote.AutoSize = EmbeddedDataReader.ReadInt(7068) != 0;
// labelSteelNote uses the five-argument Font, so its style, unit and charset come from their own
// slots.
this.labelSteelNote.Font = new System.Drawing.Font(StringPool.ReadString(1), EmbeddedDataReader.ReadFloat(7072), (System.Drawing.FontStyle)EmbeddedDataReader.ReadInt(7076), (System.Drawing.GraphicsUnit)EmbeddedDataReader.ReadInt(7080), (byte)EmbeddedDataReader.ReadInt(7084));
this.labelSteelNote.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(7088), EmbeddedDataReader.ReadInt(7092));
this.labelSteelNote.Name = StringPool.ReadString(2579);
this.labelSteelNote.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(7096), EmbeddedDataReader.ReadInt(7100));
this.labelSteelNote.TabIndex = EmbeddedDataReader.ReadInt(7104);
this.labelSteelNote.Text = StringPool.ReadString(2592);
// 
// splitDetails
// 
this.splitDetails.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(7108);
this.splitDetails.Dock = (System.Windows.Forms.DockStyle)EmbeddedDataReader.ReadInt(7112);
// As with splitInner, FixedPanel picks the panel that keeps its size when splitDetails is resized.
this.splitDetails.FixedPanel = (System.Windows.Forms.FixedPanel)EmbeddedDataReader.ReadInt(7116);
this.splitDetails.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(7120), EmbeddedDataReader.ReadInt(7124));
this.splitDetails.Margin = new System.Windows.Forms.Padding(EmbeddedDataReader.ReadInt(7128), EmbeddedDataReader.ReadInt(7132), EmbeddedDataReader.ReadInt(7136), EmbeddedDataReader.ReadInt(7140));
this.splitDetails.Name = StringPool.ReadString(2635);
// 
// splitDetails.Panel1
// 
this.splitDetails.Panel1.BackColor = System.Drawing.SystemColors.Control;
// gridRebarTable is added before buttonOk, so the grid sits above the button in z-order wherever
// the two overlap.
this.splitDetails.Panel1.Controls.Add(this.gridRebarTable);
this.splitDetails.Panel1.Controls.Add(this.buttonOk);
// 
// splitDetails.Panel2
// 
this.splitDetails.Panel2.BackColor = System.Drawing.SystemColors.Control;
// chartControl is the sole child of Panel2, which lets it take all of that panel when docked.
this.splitDetails.Panel2.Controls.Add(this.chartControl);
this.splitDetails.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(7144), EmbeddedDataReader.ReadInt(7148));
// As with splitOuter, Size is set before SplitterDistance so the distance is checked against the
// final size.
this.splitDetails.SplitterDistance = EmbeddedDataReader.ReadInt(7152);
this.splitDetails.SplitterWidth = EmbeddedDataReader.ReadInt(7156);
this.splitDetails.TabIndex = EmbeddedDataReader.ReadInt(7160);
// 
// gridRebarTable
// 
this.gridRebarTable.AllowUserToAddRows = EmbeddedDataReader.ReadInt(7164) != 0;
this.gridRebarTable.AllowUserToDeleteRows = EmbeddedDataReader.ReadInt(7168) != 0;
this.gridRebarTable.AllowUserToResizeColumns = EmbeddedDataReader.ReadInt(7172) != 0;
this.gridRebarTable.AllowUserToResizeRows = EmbeddedDataReader.ReadInt(7176) != 0;
this.gridRebarTable.AutoSizeColumnsMode = (System.Windows.Forms.DataGridViewAutoSizeColumnsMode)EmbeddedDataReader.ReadInt(7180);
this.gridRebarTable.BackgroundColor = System.Drawing.Color.White;
this.gridRebarTable.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedDataReader.ReadInt(7184);
this.gridRebarTable.ColumnHeadersHeightSizeMode = (System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode)EmbeddedDataReader.ReadInt(7188);
// If docked, the grid fills or edges Panel1 during layout and the Location and Size below become
// starting values.
this.gridRebarTable.Dock = (System.Windows.Forms.DockStyle)EmbeddedDataReader.ReadInt(7192);
// GridColor draws the cell borders in the system ControlLight colour.
this.gridRebarTable.GridColor = System.Drawing.SystemColors.ControlLight;
this.gridRebarTable.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(7196), EmbeddedDataReader.ReadInt(7200));
this.gridRebarTable.Name = StringPool.ReadString(2666);
// A nonzero ReadOnly blocks user editing of every cell, but CellClick is still raised.
this.gridRebarTable.ReadOnly = EmbeddedDataReader.ReadInt(7204) != 0;
// When RowHeadersWidthSizeMode, set on the next line, is an automatic mode, the grid recalculates
// the header width and overrides this value.
this.gridRebarTable.RowHeadersWidth = EmbeddedDataReader.ReadInt(7208);
this.gridRebarTable.RowHeadersWidthSizeMode = (System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode)EmbeddedDataReader.ReadInt(7212);
// As with gridDataPoints, the template height applies to rows added later, which is all of them.
this.gridRebarTable.RowTemplate.Height = EmbeddedDataReader.ReadInt(7216);
this.gridRebarTable.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(7220), EmbeddedDataReader.ReadInt(7224));
this.gridRebarTable.TabIndex = EmbeddedDataReader.ReadInt(7228);
// CellClick also fires for header clicks, with RowIndex or ColumnIndex equal to -1, and
// OnResultsCellClick receives those indexes too.
this.gridRebarTable.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnResultsCellClick);
// 
// buttonOk
// 
this.buttonOk.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(7232), EmbeddedDataReader.ReadInt(7236));
this.buttonOk.Name = StringPool.ReadString(2371);
this.buttonOk.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(7240), EmbeddedDataReader.ReadInt(7244));
this.buttonOk.TabIndex = EmbeddedDataReader.ReadInt(7248);
this.buttonOk.Text = StringPool.ReadString(2386);
this.buttonOk.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt(7252) != 0;
// 
// chartControl
// 
this.chartControl.Dock = (System.Windows.Forms.DockStyle)EmbeddedDataReader.ReadInt(7256);
this.chartControl.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(7260), EmbeddedDataReader.ReadInt(7264));
this.chartControl.Margin = new System.Windows.Forms.Padding(EmbeddedDataReader.ReadInt(7268), EmbeddedDataReader.ReadInt(7272), EmbeddedDataReader.ReadInt(7276), EmbeddedDataReader.ReadInt(7280));
this.chartControl.Name = StringPool.ReadString(2681);
// ScrollGrace and the six scroll limits are doubles stored in 8-byte slots: 7284, 7292 and so on
// up to 7332. The next int is read at 7340, which is 7332 plus 8. In ZedGraph these values bound
// the range the scroll bars cover, and Y2 refers to the secondary axis.
this.chartControl.ScrollGrace = EmbeddedDataReader.ReadDouble(7284);
this.chartControl.ScrollMaxX = EmbeddedDataReader.ReadDouble(7292);
this.chartControl.ScrollMaxY = EmbeddedDataReader.ReadDouble(7300);
this.chartControl.ScrollMaxY2 = EmbeddedDataReader.ReadDouble(7308);
this.chartControl.ScrollMinX = EmbeddedDataReader.ReadDouble(7316);
this.chartControl.ScrollMinY = EmbeddedDataReader.ReadDouble(7324);
this.chartControl.ScrollMinY2 = EmbeddedDataReader.ReadDouble(7332);
this.chartControl.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(7340), EmbeddedDataReader.ReadInt(7344));
this.chartControl.TabIndex = EmbeddedDataReader.ReadInt(7348);
// 
// buttonCancel
// 
this.buttonCancel.Anchor = (System.Windows.Forms.AnchorStyles)EmbeddedDataReader.ReadInt(7352);
this.buttonCancel.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(7356), EmbeddedDataReader.ReadInt(7360));
this.buttonCancel.Name = StringPool.ReadString(2714);
this.buttonCancel.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(7364), EmbeddedDataReader.ReadInt(7368));
this.buttonCancel.TabIndex = EmbeddedDataReader.ReadInt(7372);
this.buttonCancel.Text = StringPool.ReadString(2725);
this.buttonCancel.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt(7376) != 0;
// buttonCancel's Click is routed to HandleEditingChanged.
this.buttonCancel.Click += new System.EventHandler(this.HandleEditingChanged);
// 
// buttonApply
// 
this.buttonApply.Anchor = (System.Windows.Forms.AnchorStyles)EmbeddedDataReader.ReadInt(7380);
this.buttonApply.Location = new System.Drawing.Point(EmbeddedDataReader.ReadInt(7384), EmbeddedDataReader.ReadInt(7388));
this.buttonApply.Name = StringPool.ReadString(2738);
this.buttonApply.Size = new System.Drawing.Size(EmbeddedDataReader.ReadInt(7392), EmbeddedDataReader.ReadInt(7396));
this.buttonApply.TabIndex = EmbeddedDataReader.ReadInt(7400);
this.buttonApply.Text = StringPool.ReadString(2749);
this.buttonApply.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt(7404) != 0;
// buttonApply's Click is routed to HandleMaterialsChanged.
this.buttonApply.Click += new System.EventHandler(this.HandleMaterialsChanged);
// 
// FrmMaterialConfinedConcreteRect
// 
this.AutoScaleDimensions = new System.Drawing.SizeF(EmbeddedDataReader.ReadFloat(7408), EmbeddedDataReader.ReadFloat(7412));
this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)EmbeddedDataReader.ReadInt(7416);
// ClientSize excludes the title bar and borders, so the outer window ends up larger than this
// size.
this.ClientSize = new System.Drawing.Size(EmbeddedDataReader.ReadInt(7420), EmbeddedDataReader.ReadInt(7424));
// Adding splitOuter attaches the whole control tree to the form in one call while the form's
// layout is still suspended.
this.Controls.Add(this.splitOuter);
this.Name = StringPool.ReadString(9277);
// The window title comes from the pool, like every caption in this method.
this.Text = StringPool.ReadString(9340);
// ResumeLayout's flag, read separately for each container, decides whether pending layout runs
// immediately; zero only re-enables layout for later.
this.splitOuter.Panel1.ResumeLayout(EmbeddedDataReader.ReadInt(7428) != 0);
this.splitOuter.Panel2.ResumeLayout(EmbeddedDataReader.ReadInt(7432) != 0);
this.splitOuter.ResumeLayout(EmbeddedDataReader.ReadInt(7436) != 0);
this.splitInner.Panel1.ResumeLayout(EmbeddedDataReader.ReadInt(7440) != 0);
this.splitInner.Panel2.ResumeLayout(EmbeddedDataReader.ReadInt(7444) != 0);
this.splitInner.ResumeLayout(EmbeddedDataReader.ReadInt(7448) != 0);
this.groupBoxDetails.ResumeLayout(EmbeddedDataReader.ReadInt(7452) != 0);
// PerformLayout forces a layout of groupBoxDetails whatever flag its ResumeLayout read.
this.groupBoxDetails.PerformLayout();
((System.ComponentModel.ISupportInitialize)(this.gridDataPoints)).EndInit();
// The statement before this one ends gridDataPoints' ISupportInitialize phase, applying the
// property values deferred since BeginInit.
this.groupBoxList.ResumeLayout(EmbeddedDataReader.ReadInt(7456) != 0);
this.groupBoxList.PerformLayout();
this.panelSelector.ResumeLayout(EmbeddedDataReader.ReadInt(7460) != 0);
this.panelChart.ResumeLayout(EmbeddedDataReader.ReadInt(7464) != 0);
this.splitDetails.Panel1.ResumeLayout(EmbeddedDataReader.ReadInt(7468) != 0);
this.splitDetails.Panel2.ResumeLayout(EmbeddedDataReader.ReadInt(7472) != 0);
this.splitDetails.ResumeLayout(EmbeddedDataReader.ReadInt(7476) != 0);
((System.ComponentModel.ISupportInitialize)(this.gridRebarTable)).EndInit();
// Resuming the form last lets layout requests queued during construction run now when the flag is
// nonzero, or at the next layout trigger otherwise.
this.ResumeLayout(EmbeddedDataReader.ReadInt(7480) != 0);

}
    }
}
