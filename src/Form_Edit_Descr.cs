/*
 * A dialog that shows a hub's control port name, port count, firmware version and UID as labels,
 * lets the user edit a description, and draws one coloured number per port from an 8-hex-digit
 * overcurrent string. The constructor fills the public fields and labels, adds an auto-sizing
 * panel, then calls CreateLabels to put the port labels on it. Submit copies the text box into
 * descr and closes with OK. Cancel closes with Cancel and leaves descr as it was passed in.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace USBCTL
{
    public class Form_Edit_Descr : Form
    {
        public int nPorts;
        public string PortName, FW_Ver, UID, descr;
        /// <summary>
        /// Holds the per-port labels. Its own position offsets their coordinates, and GrowAndShrink
        /// fits it to however many labels CreateLabels adds.
        /// </summary>
        Panel panel;
        public string OVC_States;

        private IContainer components;

        public Form_Edit_Descr(string Arg_PortName, int Arg_nPorts, string Arg_FW_Ver, string Arg_UID, string Arg_OVC_States, string Arg_Descr)
        {
            // Must come first, because the assignments below and CreateLabels write to
            // designer-created controls that are null until this call.
            InitializeComponent();

            label_Control_Port_Name.Text = Arg_PortName;
            nPorts = Arg_nPorts;
            label_Number_Of_Ports.Text = nPorts.ToString();
            label_FW_Ver.Text = FW_Ver = Arg_FW_Ver;
            label_UID.Text = UID = Arg_UID;
            OVC_States = Arg_OVC_States;
            textBox_Descr.Text = descr = Arg_Descr;
            panel = new Panel();
            panel.AutoSize = true;
            panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panel.Left = 105;
            panel.Top = 44;
            this.Controls.Add(panel);
            // Runs only after the panel is added. Arg_OVC_States must not be null, because
            // CreateLabels reads its Length.
            CreateLabels(nPorts);
        }
        private void Form_Edit_Descr_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shares storage with descr, so after Submit it returns the edited text and after Cancel
        /// the constructor's value.
        /// </summary>
        public string description
        {
            get { return descr; }
            set { descr = value; }
        }

        private void btn_Sumit_Click(object sender, EventArgs e)
        {
            descr = textBox_Descr.Text;
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }
        private void CreateLabels(int nPorts)
        {
            UInt32 ovc_st = 0;
            // Only an exact 8-character string is decoded. Any other length disables the two
            // overcurrent headers, leaves ovc_st at 0 and shows the ports as grey placeholders.
            if (OVC_States == "" || OVC_States.Length != 8)
            {
                label_OVC_H.Enabled = false;
                label_OVC_H2.Enabled = false;
            }
            else
            {
                // Hex pairs are taken from last to first, reading the string as four bytes, lowest
                // first. For example, "01020000" becomes "00000201", which is 0x201 and sets bits
                // 0 and 9. A non-hex character makes Convert throw.
                ovc_st = Convert.ToUInt32(OVC_States.Substring(6, 2) + OVC_States.Substring(4, 2) + OVC_States.Substring(2, 2) + OVC_States.Substring(0, 2), 16);
                label_OVC_H.Enabled = true;
                label_OVC_H2.Enabled = true;
            }

            for (int n = 0; n < nPorts; n++)
            {
                #region Create Port Labels
                Label lbl = new Label();
                if (OVC_States.Length == 8)
                {
                    lbl.Text = string.Format("{0}", n + 1);
                    // Bit n stands for port n+1: a set bit shows green and a clear bit shows red.
                    // With 0x201, ports 1 and 10 are green and the rest are red.
                    if ((ovc_st & (1 << n)) != 0)
                    {
                        lbl.ForeColor = Color.SeaGreen;
                    }
                    else
                    {
                        lbl.ForeColor = Color.Red;
                    }
                }
                else
                {
                    lbl.Text = "-";
                    lbl.ForeColor = Color.Gray;
                }
                lbl.AutoSize = true;
                // These coordinates are relative to the panel at (105,44). Port 1 lands at form x
                // 240, y 169, level with the overcurrent header, and each further port sits 15
                // pixels to the right.
                lbl.Left = 135 + n * 15;
                lbl.Top = 125;
                panel.Controls.Add(lbl);
                #endregion
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Edit_Descr));
            this.textBox_Descr = new System.Windows.Forms.TextBox();
            this.label_Descr = new System.Windows.Forms.Label();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_Sumit = new System.Windows.Forms.Button();
            this.label_Control_Port_Name_H = new System.Windows.Forms.Label();
            this.label_Control_Port_Name = new System.Windows.Forms.Label();
            this.label_Number_Of_Ports_H = new System.Windows.Forms.Label();
            this.label_Number_Of_Ports = new System.Windows.Forms.Label();
            this.label_FW_Ver_H = new System.Windows.Forms.Label();
            this.label_FW_Ver = new System.Windows.Forms.Label();
            this.label_UID_H = new System.Windows.Forms.Label();
            this.label_UID = new System.Windows.Forms.Label();
            this.label_OVC_H = new System.Windows.Forms.Label();
            this.label_OVC_H2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBox_Descr
            // 
            this.textBox_Descr.Location = new System.Drawing.Point(47, 239);
            this.textBox_Descr.Name = "textBox_Descr";
            this.textBox_Descr.Size = new System.Drawing.Size(403, 25);
            this.textBox_Descr.TabIndex = 0;
            this.textBox_Descr.Text = "012345678901234567890123456789012345678901234567890123";
            // 
            // label_Descr
            // 
            this.label_Descr.AutoSize = true;
            this.label_Descr.Location = new System.Drawing.Point(44, 221);
            this.label_Descr.Name = "label_Descr";
            this.label_Descr.Size = new System.Drawing.Size(264, 15);
            this.label_Descr.TabIndex = 1;
            this.label_Descr.Text = "Description String (50 characters maximum):";
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(470, 285);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(94, 27);
            this.btn_Cancel.TabIndex = 2;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_Sumit
            // 
            this.btn_Sumit.Location = new System.Drawing.Point(470, 236);
            this.btn_Sumit.Name = "btn_Sumit";
            this.btn_Sumit.Size = new System.Drawing.Size(94, 27);
            this.btn_Sumit.TabIndex = 2;
            this.btn_Sumit.Text = "Submit";
            this.btn_Sumit.UseVisualStyleBackColor = true;
            this.btn_Sumit.Click += new System.EventHandler(this.btn_Sumit_Click);
            // 
            // label_Control_Port_Name_H
            // 
            this.label_Control_Port_Name_H.AutoSize = true;
            this.label_Control_Port_Name_H.Location = new System.Drawing.Point(45, 33);
            this.label_Control_Port_Name_H.Name = "label_Control_Port_Name_H";
            this.label_Control_Port_Name_H.Size = new System.Drawing.Size(123, 15);
            this.label_Control_Port_Name_H.TabIndex = 3;
            this.label_Control_Port_Name_H.Text = "Control Port Name: ";
            // 
            // label_Control_Port_Name
            // 
            this.label_Control_Port_Name.AutoSize = true;
            this.label_Control_Port_Name.Location = new System.Drawing.Point(183, 33);
            this.label_Control_Port_Name.Name = "label_Control_Port_Name";
            this.label_Control_Port_Name.Size = new System.Drawing.Size(46, 15);
            this.label_Control_Port_Name.TabIndex = 3;
            this.label_Control_Port_Name.Text = "COM3";
            // 
            // label_Number_Of_Ports_H
            // 
            this.label_Number_Of_Ports_H.AutoSize = true;
            this.label_Number_Of_Ports_H.Location = new System.Drawing.Point(45, 67);
            this.label_Number_Of_Ports_H.Name = "label_Number_Of_Ports_H";
            this.label_Number_Of_Ports_H.Size = new System.Drawing.Size(110, 15);
            this.label_Number_Of_Ports_H.TabIndex = 3;
            this.label_Number_Of_Ports_H.Text = "Number of Ports: ";
            // 
            // label_Number_Of_Ports
            // 
            this.label_Number_Of_Ports.AutoSize = true;
            this.label_Number_Of_Ports.Location = new System.Drawing.Point(183, 67);
            this.label_Number_Of_Ports.Name = "label_Number_Of_Ports";
            this.label_Number_Of_Ports.Size = new System.Drawing.Size(21, 15);
            this.label_Number_Of_Ports.TabIndex = 3;
            this.label_Number_Of_Ports.Text = "16";
            // 
            // label_FW_Ver_H
            // 
            this.label_FW_Ver_H.AutoSize = true;
            this.label_FW_Ver_H.Location = new System.Drawing.Point(45, 103);
            this.label_FW_Ver_H.Name = "label_FW_Ver_H";
            this.label_FW_Ver_H.Size = new System.Drawing.Size(114, 15);
            this.label_FW_Ver_H.TabIndex = 3;
            this.label_FW_Ver_H.Text = "Firmware Version:";
            // 
            // label_FW_Ver
            // 
            this.label_FW_Ver.AutoSize = true;
            this.label_FW_Ver.Location = new System.Drawing.Point(183, 103);
            this.label_FW_Ver.Name = "label_FW_Ver";
            this.label_FW_Ver.Size = new System.Drawing.Size(28, 15);
            this.label_FW_Ver.TabIndex = 3;
            this.label_FW_Ver.Text = "v02";
            // 
            // label_UID_H
            // 
            this.label_UID_H.AutoSize = true;
            this.label_UID_H.Location = new System.Drawing.Point(45, 137);
            this.label_UID_H.Name = "label_UID_H";
            this.label_UID_H.Size = new System.Drawing.Size(104, 15);
            this.label_UID_H.TabIndex = 3;
            this.label_UID_H.Text = "UID (Serial No.)";
            // 
            // label_UID
            // 
            this.label_UID.AutoSize = true;
            this.label_UID.Location = new System.Drawing.Point(183, 137);
            this.label_UID.Name = "label_UID";
            this.label_UID.Size = new System.Drawing.Size(101, 15);
            this.label_UID.TabIndex = 3;
            this.label_UID.Text = "01234567ABCD";
            // 
            // label_OVC_H
            // 
            this.label_OVC_H.AutoSize = true;
            this.label_OVC_H.Location = new System.Drawing.Point(45, 169);
            this.label_OVC_H.Name = "label_OVC_H";
            this.label_OVC_H.Size = new System.Drawing.Size(119, 15);
            this.label_OVC_H.TabIndex = 3;
            this.label_OVC_H.Text = "OverCurrent States:";
            // 
            // label_OVC_H2
            // 
            this.label_OVC_H2.AutoSize = true;
            this.label_OVC_H2.Location = new System.Drawing.Point(45, 184);
            this.label_OVC_H2.Name = "label_OVC_H2";
            this.label_OVC_H2.Size = new System.Drawing.Size(189, 15);
            this.label_OVC_H2.TabIndex = 3;
            this.label_OVC_H2.Text = "(Green: OK, Red: Overcurrent.)";
            // 
            // Form_Edit_Descr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(614, 365);
            this.Controls.Add(this.label_OVC_H2);
            this.Controls.Add(this.label_OVC_H);
            this.Controls.Add(this.label_UID);
            this.Controls.Add(this.label_UID_H);
            this.Controls.Add(this.label_Number_Of_Ports);
            this.Controls.Add(this.label_FW_Ver);
            this.Controls.Add(this.label_Number_Of_Ports_H);
            this.Controls.Add(this.label_FW_Ver_H);
            this.Controls.Add(this.label_Control_Port_Name);
            this.Controls.Add(this.label_Control_Port_Name_H);
            this.Controls.Add(this.btn_Sumit);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.label_Descr);
            this.Controls.Add(this.textBox_Descr);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form_Edit_Descr";
            this.Text = "Edit Description String";
            this.Load += new System.EventHandler(this.Form_Edit_Descr_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textBox_Descr;
        private System.Windows.Forms.Label label_Descr;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_Sumit;
        private System.Windows.Forms.Label label_Control_Port_Name_H;
        private System.Windows.Forms.Label label_Control_Port_Name;
        private System.Windows.Forms.Label label_Number_Of_Ports_H;
        private System.Windows.Forms.Label label_Number_Of_Ports;
        private System.Windows.Forms.Label label_FW_Ver_H;
        private System.Windows.Forms.Label label_FW_Ver;
        private System.Windows.Forms.Label label_UID_H;
        private System.Windows.Forms.Label label_UID;
        private System.Windows.Forms.Label label_OVC_H;
        private System.Windows.Forms.Label label_OVC_H2;
    }
}
