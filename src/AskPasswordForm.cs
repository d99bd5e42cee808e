/*
 * Collects a password for one hub slot and writes it into the shared Form1.Password array, padded
 * with spaces to eight characters, then closes with OK. Pressing Enter in the text box takes the
 * same path as the OK button. Cancel closes without writing anything.
 */
namespace USBCTL
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class AskPasswordForm : Form
    {
        private int Hub_Index;
        private IContainer components;
        private TextBox txtBox_Password;
        private Label lbl_Enter_Password;
        private Label lbl_Max_Chars_Password;
        private Button btn_OK;
        private Button btn_Cancel;
        private Label lbl_Invalid_Password;

        public AskPasswordForm(int j)
        {
            this.InitializeComponent();
            // Selects which Form1.Password entry btn_OK_Click overwrites.
            Hub_Index = j;
            this.txtBox_Password.PasswordChar = '*';
            // Limits typed input to eight characters, so padding in btn_OK_Click normally yields
            // exactly eight.
            this.txtBox_Password.MaxLength = 8;
        }

        private void lbl_Max_Chars_Password_Click(object sender, EventArgs e)
        {
        }

        private void AskPasswordForm_Load(object sender, EventArgs e)
        {
        }

        private void Keyin_Password(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Passes null EventArgs, which btn_OK_Click never reads.
                btn_OK_Click(this, null);
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            string tmp =  txtBox_Password.Text;
            // For example, "abc" is stored as "abc" plus five spaces, and an empty box is stored
            // as eight spaces.
            if (tmp.Length < 8)
            {
                Form1.Password[Hub_Index] = tmp.PadRight(8, ' ');
            }
            else
            {
                Form1.Password[Hub_Index] = tmp;
            }

            // Lets a ShowDialog caller tell OK from Cancel.
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtBox_Password = new TextBox();
            this.lbl_Enter_Password = new Label();
            this.lbl_Max_Chars_Password = new Label();
            this.btn_OK = new Button();
            this.btn_Cancel = new Button();
            this.lbl_Invalid_Password = new Label();

            SuspendLayout();
            // 
            // txtBox_Password
            // 
            this.txtBox_Password.Location = new Point(117, 45);
            this.txtBox_Password.Name = "txtBox_Password";
            this.txtBox_Password.Size = new Size(100, 25);
            this.txtBox_Password.TabIndex = 0;
            this.txtBox_Password.Text = "12345678";
            this.txtBox_Password.KeyDown += new KeyEventHandler(this.Keyin_Password);
            // 
            // lbl_Enter_Password
            // 
            this.lbl_Enter_Password.AutoSize = true;
            this.lbl_Enter_Password.Location = new Point(12, 48);
            this.lbl_Enter_Password.Name = "lbl_Enter_Password";
            this.lbl_Enter_Password.Size = new Size(99, 15);
            this.lbl_Enter_Password.TabIndex = 1;
            this.lbl_Enter_Password.Text = "Enter Password:";
            // 
            // lbl_Max_Chars_Password
            // 
            this.lbl_Max_Chars_Password.AutoSize = true;
            this.lbl_Max_Chars_Password.Location = new Point(114, 73);
            this.lbl_Max_Chars_Password.Name = "lbl_Max_Chars_Password";
            this.lbl_Max_Chars_Password.Size = new Size(116, 15);
            this.lbl_Max_Chars_Password.TabIndex = 2;
            this.lbl_Max_Chars_Password.Text = "(8 characters max.)";
            this.lbl_Max_Chars_Password.Click += new EventHandler(this.lbl_Max_Chars_Password_Click);
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new Point(236, 45);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new Size(70, 30);
            this.btn_OK.TabIndex = 3;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new Point(236, 92);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(70, 30);
            this.btn_Cancel.TabIndex = 4;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
            // 
            // lbl_Invalid_Password
            // 
            this.lbl_Invalid_Password.AutoSize = true;
            this.lbl_Invalid_Password.Location = new Point(12, 9);
            this.lbl_Invalid_Password.Name = "lbl_Invalid_Password";
            this.lbl_Invalid_Password.Size = new Size(303, 15);
            this.lbl_Invalid_Password.TabIndex = 5;
            this.lbl_Invalid_Password.Text = "Invalid password! Please enter the correct password.";
            // 
            // AskPasswordForm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(354, 157);
            this.Controls.Add(this.lbl_Invalid_Password);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.lbl_Max_Chars_Password);
            this.Controls.Add(this.lbl_Enter_Password);
            this.Controls.Add(this.txtBox_Password);
            this.Name = "AskPasswordForm";
            this.RightToLeftLayout = true;
            this.Text = "Password Error";
            this.Load += new EventHandler(this.AskPasswordForm_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
