/*
 * Checks the three dialogs on their own, without the main window. The tests cover how the edit
 * dialog colours and places its port labels from the OVC_States string, which entries enable the
 * Change button, and how the password dialogs pad what is typed to 8 characters before storing it
 * in Form1's static fields. Find and Answer come from Form1Tests and locate controls by name.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static USBCTL.Tests.Form1Tests;

namespace USBCTL.Tests
{
    public class DialogRulesTests
    {
        /// <summary>
        /// Port labels are taken to be every Label in the form's only Panel; Single throws if the
        /// form has no Panel or more than one.
        /// </summary>
        static Label[] Port_Labels(Form_Edit_Descr form)
        {
            return form.Controls.OfType<Panel>().Single().Controls.OfType<Label>().ToArray();
        }

        [Fact]
        public void Edit_Descr_colours_ports_by_OVC_States_and_keeps_description_unless_submitted()
        {
            using (Form_Edit_Descr form = new Form_Edit_Descr("COM3", 16, "v02", "01234567ABCD", "01020000", "old"))
            {
                Label[] ports = Port_Labels(form);
                // With 16 ports there are 16 labels, numbered 1 to 16 in order.
                Assert.Equal(Enumerable.Range(1, 16).Select(n => n.ToString()), ports.Select(l => l.Text));
                // For "01020000" the test expects exactly ports 1 and 10 in green and the other 14
                // in red.
                Assert.Equal(new[] { "1", "10" }, ports.Where(l => l.ForeColor == Color.SeaGreen).Select(l => l.Text));
                Assert.Equal(14, ports.Count(l => l.ForeColor == Color.Red));
                Assert.True(Find<Label>(form, "label_OVC_H").Enabled);

                // Every port label stands on the overcurrent rows, right of their header and legend, on no other label.
                Point panel = form.Controls.OfType<Panel>().Single().Location;
                // The header area is the smallest rectangle that holds both header labels.
                Rectangle header = Rectangle.Union(Find<Label>(form, "label_OVC_H").Bounds, Find<Label>(form, "label_OVC_H2").Bounds);
                Label[] others = form.Controls.OfType<Label>().ToArray();
                foreach (Label port in ports)
                {
                    Rectangle at = port.Bounds;
                    // Port bounds are relative to the panel, so they are moved into form
                    // coordinates before comparing them with form-level labels.
                    at.Offset(panel);
                    Assert.InRange(at.Top, header.Top, header.Bottom);
                    Assert.True(at.Left >= header.Right, port.Text);
                    Assert.DoesNotContain(others, l => l.Bounds.IntersectsWith(at));
                }
            }
            // An empty OVC_States string gives a "-" in grey for every port and disables both
            // header labels.
            using (Form_Edit_Descr form = new Form_Edit_Descr("COM5", 4, "v01", "00000000BEEF", "", "old"))
            {
                Assert.All(Port_Labels(form), l => { Assert.Equal("-", l.Text); Assert.Equal(Color.Gray, l.ForeColor); });
                Assert.False(Find<Label>(form, "label_OVC_H").Enabled);
                Assert.False(Find<Label>(form, "label_OVC_H2").Enabled);
            }
            // Only Submit copies the text box into description; Cancel leaves the value the form
            // was built with.
            foreach (string button in new[] { "btn_Cancel", "btn_Sumit" })
            {
                Form_Edit_Descr form = new Form_Edit_Descr("COM3", 8, "v02", "UID", "FF000000", "old");
                form.Show();
                Answer(button, "textBox_Descr", "new")(form);
                Assert.Equal(button == "btn_Sumit" ? "new" : "old", form.description);
            }
        }

        [Fact]
        public void Set_Password_enables_change_only_for_a_confirmed_new_password_and_pads_to_8()
        {
            // The dialog is built for hub 0, so Form1.Password gets a one-entry array before it
            // opens.
            Form1.Password = new[] { "" };
            using (SetPasswordForm form = new SetPasswordForm(0))
            {
                form.Show();
                Button change = Find<Button>(form, "btn_Change_Password");
                TextBox old_box = Find<TextBox>(form, "txtBox_Old_Password");
                TextBox new_box = Find<TextBox>(form, "txtBox_New_Password");
                TextBox confirm = Find<TextBox>(form, "txtBox_Confirm_New_Password");
                Assert.False(change.Enabled);
                new_box.Text = "abc";
                confirm.Text = "abc";
                // The test requires a non-empty old password, a non-empty new password and a
                // matching confirmation before Change is enabled.
                Assert.False(change.Enabled);      // the old password is still empty
                old_box.Text = "old";
                confirm.Text = "ab";
                Assert.False(change.Enabled);      // confirm differs from the new one
                new_box.Text = "";
                confirm.Text = "";
                Assert.False(change.Enabled);      // an empty new password
                new_box.Text = "abc";
                confirm.Text = "abc";
                Assert.True(change.Enabled);
                change.PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // "old" becomes "old" followed by five spaces, padded on the right to 8
                // characters.
                Assert.Equal("old     ", Form1.Old_Password);
                Assert.Equal("abc     ", Form1.New_Password);
                Assert.Equal("abc     ", Form1.Confirm_New_Password);
            }
        }

        [Fact]
        public void Ask_Password_pads_the_entry_to_8_and_takes_Enter_as_OK()
        {
            // Password[0] starts as null here, so the value asserted afterwards can only have come
            // from the dialog.
            Form1.Password = new string[1];
            using (AskPasswordForm form = new AskPasswordForm(0))
            {
                form.Show();
                Answer("btn_OK", "txtBox_Password", "abc")(form);
                Assert.Equal("abc     ", Form1.Password[0]);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            using (AskPasswordForm form = new AskPasswordForm(0))
            {
                form.Show();
                TextBox box = Find<TextBox>(form, "txtBox_Password");
                box.Text = "";
                // OnKeyDown is protected, so reflection is used to raise the text box's KeyDown
                // event as if Enter had been pressed.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(box, new object[] { new KeyEventArgs(Keys.Return) });
                // An empty entry is padded to eight spaces and is still accepted as OK.
                Assert.Equal("        ", Form1.Password[0]);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }
    }
}
