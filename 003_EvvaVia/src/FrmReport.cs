/*
 * A dialog that shows a report built from the state of its owning main form. Each time the dialog
 * becomes visible, SetFileToForm clears the report control and fills it from the owner: the
 * drawing, the general grid's table, chart data, project info, beam width, slab thickness, a file
 * name and the unit setting. It then calls PrepareData. The grid table goes through Table2Table,
 * which first calls SetReportTitle to fill the shared reportTitleStr list for the owner's unit.
 * Table2Table then tags each row with that row's label. Two buttons print the report or render it
 * to an image file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DalbeTec;
using DalbeTec.UI;
using Singletons;

namespace EvvaVia
{
	public class FrmReport : FrmBaseDialog
	{
		public FrmReport()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-style layout: a split container with a fixed 40-pixel top strip holds the save
		/// and print buttons. Its scrolling lower panel holds the report beside a 225-pixel picture
		/// box docked left. Names and captions come from StringPool by index, and the report starts
		/// with empty project info and Kip_Feet until SetFileToForm overwrites them.
		/// </summary>
		private void InitializeComponent()
		{
			ProjectInfo projectInfo1 = new ProjectInfo();
			this.button3 = new Button();
			this.splitContainer1 = new SplitContainer();
			this.btnSaveReport = new Button();
			this.custReport1 = new CustReport();
			this.pictureBxGraph = new PictureBox();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((ISupportInitialize)this.pictureBxGraph).BeginInit();
			base.SuspendLayout();
			this.button3.FlatAppearance.BorderColor = SystemColors.Control;
			this.button3.FlatStyle = FlatStyle.Flat;
			this.button3.Image = Properties.Resources.print;
			this.button3.ImageAlign = ContentAlignment.MiddleLeft;
			this.button3.Location = new Point(96, 6);
			this.button3.Name = StringPool.ReadString(7443);
			this.button3.Size = new Size(80, 26);
			this.button3.TabIndex = 1;
			this.button3.Text = StringPool.ReadString(11010);
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += this.button3_Click;
			this.splitContainer1.BorderStyle = BorderStyle.FixedSingle;
			this.splitContainer1.Dock = DockStyle.Fill;
			this.splitContainer1.IsSplitterFixed = true;
			this.splitContainer1.Location = new Point(0, 0);
			this.splitContainer1.Name = StringPool.ReadString(1714);
			this.splitContainer1.Orientation = Orientation.Horizontal;
			this.splitContainer1.Panel1.BackColor = SystemColors.Control;
			this.splitContainer1.Panel1.Controls.Add(this.btnSaveReport);
			this.splitContainer1.Panel1.Controls.Add(this.button3);
			this.splitContainer1.Panel2.AutoScroll = true;
			this.splitContainer1.Panel2.Controls.Add(this.custReport1);
			this.splitContainer1.Panel2.Controls.Add(this.pictureBxGraph);
			this.splitContainer1.Size = new Size(964, 752);
			this.splitContainer1.SplitterDistance = 40;
			this.splitContainer1.SplitterWidth = 5;
			this.splitContainer1.TabIndex = 3;
			this.btnSaveReport.FlatAppearance.BorderColor = SystemColors.Control;
			this.btnSaveReport.FlatStyle = FlatStyle.Flat;
			this.btnSaveReport.Image = Properties.Resources.save;
			this.btnSaveReport.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnSaveReport.Location = new Point(10, 6);
			this.btnSaveReport.Name = StringPool.ReadString(11021);
			this.btnSaveReport.Size = new Size(80, 26);
			this.btnSaveReport.TabIndex = 0;
			this.btnSaveReport.Text = StringPool.ReadString(5830);
			this.btnSaveReport.UseVisualStyleBackColor = false;
			this.btnSaveReport.Click += this.btnSaveReport_Click;
			this.custReport1.BackColor = Color.White;
			this.custReport1.SlabThick = null;
			this.custReport1.BeamWidth = null;
			this.custReport1.DtGeneral = null;
			this.custReport1.FileName = StringPool.ReadString(11036);
			this.custReport1.Font = new Font(StringPool.ReadString(11053), 9f);
			this.custReport1.IsShowBottomText = true;
			this.custReport1.Location = new Point(225, 0);
			this.custReport1.Margin = new Padding(4, 4, 4, 4);
			this.custReport1.Name = StringPool.ReadString(11084);
			projectInfo1.Company = "";
			projectInfo1.Engineer = "";
			projectInfo1.Project = "";
			this.custReport1.ProjectInfos = projectInfo1;
			this.custReport1.ReportUnit = UnitSystemWidthNexuiz.Kip_Feet;
			this.custReport1.Size = new Size(714, 1300);
			this.custReport1.SystemName = StringPool.ReadString(11107);
			this.custReport1.TabIndex = 0;
			this.pictureBxGraph.BackColor = Color.White;
			this.pictureBxGraph.Dock = DockStyle.Left;
			this.pictureBxGraph.Location = new Point(0, 0);
			this.pictureBxGraph.Name = StringPool.ReadString(7521);
			this.pictureBxGraph.Size = new Size(225, 462);
			this.pictureBxGraph.TabIndex = 5;
			this.pictureBxGraph.TabStop = false;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.AutoScroll = true;
			this.BackColor = Color.White;
			base.ClientSize = new Size(964, 752);
			base.Controls.Add(this.splitContainer1);
			this.Font = new Font(StringPool.ReadString(1), 9f);
			base.Name = StringPool.ReadString(11176);
			this.Text = StringPool.ReadString(11195);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			((ISupportInitialize)this.pictureBxGraph).EndInit();
			base.ResumeLayout(false);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// Loading here rather than in OnLoad refreshes the report from the owner's current
			// state on every showing; hiding also raises this event but loads nothing.
			if (base.Visible)
			{
				this.SetFileToForm();
			}
		}

		private void SetFileToForm()
		{
			// Clear runs before the owner check, so with no owner the report is cleared and
			// PrepareData still runs without any owner data.
			this.custReport1.Clear();
			// Owner must be null or a FrmMain; a null owner skips loading, and any other form type
			// makes the cast throw.
			if (((FrmMain)base.Owner) != null)
			{
				((FrmMain)base.Owner).cadControl2.CopyTo(this.custReport1.cadControl1);
				// The as cast gives null when the grid is not bound to a DataTable, and
				// Table2Table then passes null on to DtGeneral.
				DataTable tbl = ((FrmMain)base.Owner).dgvGenaral.DataSource as DataTable;
				this.custReport1.DtGeneral = this.Table2Table(tbl);
				((FrmMain)base.Owner).LoadReportChartData(this.custReport1.ZedChart);
				// A new ProjectInfo is built from the owner's three values rather than assigning
				// the owner's object.
				this.custReport1.ProjectInfos = new ProjectInfo(((FrmMain)base.Owner).cadControl1.ProjectInfo.Project, ((FrmMain)base.Owner).cadControl1.ProjectInfo.Company, ((FrmMain)base.Owner).cadControl1.ProjectInfo.Engineer);
				this.custReport1.BeamWidth = ((FrmMain)base.Owner).beamWidth;
				this.custReport1.SlabThick = ((FrmMain)base.Owner).slabThick;
				string value = ((FrmMain)base.Owner).OpenedFilePath;
				string imageName = StringPool.ReadString(11208);
				// Uses the opened project file's name without its extension as the report file
				// name. If the file does not exist, a pooled default name is used instead.
				if (File.Exists(value))
				{
					FileInfo fileInfo = new FileInfo(value);
					// Strips the extension by length, e.g. "Span.dat" (8 characters) minus ".dat"
					// (4) keeps "Span"; a name with no extension has an empty Extension and is
					// kept whole.
					imageName = fileInfo.Name.Substring(0, fileInfo.Name.Length - fileInfo.Extension.Length);
				}
				this.custReport1.FileName = imageName;
				this.custReport1.ReportUnit = ((FrmMain)base.Owner).Unit;
			}
			// PrepareData runs last, after every report property above has been set.
			this.custReport1.PrepareData();
		}

		/// <summary>
		/// Builds a new table with the source's column names and at most one row per label. Only
		/// columns 0 and 1 are read, so both tables need at least two columns or the indexers
		/// throw.
		/// </summary>
		private DataTable Table2Table(DataTable tbl)
		{
			if (tbl == null)
			{
				return null;
			}
			DataTable dataTable = new DataTable();
			foreach (object obj in tbl.Columns)
			{
				DataColumn dataColumn = (DataColumn)obj;
				// Columns.Add with only a name creates string columns, so every copied value is
				// stored as text.
				dataTable.Columns.Add(dataColumn.ColumnName);
			}
			// Labels depend on the owner's unitSystem and must be rebuilt before the row loop
			// reads them. This needs a FrmMain owner, which SetFileToForm checks before calling
			// here.
			this.SetReportTitle();
			// Starting at -1 and incrementing at the top of the loop makes the first row index 0.
			int num = -1;
			foreach (DataRow dataRow in tbl.Rows)
			{
				num += 1;
				// Row n (counting from 0) takes label reportTitleStr[n]. The loop stops once n
				// passes the list's last index, so with nine labels at most nine rows are copied
				// and any further source rows are dropped. An empty label list copies no rows.
				if (num > this.reportTitleStr.Count - 1)
				{
					break;
				}
				string value = dataRow[0].ToString();
				// Inserting at Length appends, so column 0 becomes the source text, a pooled
				// separator, the row's label and a pooled closing string, in that order.
				value = value.Insert(value.Length, StringPool.ReadString(11225));
				value = value.Insert(value.Length, this.reportTitleStr[num]);
				value = value.Insert(value.Length, StringPool.ReadString(11228));
				DataRow dataRow2 = dataTable.NewRow();
				dataRow2[0] = value;
				// Column 1 is copied as its text unchanged, with no label added.
				dataRow2[1] = dataRow[1].ToString();
				dataTable.Rows.Add(dataRow2);
			}
			return dataTable;
		}

		/// <summary>
		/// Each named unit adds nine labels in one pattern. Position 0 is shared by the two Kip,
		/// two KN, two LB and two N cases. Positions 1 and 7 match, and so do 2 and 3, and these
		/// follow the length part (Inch, Feet, MM, M). Position 4 differs per case, and positions
		/// 5, 6 and 8 use one pooled string in every case.
		/// </summary>
		private void SetReportTitle()
		{
			// The list is a field reused on every showing; without clearing, labels would pile up
			// and rows would pick up the previous unit's labels.
			this.reportTitleStr.Clear();
			switch (((FrmMain)base.Owner).Unit)
			{
			case UnitSystemWidthNexuiz.Kip_Inch:
				this.reportTitleStr.Add(StringPool.ReadString(11245));
				this.reportTitleStr.Add(StringPool.ReadString(11260));
				this.reportTitleStr.Add(StringPool.ReadString(11279));
				this.reportTitleStr.Add(StringPool.ReadString(11279));
				this.reportTitleStr.Add(StringPool.ReadString(11292));
				this.reportTitleStr.Add(StringPool.ReadString(11313));
				this.reportTitleStr.Add(StringPool.ReadString(11313));
				this.reportTitleStr.Add(StringPool.ReadString(11260));
				this.reportTitleStr.Add(StringPool.ReadString(11313));
				return;
			case UnitSystemWidthNexuiz.Kip_Feet:
				this.reportTitleStr.Add(StringPool.ReadString(11245));
				this.reportTitleStr.Add(StringPool.ReadString(11324));
				this.reportTitleStr.Add(StringPool.ReadString(11343));
				this.reportTitleStr.Add(StringPool.ReadString(11343));
				this.reportTitleStr.Add(StringPool.ReadString(11356));
				this.reportTitleStr.Add(StringPool.ReadString(11313));
				this.reportTitleStr.Add(StringPool.ReadString(11313));
				this.reportTitleStr.Add(StringPool.ReadString(11324));
				this.reportTitleStr.Add(StringPool.ReadString(11313));
				return;
			case UnitSystemWidthNexuiz.KN_MM:
				this.reportTitleStr.Add(StringPool.ReadString(11377));
				this.reportTitleStr.Add(StringPool.ReadString(11390));
				this.reportTitleStr.Add(StringPool.ReadString(11407));
				this.reportTitleStr.Add(StringPool.ReadString(11407));
				this.reportTitleStr.Add(StringPool.ReadString(11418));
				this.reportTitleStr.Add(StringPool.ReadString(11313));
				this.reportTitleStr.Add(StringPool.ReadString(11313));
				this.reportTitleStr.Add(StringPool.ReadString(11390));
				this.reportTitleStr.Add(StringPool.ReadString(11313));
				return;
			case UnitSystemWidthNexuiz.KN_M:
				this.reportTitleStr.Add(StringPool.ReadString(11377));
				this.reportTitleStr.Add(StringPool.ReadString(11435));
				this.reportTitleStr.Add(StringPool.ReadString(11454));
				this.reportTitleStr.Add(StringPool.ReadString(11454));
				this.reportTitleStr.Add(StringPool.ReadString(11467));
				this.reportTitleStr.Add(StringPool.ReadString(11313));
				this.reportTitleStr.Add(StringPool.ReadString(11313));
				this.reportTitleStr.Add(StringPool.ReadString(11435));
				this.reportTitleStr.Add(StringPool.ReadString(11313));
				return;
			case UnitSystemWidthNexuiz.LB_Inch:
				this.reportTitleStr.Add(StringPool.ReadString(11486));
				this.reportTitleStr.Add(StringPool.ReadString(11260));
				this.reportTitleStr.Add(StringPool.ReadString(11279));
				this.reportTitleStr.Add(StringPool.ReadString(11279));
				this.reportTitleStr.Add(StringPool.ReadString(11499));
				this.reportTitleStr.Add(StringPool.ReadString(11313));
				this.reportTitleStr.Add(StringPool.ReadString(11313));
				this.reportTitleStr.Add(StringPool.ReadString(11260));
				this.reportTitleStr.Add(StringPool.ReadString(11313));
				return;
			case UnitSystemWidthNexuiz.LB_Feet:
				this.reportTitleStr.Add(StringPool.ReadString(11486));
				this.reportTitleStr.Add(StringPool.ReadString(11324));
				this.reportTitleStr.Add(StringPool.ReadString(11343));
				this.reportTitleStr.Add(StringPool.ReadString(11343));
				this.reportTitleStr.Add(StringPool.ReadString(11518));
				this.reportTitleStr.Add(StringPool.ReadString(11313));
				this.reportTitleStr.Add(StringPool.ReadString(11313));
				this.reportTitleStr.Add(StringPool.ReadString(11324));
				this.reportTitleStr.Add(StringPool.ReadString(11313));
				return;
			case UnitSystemWidthNexuiz.N_MM:
				this.reportTitleStr.Add(StringPool.ReadString(11537));
				this.reportTitleStr.Add(StringPool.ReadString(11390));
				this.reportTitleStr.Add(StringPool.ReadString(11407));
				this.reportTitleStr.Add(StringPool.ReadString(11407));
				this.reportTitleStr.Add(StringPool.ReadString(11548));
				this.reportTitleStr.Add(StringPool.ReadString(11313));
				this.reportTitleStr.Add(StringPool.ReadString(11313));
				this.reportTitleStr.Add(StringPool.ReadString(11390));
				this.reportTitleStr.Add(StringPool.ReadString(11313));
				return;
			case UnitSystemWidthNexuiz.N_M:
				this.reportTitleStr.Add(StringPool.ReadString(11537));
				this.reportTitleStr.Add(StringPool.ReadString(11435));
				this.reportTitleStr.Add(StringPool.ReadString(11454));
				this.reportTitleStr.Add(StringPool.ReadString(11454));
				this.reportTitleStr.Add(StringPool.ReadString(11563));
				this.reportTitleStr.Add(StringPool.ReadString(11313));
				this.reportTitleStr.Add(StringPool.ReadString(11313));
				this.reportTitleStr.Add(StringPool.ReadString(11435));
				this.reportTitleStr.Add(StringPool.ReadString(11313));
				return;
			// None adds no labels, leaving the list empty, so Table2Table copies no rows for
			// this unit setting.
			case UnitSystemWidthNexuiz.None:
				break;
			// Any other unit setting uses the same nine labels as Kip_Feet.
			default:
				this.reportTitleStr.Add(StringPool.ReadString(11245));
				this.reportTitleStr.Add(StringPool.ReadString(11324));
				this.reportTitleStr.Add(StringPool.ReadString(11343));
				this.reportTitleStr.Add(StringPool.ReadString(11343));
				this.reportTitleStr.Add(StringPool.ReadString(11356));
				this.reportTitleStr.Add(StringPool.ReadString(11313));
				this.reportTitleStr.Add(StringPool.ReadString(11313));
				this.reportTitleStr.Add(StringPool.ReadString(11324));
				this.reportTitleStr.Add(StringPool.ReadString(11313));
				break;
			}
		}

		/// <summary>
		/// Prints the report with a wait cursor. The picture box is made transparent and repainted
		/// before Print and set back to white afterwards, so printing sees it without its white
		/// fill. The report and button are then repainted.
		/// </summary>
		private void button3_Click(object sender, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			this.pictureBxGraph.BackColor = Color.Transparent;
			this.pictureBxGraph.Refresh();
			this.custReport1.Print();
			this.pictureBxGraph.BackColor = Color.White;
			this.custReport1.Refresh();
			this.button3.Refresh();
			this.Cursor = Cursors.Default;
		}

		private void btnSaveReport_Click(object sender, EventArgs e)
		{
			// The report is rendered at its full control size (714 by 1300 from the layout unless
			// changed), even where the panel shows only part of it, and before the dialog opens.
			Bitmap bitmap = new Bitmap(this.custReport1.Width, this.custReport1.Height);
			this.custReport1.DrawToBitmap(bitmap, new Rectangle(0, 0, this.custReport1.Width, this.custReport1.Height));
			// The suggested file name is reset from the pool each time, so an earlier choice is
			// not offered again.
			this.sfSaveReport.FileName = StringPool.ReadString(11580);
			// On cancel nothing is written and the rendered bitmap is simply dropped.
			if (this.sfSaveReport.ShowDialog() == DialogResult.OK)
			{
				string fileName = this.sfSaveReport.FileName;
				bitmap.Save(fileName);
			}
		}

		private IContainer components;

		/// <summary>
		/// The report control that SetFileToForm fills and that the print and save buttons both act
		/// on.
		/// </summary>
		public CustReport custReport1;

		private Button button3;

		private SplitContainer splitContainer1;

		private PictureBox pictureBxGraph;

		private Button btnSaveReport;

		/// <summary>
		/// Filled by SetReportTitle and read by Table2Table, where a row's index in the source
		/// table picks its label.
		/// </summary>
		private List<string> reportTitleStr = new List<string>();

		/// <summary>
		/// One dialog instance is created with the form and reused for every save.
		/// </summary>
		private SaveFileDialog sfSaveReport = new SaveFileDialog();
	}
}
