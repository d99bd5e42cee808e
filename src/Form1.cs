using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace USBCTL
{
    /// <summary>
    /// Main window: one line per hub found. The dialogs hand their entries back through the static fields.
    /// </summary>
    public class Form1 : Form
    {
        public static string[] Password;
        public static string Old_Password, New_Password, Confirm_New_Password;

        List<Hub> Hubs;

        private IContainer components;

        public Form1()
        {
            InitializeComponent();
            Hubs = Hub.Find();
            // A hub's password is known only once the program has asked for it.
            Password = new string[Hubs.Count];
            for (int j = 0; j < Hubs.Count; j++)
            {
                Password[j] = "";
                listBox_Hubs.Items.Add(Hub_Line(Hubs[j]));
            }
        }

        private string Hub_Line(Hub hub)
        {
            return string.Format("{0}   {1}   {2}", hub.PortName, hub.UID, hub.Descr);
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
            this.listBox_Hubs = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // listBox_Hubs
            // 
            this.listBox_Hubs.FormattingEnabled = true;
            this.listBox_Hubs.ItemHeight = 15;
            this.listBox_Hubs.Location = new System.Drawing.Point(12, 12);
            this.listBox_Hubs.Name = "listBox_Hubs";
            this.listBox_Hubs.Size = new System.Drawing.Size(560, 154);
            this.listBox_Hubs.TabIndex = 0;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 222);
            this.Controls.Add(this.listBox_Hubs);
            this.Name = "Form1";
            this.Text = "USBCTL";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox listBox_Hubs;
    }
}
