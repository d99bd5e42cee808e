/*
 * Lists the hubs that Hub.Find returns and lets the user rewrite a selected hub's description or
 * change its password. Each list row and each Password entry share the hub's index j, so the list,
 * Hubs and Password stay in step only because the constructor fills all three in one loop. The
 * dialogs return their entries through the static fields, and the click handlers read those fields
 * after ShowDialog returns OK. A handler keeps retrying the hub call and asking for the password
 * until the hub accepts it or the prompt is cancelled.
 */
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
        /// <summary>
        /// One entry per hub, indexed like Hubs and the list rows; an entry is the last password
        /// the hub accepted or the user typed.
        /// </summary>
        public static string[] Password;
        /// <summary>
        /// Set by SetPasswordForm before it closes with OK, then read by btn_Set_Password_Click.
        /// </summary>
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
            // Port, UID and description are joined by three spaces, for example "COM3
            // 01234567ABCD   old".
            return string.Format("{0}   {1}   {2}", hub.PortName, hub.UID, hub.Descr);
        }

        private void btn_Edit_Descr_Click(object sender, EventArgs e)
        {
            int j = listBox_Hubs.SelectedIndex;
            // SelectedIndex is -1 when no row is selected, so the handler does nothing.
            if (j < 0)
                return;
            Hub hub = Hubs[j];
            using (Form_Edit_Descr form = new Form_Edit_Descr(hub.PortName, hub.nPorts, hub.FW_Ver, hub.UID, hub.OVC_States, hub.Descr))
            {
                // A cancelled edit returns before the hub is touched, and the row keeps its text.
                if (form.ShowDialog() != DialogResult.OK)
                    return;
                // While the hub refuses the password, ask for it.
                while (!hub.Write_Descr(Password[j], form.description))
                    if (!Ask_Password(j))
                        return;
            }
            // This is reached only after Write_Descr succeeds; a cancelled prompt returns first,
            // so the row still shows the old description.
            listBox_Hubs.Items[j] = Hub_Line(hub);
        }

        private void btn_Set_Password_Click(object sender, EventArgs e)
        {
            int j = listBox_Hubs.SelectedIndex;
            if (j < 0)
                return;
            using (SetPasswordForm form = new SetPasswordForm(j))
                if (form.ShowDialog() != DialogResult.OK)
                    return;
            // The first try uses the old password typed in the dialog; on refusal the prompted
            // password replaces it, while the new password and its confirmation are kept.
            while (!Hubs[j].Change_Password(Old_Password, New_Password, Confirm_New_Password))
            {
                if (!Ask_Password(j))
                    return;
                Old_Password = Password[j];
            }
            // The new password is saved here so that later edits of this hub pass without a
            // prompt.
            Password[j] = New_Password;
        }

        // Asks for hub j's password, which AskPasswordForm stores in Password[j]; false on Cancel.
        private bool Ask_Password(int j)
        {
            using (AskPasswordForm ask = new AskPasswordForm(j))
                return ask.ShowDialog() == DialogResult.OK;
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
            this.btn_Edit_Descr = new System.Windows.Forms.Button();
            this.btn_Set_Password = new System.Windows.Forms.Button();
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
            // btn_Edit_Descr
            // 
            this.btn_Edit_Descr.Location = new System.Drawing.Point(12, 180);
            this.btn_Edit_Descr.Name = "btn_Edit_Descr";
            this.btn_Edit_Descr.Size = new System.Drawing.Size(126, 27);
            this.btn_Edit_Descr.TabIndex = 1;
            this.btn_Edit_Descr.Text = "Edit Description";
            this.btn_Edit_Descr.UseVisualStyleBackColor = true;
            this.btn_Edit_Descr.Click += new System.EventHandler(this.btn_Edit_Descr_Click);
            // 
            // btn_Set_Password
            // 
            this.btn_Set_Password.Location = new System.Drawing.Point(150, 180);
            this.btn_Set_Password.Name = "btn_Set_Password";
            this.btn_Set_Password.Size = new System.Drawing.Size(126, 27);
            this.btn_Set_Password.TabIndex = 2;
            this.btn_Set_Password.Text = "Set Password";
            this.btn_Set_Password.UseVisualStyleBackColor = true;
            this.btn_Set_Password.Click += new System.EventHandler(this.btn_Set_Password_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 222);
            this.Controls.Add(this.btn_Set_Password);
            this.Controls.Add(this.btn_Edit_Descr);
            this.Controls.Add(this.listBox_Hubs);
            this.Name = "Form1";
            this.Text = "USBCTL";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox listBox_Hubs;
        private System.Windows.Forms.Button btn_Edit_Descr;
        private System.Windows.Forms.Button btn_Set_Password;
    }
}
