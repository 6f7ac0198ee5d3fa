/*
 * Modal WinForms dialog with a prompt label and OK and Cancel buttons. Nearly all of its layout,
 * names, texts and flags come from numbered entries read through StringTableReader and
 * BinaryTableReader. On load, the prompt and title are formatted with inputText, and button images
 * are taken from embedded resources.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Support
{
	class InputDialog : Form
	{
		private Label promptLabel;
		private Button okButton;
		private Button cancelButton;
		private IContainer components = null;
		/// <summary>
		/// Starts from a table string and can be replaced through InputText; it is only read in the
		/// Load handler, so it must be set before the dialog is shown.
		/// </summary>
		internal string inputText = StringTableReader.ReadString(17327);
		public InputDialog()
		{
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			promptLabel = new Label();
			okButton = new Button();
			cancelButton = new Button();
			SuspendLayout();
			promptLabel.Anchor = (AnchorStyles)BinaryTableReader.ReadInt32(20452);
			promptLabel.Location = new Point(BinaryTableReader.ReadInt32(20456), BinaryTableReader.ReadInt32(20460));
			promptLabel.Name = StringTableReader.ReadString(16193);
			promptLabel.Size = new Size(BinaryTableReader.ReadInt32(20464), BinaryTableReader.ReadInt32(20468));
			promptLabel.TabIndex = BinaryTableReader.ReadInt32(20472);
			promptLabel.Text = StringTableReader.ReadString(11937);
			promptLabel.TextAlign = (ContentAlignment)BinaryTableReader.ReadInt32(20476);
			okButton.Anchor = (AnchorStyles)BinaryTableReader.ReadInt32(20480);
			okButton.DialogResult = (DialogResult)BinaryTableReader.ReadInt32(20484);
			okButton.ImageAlign = (ContentAlignment)BinaryTableReader.ReadInt32(20488);
			okButton.Location = new Point(BinaryTableReader.ReadInt32(20492), BinaryTableReader.ReadInt32(20496));
			okButton.Name = StringTableReader.ReadString(16208);
			okButton.Size = new Size(BinaryTableReader.ReadInt32(20500), BinaryTableReader.ReadInt32(20504));
			okButton.TabIndex = BinaryTableReader.ReadInt32(20508);
			okButton.Text = StringTableReader.ReadString(16221);
			cancelButton.Anchor = (AnchorStyles)BinaryTableReader.ReadInt32(20512);
			cancelButton.DialogResult = (DialogResult)BinaryTableReader.ReadInt32(20516);
			cancelButton.ImageAlign = (ContentAlignment)BinaryTableReader.ReadInt32(20520);
			cancelButton.Location = new Point(BinaryTableReader.ReadInt32(20524), BinaryTableReader.ReadInt32(20528));
			cancelButton.Name = StringTableReader.ReadString(16318);
			cancelButton.Size = new Size(BinaryTableReader.ReadInt32(20532), BinaryTableReader.ReadInt32(20536));
			cancelButton.TabIndex = BinaryTableReader.ReadInt32(20540);
			cancelButton.Text = StringTableReader.ReadString(16329);
			AcceptButton = okButton;
			BackColor = SystemColors.Control;
			CancelButton = cancelButton;
			ClientSize = new Size(BinaryTableReader.ReadInt32(20544), BinaryTableReader.ReadInt32(20548));
			Controls.Add(cancelButton);
			Controls.Add(okButton);
			Controls.Add(promptLabel);
			FormBorderStyle = (FormBorderStyle)BinaryTableReader.ReadInt32(20552);
			MaximizeBox = BinaryTableReader.ReadInt32(20556) != 0;
			MinimizeBox = BinaryTableReader.ReadInt32(20560) != 0;
			Name = StringTableReader.ReadString(16396);
			ShowInTaskbar = BinaryTableReader.ReadInt32(20564) != 0;
			StartPosition = (FormStartPosition)BinaryTableReader.ReadInt32(20568);
			Text = StringTableReader.ReadString(16447);
			Load += new EventHandler(InputDialog_Load);
			ResumeLayout(BinaryTableReader.ReadInt32(20572) != 0);
		}
		internal static Bitmap LoadBitmapResource(string resourceName)
		{
			Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
			try
			{
				// The stream is disposed once a copy of the bitmap is built from it; a missing resource
				// gives a null stream, and Bitmap then throws.
				using (Bitmap source = new Bitmap(stream))
				{
					return new Bitmap(source);
				}
			}
			finally
			{
				if (stream != null)
				{
					stream.Dispose();
				}
			}
		}
		/// <summary>
		/// Formatting happens here rather than in the constructor, so text assigned between
		/// construction and showing still appears. The empty catch leaves both buttons without
		/// images if either resource fails to load.
		/// </summary>
		private void InputDialog_Load(object sender, EventArgs e)
		{
			string labelFormat = StringTableReader.ReadString(16492);
			promptLabel.Text = string.Format(labelFormat, inputText);
			string titleFormat = StringTableReader.ReadString(17124);
			Text = string.Format(titleFormat, inputText);
			try
			{
				okButton.Image = LoadBitmapResource(StringTableReader.ReadString(17203));
				cancelButton.Image = LoadBitmapResource(StringTableReader.ReadString(17266));
			}
			catch
			{
			}
		}
		public string InputText
		{
			get
			{
				return inputText;
			}
			set
			{
				inputText = value;
			}
		}
		public bool ShowAndConfirm(IWin32Window owner)
		{
			ShowDialog(owner);
			// The value to compare against is read from the table rather than taken from a named
			// DialogResult member.
			return (int)DialogResult == BinaryTableReader.ReadInt32(20576);
		}
	}
}
