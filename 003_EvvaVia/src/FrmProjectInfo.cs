/*
 * Edits the project information held by the owning main window's CAD control. On load it copies
 * three fields of that ProjectInfo into three text boxes. The apply button builds a new
 * ProjectInfo from the trimmed box texts, assigns it back, and then closes the dialog. Each box
 * cuts its text to a shared settings limit as the user types. The dialog reads and writes nothing
 * unless it was shown with a FrmMain as its Owner.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DalbeTec;

namespace EvvaVia
{
    /// <summary>
    /// 专业信息对话
    /// </summary>
    public class FrmProjectInfo : FrmBaseDialog
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.TextBox textBoxDesigner;
        private System.Windows.Forms.TextBox textBoxCheck;
        private System.Windows.Forms.TextBox textBoxAuditor;
        private System.Windows.Forms.Label labelDesigner;
        private System.Windows.Forms.Label labelCheck;
        private System.Windows.Forms.Label labelAuditor;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelDesigner = new System.Windows.Forms.Label();
            this.labelCheck = new System.Windows.Forms.Label();
            this.labelAuditor = new System.Windows.Forms.Label();
            this.textBoxDesigner = new System.Windows.Forms.TextBox();
            this.textBoxCheck = new System.Windows.Forms.TextBox();
            this.textBoxAuditor = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelDesigner
            // 
            this.labelDesigner.AutoSize = true;
            this.labelDesigner.Location = new System.Drawing.Point(20, 78);
            this.labelDesigner.Name = "labelDesigner";
            this.labelDesigner.Size = new System.Drawing.Size(29, 12);
            this.labelDesigner.TabIndex = 1;
            this.labelDesigner.Text = "设计";
            // 
            // labelCheck
            // 
            this.labelCheck.AutoSize = true;
            this.labelCheck.Location = new System.Drawing.Point(20, 112);
            this.labelCheck.Name = "labelCheck";
            this.labelCheck.Size = new System.Drawing.Size(29, 12);
            this.labelCheck.TabIndex = 2;
            this.labelCheck.Text = "校核";
            // 
            // labelAuditor
            // 
            this.labelAuditor.AutoSize = true;
            this.labelAuditor.Location = new System.Drawing.Point(20, 147);
            this.labelAuditor.Name = "labelAuditor";
            this.labelAuditor.Size = new System.Drawing.Size(29, 12);
            this.labelAuditor.TabIndex = 3;
            this.labelAuditor.Text = "审核";
            // 
            // textBoxDesigner
            // 
            this.textBoxDesigner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxDesigner.Location = new System.Drawing.Point(85, 75);
            this.textBoxDesigner.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxDesigner.Name = "textBoxDesigner";
            this.textBoxDesigner.Size = new System.Drawing.Size(220, 21);
            this.textBoxDesigner.TabIndex = 4;
            this.textBoxDesigner.TextChanged += new System.EventHandler(this.textBoxDesigner_TextChanged);
            // 
            // textBoxCheck
            // 
            this.textBoxCheck.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxCheck.Location = new System.Drawing.Point(85, 109);
            this.textBoxCheck.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxCheck.Name = "textBoxCheck";
            this.textBoxCheck.Size = new System.Drawing.Size(220, 21);
            this.textBoxCheck.TabIndex = 5;
            this.textBoxCheck.TextChanged += new System.EventHandler(this.textBoxCheck_TextChanged);
            // 
            // textBoxAuditor
            // 
            this.textBoxAuditor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxAuditor.Location = new System.Drawing.Point(85, 144);
            this.textBoxAuditor.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxAuditor.Name = "textBoxAuditor";
            this.textBoxAuditor.Size = new System.Drawing.Size(220, 21);
            this.textBoxAuditor.TabIndex = 6;
            this.textBoxAuditor.TextChanged += new System.EventHandler(this.textBoxAuditor_TextChanged);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonOk.Location = new System.Drawing.Point(165, 194);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(65, 22);
            this.buttonOk.TabIndex = 7;
            this.buttonOk.Text = "应用";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonCancel.Location = new System.Drawing.Point(240, 194);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(65, 22);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "关闭";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FrmProjectInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(325, 231);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.textBoxAuditor);
            this.Controls.Add(this.textBoxCheck);
            this.Controls.Add(this.textBoxDesigner);
            this.Controls.Add(this.labelAuditor);
            this.Controls.Add(this.labelCheck);
            this.Controls.Add(this.labelDesigner);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FrmProjectInfo";
            this.Text = "专业信息";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// 构造此类的新实例
        /// </summary>
        public FrmProjectInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 在第一次显示表单之前引发 Load 事件
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // If there is no FrmMain owner, or no ProjectInfo exists yet, the boxes stay empty.
            if (IGetProjectOwner() == null) return;
            if (IGetProjectOwner().cadControl1.ProjectInfo == null) return;
            // The boxes are filled from Project, Company and Engineer in that order. Setting Text
            // here also raises TextChanged, so loaded values longer than the limit are cut as
            // well.
            textBoxDesigner.Text = IGetProjectOwner().cadControl1.ProjectInfo.Project;
            textBoxCheck.Text = IGetProjectOwner().cadControl1.ProjectInfo.Company;
            textBoxAuditor.Text = IGetProjectOwner().cadControl1.ProjectInfo.Engineer;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (IGetProjectOwner() != null)
            {
                // A new ProjectInfo replaces the old one rather than changing it. Close runs
                // whether or not an owner was found, so without one the edits are discarded.
                IGetProjectOwner().cadControl1.ProjectInfo = new ProjectInfo(textBoxDesigner.Text.Trim(), textBoxCheck.Text.Trim(), textBoxAuditor.Text.Trim());
            }
            Close();
        }

        /// <summary>
        /// The main window that opened this dialog, or null.
        /// </summary>
        private FrmMain IGetProjectOwner()
        {
            return Owner as FrmMain;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void textBoxDesigner_TextChanged(object sender, EventArgs e)
        {
            string strContent = (textBoxDesigner.Text);
            // For example, with a limit of 10, pasting 14 characters keeps the first 10. Setting
            // Text raises TextChanged again, which then finds the length within the limit and
            // stops.
            if (strContent.Length > cGE.MCGeoGlobal.Settings.TEXT_WIDTH_LIMIT)
            {
                textBoxDesigner.Text = strContent.Substring(0, cGE.MCGeoGlobal.Settings.TEXT_WIDTH_LIMIT);
                // Replacing Text moves the caret to the start, so this puts it back at the end.
                textBoxDesigner.SelectionStart = textBoxDesigner.Text.Length;
            }
        }

        private void textBoxCheck_TextChanged(object sender, EventArgs e)
        {
            string strContent = (textBoxCheck.Text);
            // This uses the same truncation rule as the designer box.
            if (strContent.Length > cGE.MCGeoGlobal.Settings.TEXT_WIDTH_LIMIT)
            {
                textBoxCheck.Text = strContent.Substring(0, cGE.MCGeoGlobal.Settings.TEXT_WIDTH_LIMIT);
                textBoxCheck.SelectionStart = textBoxCheck.Text.Length;
            }
        }

        private void textBoxAuditor_TextChanged(object sender, EventArgs e)
        {
            string strContent = (textBoxAuditor.Text);
            if (strContent.Length > cGE.MCGeoGlobal.Settings.TEXT_WIDTH_LIMIT)
            {
                textBoxAuditor.Text = strContent.Substring(0, cGE.MCGeoGlobal.Settings.TEXT_WIDTH_LIMIT);
                textBoxAuditor.SelectionStart = textBoxAuditor.Text.Length;
            }
        }
   }
}
