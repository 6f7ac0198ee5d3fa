/*
 * A read-only grid without headers whose columns fill its width. Its selection colors match the
 * normal cell colors, so selected cells are not highlighted.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DalbeTec.UI
{
    public class ReportDgv : DataGridView
    {
        private IContainer components;

        public ReportDgv()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit and SuspendLayout bracket the settings so the grid applies them together at
        /// EndInit and ResumeLayout.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            ((ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToOrderColumns = true;
            AllowUserToResizeColumns = false;
            AllowUserToResizeRows = false;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            BackgroundColor = Color.White;
            BorderStyle = BorderStyle.None;
            ColumnHeadersVisible = false;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = SystemColors.Window;
            cellStyle.SelectionForeColor = SystemColors.ControlText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            DefaultCellStyle = cellStyle;
            GridColor = Color.White;
            ReadOnly = true;
            RowHeadersVisible = false;
            RowTemplate.Height = 23;
            ((ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);
        }
    }
}
