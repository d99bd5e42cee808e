/*
 * A dialog that collects the old, new and confirmation passwords for one hub and hands them back
 * through static fields on Form1. The constructor masks the three boxes, limits typing to 8
 * characters, pre-fills the old password from Form1.Password at the given index, and disables the
 * button. One TextChanged handler shared by all three boxes re-enables the button. Submitting
 * writes the padded values and closes with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace USBCTL
{
    public class SetPasswordForm : Form
    {
        /// <summary>
        /// Index into Form1.Password, read only in the constructor.
        /// </summary>
        int Hub_Index;

        private IContainer components;

        public SetPasswordForm(int j)
        {
            InitializeComponent();
            Hub_Index = j;
            this.txtBox_Old_Password.PasswordChar = '*';
            this.txtBox_New_Password.PasswordChar = '*';
            this.txtBox_Confirm_New_Password.PasswordChar = '*';
            this.txtBox_Old_Password.MaxLength = 8;
            this.txtBox_New_Password.MaxLength = 8;
            this.txtBox_Confirm_New_Password.MaxLength = 8;
            // Assigning Text raises TextChanged and may enable the button, so the disable below
            // has to come after this line.
            this.txtBox_Old_Password.Text = Form1.Password[Hub_Index];
            // The button stays disabled until a box has been edited so that the confirm box matches a
            // non-empty new password and the old password is not empty.
            this.btn_Change_Password.Enabled = false;
        }

        private void btn_Change_Password_Click(object sender, EventArgs e)
        {
            // PadRight widens each value to at least 8 characters without truncating. For example,
            // "abc" becomes "abc" followed by five spaces. Typed text never exceeds 8 because of
            // MaxLength.
            Form1.Old_Password = this.txtBox_Old_Password.Text.PadRight(8, ' ');
            Form1.New_Password = this.txtBox_New_Password.Text.PadRight(8, ' ');
            Form1.Confirm_New_Password = this.txtBox_Confirm_New_Password.Text.PadRight(8, ' ');
            // Set before Close so that ShowDialog returns OK to the caller, which then reads the
            // three Form1 fields.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// All three boxes are wired to this handler, so any edit re-evaluates the button.
        /// </summary>
        private void txtBox_Confirm_New_Password_TextChanged(object sender, EventArgs e)
        {
            // Compares the unpadded text. A new password "ab" and a confirmation "ab " therefore
            // keep the button disabled, even though both would pad to the same 8 characters.
            if ((this.txtBox_New_Password.Text == this.txtBox_Confirm_New_Password.Text) &&
                this.txtBox_Old_Password.Text != "" && this.txtBox_New_Password.Text != "")
                this.btn_Change_Password.Enabled = true;
            else
                this.btn_Change_Password.Enabled = false;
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
            this.txtBox_Old_Password = new System.Windows.Forms.TextBox();
            this.txtBox_New_Password = new System.Windows.Forms.TextBox();
            this.lbl_Old_Password = new System.Windows.Forms.Label();
            this.lbl_New_Password = new System.Windows.Forms.Label();
            this.lbl_Confirm_New_Password = new System.Windows.Forms.Label();
            this.txtBox_Confirm_New_Password = new System.Windows.Forms.TextBox();
            this.btn_Change_Password = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtBox_Old_Password
            // 
            this.txtBox_Old_Password.Location = new System.Drawing.Point(177, 16);
            this.txtBox_Old_Password.Name = "txtBox_Old_Password";
            this.txtBox_Old_Password.Size = new System.Drawing.Size(85, 25);
            this.txtBox_Old_Password.TabIndex = 1;
            this.txtBox_Old_Password.Text = "pass    ";
            this.txtBox_Old_Password.TextChanged += new System.EventHandler(this.txtBox_Confirm_New_Password_TextChanged);
            // 
            // txtBox_New_Password
            // 
            this.txtBox_New_Password.Location = new System.Drawing.Point(177, 47);
            this.txtBox_New_Password.Name = "txtBox_New_Password";
            this.txtBox_New_Password.Size = new System.Drawing.Size(85, 25);
            this.txtBox_New_Password.TabIndex = 2;
            this.txtBox_New_Password.Text = "12345678";
            this.txtBox_New_Password.TextChanged += new System.EventHandler(this.txtBox_Confirm_New_Password_TextChanged);
            // 
            // lbl_Old_Password
            // 
            this.lbl_Old_Password.AutoSize = true;
            this.lbl_Old_Password.Location = new System.Drawing.Point(25, 21);
            this.lbl_Old_Password.Name = "lbl_Old_Password";
            this.lbl_Old_Password.Size = new System.Drawing.Size(89, 15);
            this.lbl_Old_Password.TabIndex = 3;
            this.lbl_Old_Password.Text = "Old Password:";
            // 
            // lbl_New_Password
            // 
            this.lbl_New_Password.AutoSize = true;
            this.lbl_New_Password.Location = new System.Drawing.Point(25, 50);
            this.lbl_New_Password.Name = "lbl_New_Password";
            this.lbl_New_Password.Size = new System.Drawing.Size(94, 15);
            this.lbl_New_Password.TabIndex = 4;
            this.lbl_New_Password.Text = "New Password:";
            // 
            // lbl_Confirm_New_Password
            // 
            this.lbl_Confirm_New_Password.AutoSize = true;
            this.lbl_Confirm_New_Password.Location = new System.Drawing.Point(25, 80);
            this.lbl_Confirm_New_Password.Name = "lbl_Confirm_New_Password";
            this.lbl_Confirm_New_Password.Size = new System.Drawing.Size(146, 15);
            this.lbl_Confirm_New_Password.TabIndex = 5;
            this.lbl_Confirm_New_Password.Text = "Confirm New Password:";
            // 
            // txtBox_Confirm_New_Password
            // 
            this.txtBox_Confirm_New_Password.Location = new System.Drawing.Point(177, 80);
            this.txtBox_Confirm_New_Password.Name = "txtBox_Confirm_New_Password";
            this.txtBox_Confirm_New_Password.Size = new System.Drawing.Size(85, 25);
            this.txtBox_Confirm_New_Password.TabIndex = 6;
            this.txtBox_Confirm_New_Password.Text = "12345678";
            this.txtBox_Confirm_New_Password.TextChanged += new System.EventHandler(this.txtBox_Confirm_New_Password_TextChanged);
            // 
            // btn_Change_Password
            // 
            this.btn_Change_Password.Location = new System.Drawing.Point(28, 120);
            this.btn_Change_Password.Name = "btn_Change_Password";
            this.btn_Change_Password.Size = new System.Drawing.Size(126, 23);
            this.btn_Change_Password.TabIndex = 7;
            this.btn_Change_Password.Text = "Change Password";
            this.btn_Change_Password.UseVisualStyleBackColor = true;
            this.btn_Change_Password.Click += new System.EventHandler(this.btn_Change_Password_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(177, 120);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(85, 23);
            this.btn_Cancel.TabIndex = 8;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // SetPasswordForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(317, 172);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Change_Password);
            this.Controls.Add(this.txtBox_Confirm_New_Password);
            this.Controls.Add(this.lbl_Confirm_New_Password);
            this.Controls.Add(this.lbl_New_Password);
            this.Controls.Add(this.lbl_Old_Password);
            this.Controls.Add(this.txtBox_New_Password);
            this.Controls.Add(this.txtBox_Old_Password);
            this.Name = "SetPasswordForm";
            this.Text = "Set Hub Password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtBox_Old_Password;
        private System.Windows.Forms.TextBox txtBox_New_Password;
        private System.Windows.Forms.Label lbl_Old_Password;
        private System.Windows.Forms.Label lbl_New_Password;
        private System.Windows.Forms.Label lbl_Confirm_New_Password;
        private System.Windows.Forms.TextBox txtBox_Confirm_New_Password;
        private System.Windows.Forms.Button btn_Change_Password;
        private System.Windows.Forms.Button btn_Cancel;
    }
}
