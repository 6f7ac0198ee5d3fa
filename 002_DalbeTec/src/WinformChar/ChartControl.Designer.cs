namespace DalbeTec.WinformChar
{
    partial class ChartControl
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.labTooltip = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labTooltip
            // 
            this.labTooltip.AutoSize = true;
            this.labTooltip.BackColor = System.Drawing.Color.Transparent;
            this.labTooltip.Location = new System.Drawing.Point(386, 183);
            this.labTooltip.Name = "labTooltip";
            this.labTooltip.Size = new System.Drawing.Size(46, 17);
            this.labTooltip.TabIndex = 0;
            this.labTooltip.Text = "tooltip";
            this.labTooltip.Visible = false;
            // 
            // ChartControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labTooltip);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ChartControl";
            this.Size = new System.Drawing.Size(595, 433);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labTooltip;

    }
}
