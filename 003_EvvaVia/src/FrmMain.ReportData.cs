/*
 * Builds the DataTables used for reports and handles tab and toggle events on the main form. Two
 * helpers turn a table's column names into a first header row, replacing one character in each
 * name. One helper edits the given table and the other builds a new copy. PrepareReportBarData
 * reads the single-bar shapes from cadControl2 into a seven-column table. The tab-change handler
 * can force the selection back to another tab, sets which status labels show, and on one tab calls
 * PromptSaveOutput, which resets the form once while isDirty is set.
 */
using Singletons;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace EvvaVia
{
	public partial class FrmMain : Form
	{
		/// <summary>
		/// Changes and returns the same table rather than a copy, so callers see the inserted row
		/// in their own table. A null table throws when NewRow is called.
		/// </summary>
		public DataTable GetDtWithColumnHeader(DataTable old)
		{
			DataRow dataRow = old.NewRow();
			int num = EmbeddedDataReader.ReadInt(13476);
			foreach (DataColumn item in old.Columns)
			{
				DataRow dataRow2 = dataRow;
				// Post-increment pattern: num2 keeps the cell index for this column while num
				// moves on by the step read just below.
				int num2 = num;
				num = num2 + EmbeddedDataReader.ReadInt(13480);
				dataRow2[num2] = item.ColumnName.Replace((char)EmbeddedDataReader.ReadInt(13484), (char)EmbeddedDataReader.ReadInt(13488));
			}
			// The header row is inserted at a position read from embedded data rather than
			// appended, so rows already in the table move down.
			old.Rows.InsertAt(dataRow, EmbeddedDataReader.ReadInt(13492));
			return old;
		}

		/// <summary>
		/// Leaves the input untouched. A null input gives null. Otherwise the columns of the new
		/// table are added by name only, which makes them string-typed. The header row is added
		/// first, then every source row is copied through ItemArray.
		/// </summary>
		public DataTable GetDtWithColumnHeaderN(DataTable old)
		{
			if (old == null)
			{
				return null;
			}
			DataTable dataTable = new DataTable();
			foreach (DataColumn column in old.Columns)
			{
				dataTable.Columns.Add(column.ColumnName);
			}
			DataRow dataRow = dataTable.NewRow();
			int num = EmbeddedDataReader.ReadInt(13496);
			foreach (DataColumn column2 in old.Columns)
			{
				DataRow dataRow2 = dataRow;
				int num2 = num;
				num = num2 + EmbeddedDataReader.ReadInt(13500);
				dataRow2[num2] = column2.ColumnName.Replace((char)EmbeddedDataReader.ReadInt(13504), (char)EmbeddedDataReader.ReadInt(13508));
			}
			dataTable.Rows.Add(dataRow);
			foreach (DataRow row in old.Rows)
			{
				dataTable.Rows.Add(row.ItemArray);
			}
			return dataTable;
		}

		/// <summary>
		/// The first row is filled from the table's own column names, so it works as a header row
		/// above the bar rows.
		/// </summary>
		public DataTable PrepareReportBarData()
		{
			DataTable dataTable = new DataTable();
			DataColumn dataColumn = dataTable.Columns.Add(StringPool.ReadString(1349));
			DataColumn dataColumn2 = dataTable.Columns.Add(StringPool.ReadString(19926));
			DataColumn dataColumn3 = dataTable.Columns.Add(StringPool.ReadString(19929));
			DataColumn dataColumn4 = dataTable.Columns.Add(StringPool.ReadString(19932));
			DataColumn dataColumn5 = dataTable.Columns.Add(StringPool.ReadString(19941));
			DataColumn dataColumn6 = dataTable.Columns.Add(StringPool.ReadString(19960));
			DataColumn dataColumn7 = dataTable.Columns.Add(StringPool.ReadString(19987));
			DataRow dataRow = dataTable.NewRow();
			dataRow[EmbeddedDataReader.ReadInt(13512)] = dataTable.Columns[EmbeddedDataReader.ReadInt(13516)].ColumnName;
			dataRow[EmbeddedDataReader.ReadInt(13520)] = dataTable.Columns[EmbeddedDataReader.ReadInt(13524)].ColumnName;
			dataRow[EmbeddedDataReader.ReadInt(13528)] = dataTable.Columns[EmbeddedDataReader.ReadInt(13532)].ColumnName;
			dataRow[EmbeddedDataReader.ReadInt(13536)] = dataTable.Columns[EmbeddedDataReader.ReadInt(13540)].ColumnName;
			dataRow[EmbeddedDataReader.ReadInt(13544)] = dataTable.Columns[EmbeddedDataReader.ReadInt(13548)].ColumnName;
			dataRow[EmbeddedDataReader.ReadInt(13552)] = dataTable.Columns[EmbeddedDataReader.ReadInt(13556)].ColumnName;
			dataRow[EmbeddedDataReader.ReadInt(13560)] = dataTable.Columns[EmbeddedDataReader.ReadInt(13564)].ColumnName;
			dataTable.Rows.Add(dataRow);
			// Only CadSingleBar shapes are kept. Every other shape on the canvas is skipped.
			List<DalbeTec.Shape.CadSingleBar> list = new List<DalbeTec.Shape.CadSingleBar>();
			List<DalbeTec.Shape.CadShape> list2 = cadControl2.GetAllShapes();
			foreach (DalbeTec.Shape.CadShape item in list2)
			{
				if (item is DalbeTec.Shape.CadSingleBar)
				{
					list.Add(item as DalbeTec.Shape.CadSingleBar);
				}
			}
			// When the canvas holds fewer single bars than this threshold, one bar is rebuilt from
			// a default bar so the report still has a data row.
			if (list.Count < EmbeddedDataReader.ReadInt(13568))
			{
				list.Add(new DalbeTec.Shape.CadSingleBar());
			}
			foreach (DalbeTec.Shape.CadSingleBar item2 in list)
			{
				DataRow dataRow2 = dataTable.NewRow();
				DalbeTec.Shape.CadSingleBar cadSingleBar = item2;
				// The index and the map coordinates are stored as text, while width and radius are
				// stored as doubles.
				string text = cadSingleBar.Index.ToString();
				PointF removePoint = cadSingleBar.Location;
				// Location is a screen point, so it goes through FromScreenPoint2MapPoint before X
				// and Y are taken.
				DalbeTec.MapPoint mapPoint = cadControl2.FromScreenPoint2MapPoint(removePoint);
				string str = mapPoint.X.ToString();
				string str2 = mapPoint.Y.ToString();
				// Width is the bar's drawn width over a divisor, floored by Math.Max at a minimum,
				// multiplied by a factor, then converted from pixels to model units.
				double num = (double)cadControl2.RoundNumber(cadControl2.ZoomScale * Math.Max(cadSingleBar.GetExtent().Width / EmbeddedDataReader.ReadDouble(13572), EmbeddedDataReader.ReadDouble(13580)) * EmbeddedDataReader.ReadDouble(13588));
				// Radius is only scaled by ZoomScale and rounded, with none of the divisor or
				// floor used for width.
				double num2 = (double)cadControl2.RoundNumber(cadControl2.ZoomScale * cadSingleBar.Radius);
				dataRow2[EmbeddedDataReader.ReadInt(13596)] = text;
				dataRow2[EmbeddedDataReader.ReadInt(13600)] = str;
				dataRow2[EmbeddedDataReader.ReadInt(13604)] = str2;
				dataRow2[EmbeddedDataReader.ReadInt(13608)] = num;
				dataRow2[EmbeddedDataReader.ReadInt(13612)] = num2;
				dataRow2[EmbeddedDataReader.ReadInt(13616)] = cadSingleBar.Prestrain;
				dataRow2[EmbeddedDataReader.ReadInt(13620)] = cadSingleBar.MaterialName;
				dataTable.Rows.Add(dataRow2);
			}
			return dataTable;
		}

		/// <summary>
		/// Changing SelectedIndex inside this handler can raise the same event again, so the code
		/// after the first block runs against the index as it stands after any forced switch.
		/// </summary>
		private void OnTabSelectedIndexChanged(object sender, EventArgs e)
		{
			if (documentTabs.SelectedIndex == EmbeddedDataReader.ReadInt(13624))
			{
				// Leaving the tab is forced only when no control has focus and auto save is off.
				if (ActiveControl == null && !isAutoSaveEnabled)
				{
					documentTabs.SelectedIndex = EmbeddedDataReader.ReadInt(13628);
					MessageBoxButtons button = (MessageBoxButtons)EmbeddedDataReader.ReadInt(13632);
					MessageBoxIcon icon = (MessageBoxIcon)EmbeddedDataReader.ReadInt(13636);
					MessageBox.Show(StringPool.ReadString(20014), StringPool.ReadString(18869), button, icon);
				}
			}
			if (documentTabs.SelectedIndex == 0)
			{
				statusLabelLeft.Visible = (EmbeddedDataReader.ReadInt(13640) != 0);
				statusLabel.Visible = (EmbeddedDataReader.ReadInt(13644) != 0);
			}
			else if (documentTabs.SelectedIndex == EmbeddedDataReader.ReadInt(13648))
			{
				statusLabelLeft.Visible = (EmbeddedDataReader.ReadInt(13652) != 0);
				statusLabel.Visible = (EmbeddedDataReader.ReadInt(13656) != 0);
				cadControl2.PropertyGridControl.Visible = (EmbeddedDataReader.ReadInt(13660) != 0);
				// Called after the labels and property grid are updated, so a forced tab switch
				// inside it comes last.
				PromptSaveOutput();
			}
		}

		/// <summary>
		/// Does nothing unless McOutput exists and isDirty is set.
		/// </summary>
		private void PromptSaveOutput()
		{
			if (McOutput != null && isDirty)
			{
				// ResetForm runs before the message box appears, so the form is already reset
				// while the user reads it.
				ResetForm();
				MessageBoxButtons button = (MessageBoxButtons)EmbeddedDataReader.ReadInt(13664);
				MessageBoxIcon icon = (MessageBoxIcon)EmbeddedDataReader.ReadInt(13668);
				MessageBox.Show(StringPool.ReadString(20125), StringPool.ReadString(18869), button, icon);
				// The changed flag is cleared after the message, so the prompt appears only once per
				// output until it is set again.
				isDirty = (EmbeddedDataReader.ReadInt(13672) != 0);
				documentTabs.SelectedIndex = EmbeddedDataReader.ReadInt(13676);
			}
		}

		private void OnHintToggleChanged(object sender, EventArgs e)
		{
			// Sets a fixed visibility whatever the toggle's state, so repeated toggles do not flip
			// the label.
			hintLabel.Visible = (EmbeddedDataReader.ReadInt(13680) != 0);
		}

		private void OnCadFlagToggled(object sender, EventArgs e)
		{
			// Compares the flag, as 0 or 1, with a constant and stores the result. A constant of 0
			// inverts the flag, and a constant of 1 leaves it unchanged.
			cadControl2.IsShowAxisLine = ((cadControl2.IsShowAxisLine ? 1 : 0) == EmbeddedDataReader.ReadInt(13684));
		}
	}
}
