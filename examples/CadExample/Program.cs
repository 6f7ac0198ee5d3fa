/*
 * Builds a window in which a CadControl fills the area under a tool strip. The constructor
 * prepares the control's working folder and material lists, and it wires two drop-down lists so
 * that the chosen tool and shape kind reach the control. Each toolbar button is bound to one
 * control call. The file commands go through WithFile, which shows a file dialog and passes the
 * path on only when the user confirms. The Newed event feeds the control's tool back into the tool
 * list. Load starts a blank drawing with the select tool.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DalbeTec;
using DalbeTec.UI;

namespace CadExample
{
    /// <summary>
    /// Hosts a CadControl and gives the calls that need a host: tool and shape kind, new/open/save,
    /// zoom all, undo/redo, export of the selection to Excel, and print.
    /// </summary>
    public class FrmCadExample : Form
    {
        /// <summary>
        /// Pairs of description and pattern, separated by bars; Open and Save share this filter, so
        /// both dialogs offer .sec first.
        /// </summary>
        private const string ProjectFilter = "Section(*.sec)|*.sec|all file(*.*)|*.*";
        private readonly CadControl cad = new CadControl();

        public FrmCadExample()
        {
            Text = "CadExample";
            Width = 1000;
            Height = 700;
            cad.Dock = DockStyle.Fill;
            // The working folder that save and open pack the materials from and into.
            cad.CadFolderPath = Path.Combine(Path.GetTempPath(), "CadExample");
            // CreateDirectory does nothing when the folder already exists, so later runs reuse it.
            Directory.CreateDirectory(cad.CadFolderPath);
            // As a host does: the material kinds and names the property grid offers, "None" first.
            cad.PropertyGridControl.Materials["None"] = new List<string> { "None" };
            ShapeMaterialTypeCombolBox.LoadItems(new[] { "None" });

            ToolStripComboBox tool = new ToolStripComboBox();
            tool.DropDownStyle = ComboBoxStyle.DropDownList;
            tool.Items.AddRange(new object[] { CurrentTool.SelectTool, CurrentTool.DrawTool, CurrentTool.FreedomTool, CurrentTool.None });
            tool.SelectedIndexChanged += (s, e) => cad.CurrentTool = (CurrentTool)tool.SelectedItem;
            ToolStripComboBox shape = new ToolStripComboBox();
            shape.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (ShapeType type in Enum.GetValues(typeof(ShapeType)))
            {
                shape.Items.Add(type);
            }
            // New, also run at the start of Open, sets the control's tool: the list follows it.
            cad.Newed += () => tool.SelectedItem = cad.CurrentTool;
            // Picking a shape also selects DrawTool in the tool list, and that list's own handler
            // then passes the tool to the control.
            shape.SelectedIndexChanged += (s, e) =>
            {
                cad.DrawType = (ShapeType)shape.SelectedItem;
                tool.SelectedItem = CurrentTool.DrawTool;
            };

            ToolStrip bar = new ToolStrip();
            bar.Items.Add("New", null, (s, e) => cad.New());
            bar.Items.Add("Open", null, (s, e) => WithFile(new OpenFileDialog(), ProjectFilter, cad.Open));
            bar.Items.Add("Save", null, (s, e) => WithFile(new SaveFileDialog(), ProjectFilter, cad.Save));
            bar.Items.Add(new ToolStripSeparator());
            bar.Items.Add(new ToolStripLabel("Tool"));
            bar.Items.Add(tool);
            bar.Items.Add(new ToolStripLabel("Shape"));
            bar.Items.Add(shape);
            bar.Items.Add(new ToolStripSeparator());
            bar.Items.Add("Zoom all", null, (s, e) => cad.ZoomAll());
            bar.Items.Add("Undo", null, (s, e) => cad.Undo());
            bar.Items.Add("Redo", null, (s, e) => cad.Redo());
            bar.Items.Add("Select all", null, (s, e) => cad.SelectAll());
            bar.Items.Add(new ToolStripSeparator());
            bar.Items.Add("Export", null, (s, e) => WithFile(new SaveFileDialog(), "Excel Workbook(*.xls)|*.xls", cad.ExportSelectedShapes));
            bar.Items.Add("Print", null, (s, e) => Print());

            Controls.Add(cad);
            // Docking is laid out from the last-added control backwards, so the tool strip claims
            // the top edge first and the filled CadControl gets the rest.
            Controls.Add(bar);
            Load += (s, e) =>
            {
                cad.New();
                // This runs after New, so the select tool replaces whatever tool New reported
                // through Newed.
                tool.SelectedItem = CurrentTool.SelectTool;
            };
        }

        private static void WithFile(FileDialog dialog, string filter, Action<string> use)
        {
            dialog.Filter = filter;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                use(dialog.FileName);
            }
        }

        private void Print()
        {
            // The finally block runs AfterPrint even when printing throws, so every BeforePrint is
            // matched by an AfterPrint.
            cad.BeforePrint();
            try
            {
                // Along with the control, the printer gets two text lines: the window title and
                // the current local date and time.
                new Printer().Print(cad, new List<string> { Text, DateTime.Now.ToString() });
            }
            finally
            {
                cad.AfterPrint();
            }
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment for its file dialogs.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FrmCadExample());
        }
    }
}
