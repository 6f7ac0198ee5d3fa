/*
 * Lets the user pick one of four snap modes through a group of radio buttons. Init turns a given
 * mode into a checked button, and the OK handler turns the checked button back into a mode and
 * closes the form. The caller reads that mode afterwards through SnapSettings. The buttonSelectAll
 * handler closes the form without recording a choice.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Singletons;

namespace EvvaVia
{
    public class FrmSnapSettings : FrmBaseDialog
    {
        private System.ComponentModel.IContainer components;
        private RadioButton radioButtonAll;
        private RadioButton radioButtonPoint;
        private RadioButton radioButtonMid;
        private RadioButton radioButtonInt;
        private Button buttonSelectAll;
        public Button btnOK;
        /// <summary>
        /// Written only by the OK handler; Init never sets it, so before OK it holds the enum's
        /// default value or an earlier confirmed choice.
        /// </summary>
        private DalbeTec.ESnapObject _snapSettings;

        public FrmSnapSettings()
            : base()
        {
            this.InitializeComponent();
            buttonSelectAll.Click += new EventHandler(buttonSelectAll_Click);
            btnOK.Click += new EventHandler(btnOK_Click);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components!=null))
            {
                components.Dispose(); 
            }
            base.Dispose(disposing); 
        }


        /// <summary>
        /// All four radio buttons share the form as their container, so checking one unchecks the
        /// rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.radioButtonAll=new System.Windows.Forms.RadioButton();
            this.radioButtonPoint=new System.Windows.Forms.RadioButton();
            this.radioButtonMid=new System.Windows.Forms.RadioButton();
            this.radioButtonInt=new System.Windows.Forms.RadioButton();
            this.buttonSelectAll=new System.Windows.Forms.Button();
            this.btnOK=new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.radioButtonAll.AutoSize=EmbeddedDataReader.ReadInt(20444)!=0;
            this.radioButtonAll.Checked=EmbeddedDataReader.ReadInt(20448)!=0;
            this.radioButtonAll.Location=new System.Drawing.Point(27,10);
            this.radioButtonAll.Margin=new System.Windows.Forms.Padding(3,3,3,3);
            this.radioButtonAll.Name=StringPool.ReadString(23148);
            this.radioButtonAll.Size=new System.Drawing.Size(63,18);
            this.radioButtonAll.TabIndex=EmbeddedDataReader.ReadInt(20484);
            this.radioButtonAll.TabStop=EmbeddedDataReader.ReadInt(20488)!=0;
            this.radioButtonAll.Text=StringPool.ReadString(23167);
            this.radioButtonAll.UseVisualStyleBackColor=EmbeddedDataReader.ReadInt(20492)!=0;

            this.radioButtonPoint.AutoSize=EmbeddedDataReader.ReadInt(20496)!=0;
            this.radioButtonPoint.Location=new System.Drawing.Point(127,10);
            this.radioButtonPoint.Margin=new System.Windows.Forms.Padding(3,3,3,3);
            this.radioButtonPoint.Name=StringPool.ReadString(23230);
            this.radioButtonPoint.Size=new System.Drawing.Size(115,18);
            this.radioButtonPoint.TabIndex=EmbeddedDataReader.ReadInt(20532);
            this.radioButtonPoint.TabStop=EmbeddedDataReader.ReadInt(20536)!=0;
            this.radioButtonPoint.Text=StringPool.ReadString(23253);
            this.radioButtonPoint.UseVisualStyleBackColor=EmbeddedDataReader.ReadInt(20540)!=0;

            this.radioButtonMid.AutoSize=EmbeddedDataReader.ReadInt(20544)!=0;
            this.radioButtonMid.Location=new System.Drawing.Point(27,45);
            this.radioButtonMid.Margin=new System.Windows.Forms.Padding(3,3,3,3);
            this.radioButtonMid.Name=StringPool.ReadString(23292);
            this.radioButtonMid.Size=new System.Drawing.Size(115,18);
            this.radioButtonMid.TabIndex=EmbeddedDataReader.ReadInt(20580);
            this.radioButtonMid.TabStop=EmbeddedDataReader.ReadInt(20584)!=0;
            this.radioButtonMid.Text=StringPool.ReadString(23313);
            this.radioButtonMid.UseVisualStyleBackColor=EmbeddedDataReader.ReadInt(20588)!=0;

            this.radioButtonInt.AutoSize=EmbeddedDataReader.ReadInt(20592)!=0;
            this.radioButtonInt.Location=new System.Drawing.Point(127,45);
            this.radioButtonInt.Margin=new System.Windows.Forms.Padding(3,3,3,3);
            this.radioButtonInt.Name=StringPool.ReadString(23352);
            this.radioButtonInt.Size=new System.Drawing.Size(115,18);
            this.radioButtonInt.TabIndex=EmbeddedDataReader.ReadInt(20628);
            this.radioButtonInt.TabStop=EmbeddedDataReader.ReadInt(20632)!=0;
            this.radioButtonInt.Text=StringPool.ReadString(23371);
            this.radioButtonInt.UseVisualStyleBackColor=EmbeddedDataReader.ReadInt(20636)!=0;

            this.buttonSelectAll.Anchor=(System.Windows.Forms.AnchorStyles)EmbeddedDataReader.ReadInt(20640);
            this.buttonSelectAll.Location=new System.Drawing.Point(EmbeddedDataReader.ReadInt(20644),EmbeddedDataReader.ReadInt(20648));
            this.buttonSelectAll.Name=StringPool.ReadString(3110);
            this.buttonSelectAll.Size=new System.Drawing.Size(EmbeddedDataReader.ReadInt(20652),EmbeddedDataReader.ReadInt(20656));
            this.buttonSelectAll.TabIndex=EmbeddedDataReader.ReadInt(20660);
            this.buttonSelectAll.Text=StringPool.ReadString(2725);
            this.buttonSelectAll.UseVisualStyleBackColor=EmbeddedDataReader.ReadInt(20664)!=0;

            this.btnOK.Anchor=System.Windows.Forms.AnchorStyles.None;
            this.btnOK.Location=new System.Drawing.Point(135,105);
            this.btnOK.Name=StringPool.ReadString(2738);
            this.btnOK.Size=new System.Drawing.Size(69,21);
            this.btnOK.TabIndex=EmbeddedDataReader.ReadInt(20688);
            this.btnOK.Text=StringPool.ReadString(2749);
            this.btnOK.UseVisualStyleBackColor=EmbeddedDataReader.ReadInt(20692)!=0;

            this.AutoScaleDimensions=new System.Drawing.SizeF(6F,12F);
            this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize=new System.Drawing.Size(307,129);
            this.Controls.Add(this.buttonSelectAll);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.radioButtonInt);
            this.Controls.Add(this.radioButtonMid);
            this.Controls.Add(this.radioButtonPoint);
            this.Controls.Add(this.radioButtonAll);
            this.Name=StringPool.ReadString(23388);
            this.Text=StringPool.ReadString(23419);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public DalbeTec.ESnapObject SnapSettings
        {
            get
            {
                return _snapSettings;
            }
        }

        /// <summary>
        /// Call before showing the dialog.
        /// </summary>
        public void Init(DalbeTec.ESnapObject snapSettings)
        {
            switch (snapSettings)
            {
                case DalbeTec.ESnapObject.ShapesAndGrid:
                    radioButtonAll.Checked=true;
                    break;
                case DalbeTec.ESnapObject.Shapes:
                    radioButtonPoint.Checked=true;
                    break;
                case DalbeTec.ESnapObject.Grid:
                    radioButtonMid.Checked=true;
                    break;
                case DalbeTec.ESnapObject.None:
                    radioButtonInt.Checked=true;
                    break;
                default:
                    // Any value not matched above falls back to the last option, so the dialog
                    // always opens with one option checked.
                    radioButtonInt.Checked=true;
                    break;
            }
        }

        /// <summary>
        /// Leaves _snapSettings untouched, so SnapSettings keeps its earlier value.
        /// </summary>
        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // At most one button is checked, so the order of these tests does not change the
                // result; if none is checked, the field keeps its old value.
                if (radioButtonMid.Checked)
                {
                    _snapSettings=DalbeTec.ESnapObject.Grid;
                }
                else if (radioButtonAll.Checked)
                {
                    _snapSettings=DalbeTec.ESnapObject.ShapesAndGrid;
                }
                else if (radioButtonPoint.Checked)
                {
                    _snapSettings=DalbeTec.ESnapObject.Shapes;
                }
                else if (radioButtonInt.Checked)
                {
                    _snapSettings=DalbeTec.ESnapObject.None;
                }
            }
            catch
            {
            }

            this.Close();
        }
    }
}
