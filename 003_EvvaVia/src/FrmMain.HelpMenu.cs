/*
 * Help-menu handlers for the main form: one opens the help folder under the startup directory in
 * the shell, one opens a text file from that folder in Notepad, and one shows the about dialog
 * modally; the first two show any exception's full text in an error box.
 */
#pragma warning disable

using System;
using System.IO;

using System.Drawing.Imaging;



using System.Xml.Serialization;
using System.Xml.XPath;

using System.Windows.Forms;

using System.Diagnostics;



namespace EvvaVia
{
#pragma warning restore
	
	public partial class FrmMain : Form
	{
		void OpenUserGuide(Object sender, EventArgs e){
			
			try{
				// The help folder is resolved as <DirBin>\Res\Help and handed to the shell; any
				// failure is reported in an error box.
				String f = Application.StartupPath;
	            			f = System.IO.Path.Combine(f,"Res");
	            			f = System.IO.Path.Combine(f,"Help");
	            			Process p = Process.Start(f);
			}catch(Exception er){
				
				DialogResult r = MessageBox.Show(er.ToString(), Str.M_MsgErr, MessageBoxButtons.OK, MessageBoxIcon.Error );

			}
		}
		
		void OpenDocumentFile(Object sender, EventArgs e){
			
			try{
				String Folder =  Application.StartupPath;
				
		           	Folder = System.IO.Path.Combine(Folder,"Res");
		           	Folder = System.IO.Path.Combine(Folder,"Help");	
		           	String fp = System.IO.Path.Combine(Folder,"WebUrl.txt");
		           	
		           	// A missing file gets a warning and an early return, so Notepad is never
		           	// started on a path that does not exist.
		           	if (!File.Exists(fp)){
		           		DialogResult r = MessageBox.Show(Str.M_NoConnInfo, Str.M_MsgErr, MessageBoxButtons.OK, MessageBoxIcon.Warning );
		           		return;
		           	}
		           	
		           	Process p = Process.Start("notepad.exe",fp);
				
			}catch(Exception er){
				
				DialogResult r = MessageBox.Show(er.ToString(), Str.M_MsgErr, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}
		
		void ShowAboutDialog(Object sender, EventArgs e){
			
			FrmAbout f = new FrmAbout(); 

			// Passing this makes the main form the owner, so the dialog blocks it until closed;
			// the result is unused.
			DialogResult r = f.ShowDialog(this);
			
		}
	}
}
