/*
 * Drives the main window the way a user would, answering the modal dialogs it opens and checking
 * the results against hubs.txt. Click hooks Application.Idle, because a dialog's ShowDialog loop
 * raises that event while it waits, and this lets scripted answers run inside the modal loops.
 * Find and Answer are shared with the dialog tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace USBCTL.Tests
{
    public class Form1Tests
    {
        // The lines of hubs.txt that are hubs, split into their fields.
        static string[][] Hub_Lines()
        {
            // The file is split on every '|', so a description that contains '|' would spread over
            // more fields than index 6.
            return File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hubs.txt"))
                .Where(l => !l.StartsWith("#") && l.Trim() != "").Select(l => l.Split('|')).ToArray();
        }

        static ListBox Hub_List(Form1 form)
        {
            return Find<ListBox>(form, "listBox_Hubs");
        }

        internal static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches nested controls too and takes the first match; a missing name throws
            // instead of returning null.
            return (T)parent.Controls.Find(name, true)[0];
        }

        // Answers a dialog: types each (box, text) pair in order, then clicks the button.
        internal static Action<Form> Answer(string button, params string[] box_text)
        {
            return dialog =>
            {
                // box_text alternates between a box name and its text, so i steps by 2; an odd
                // count would throw on the last name.
                for (int i = 0; i < box_text.Length; i += 2)
                    Find<TextBox>(dialog, box_text[i]).Text = box_text[i + 1];
                Find<Button>(dialog, button).PerformClick();
            };
        }

        // Selects hub j, clicks the main window's button and answers the modal dialogs it opens, in turn;
        // a dialog beyond the answers is closed. Returns the dialogs' class names in the order they came.
        static List<string> Click(Form1 main, int j, string button, params Action<Form>[] answers)
        {
            List<string> seen = new List<string>();
            HashSet<Form> answered = new HashSet<Form>();
            EventHandler idle = (s, e) =>
            {
                // Takes the newest visible dialog not handled yet, because a dialog that has just
                // been answered can still be open on the next Idle.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != main && f.Visible && !answered.Contains(f));
                if (dialog == null)
                    return;
                answered.Add(dialog);
                // Answers are used in order of arrival, so the third dialog gets answers[2]; any
                // extra dialog is closed, which the handlers treat as cancelled.
                if (seen.Count < answers.Length)
                    answers[seen.Count](dialog);
                else
                    dialog.Close();
                // The name is recorded after answering, so seen.Count still pointed at this
                // dialog's answer above.
                seen.Add(dialog.GetType().Name);
            };
            // The click handlers read SelectedIndex, so the row must be chosen before the click.
            Hub_List(main).SelectedIndex = j;
            Application.Idle += idle;
            try
            {
                // PerformClick runs the handler synchronously, so it returns only after every
                // dialog the handler opened has closed.
                Find<Button>(main, button).PerformClick();
            }
            finally
            {
                // Removing the handler in finally keeps it from answering dialogs in later tests,
                // even when an assertion inside it throws.
                Application.Idle -= idle;
            }
            return seen;
        }

        [Fact]
        public void Start_lists_each_hub_with_its_description()
        {
            string[][] hubs = Hub_Lines();
            using (Form1 form = new Form1())
            {
                ListBox list = Hub_List(form);
                Assert.Equal(hubs.Length, list.Items.Count);
                for (int j = 0; j < hubs.Length; j++)
                {
                    Assert.Contains(hubs[j][0], (string)list.Items[j]);
                    Assert.Contains(hubs[j][6], (string)list.Items[j]);
                }
                // No hub's password is known at start, so every entry is empty.
                Assert.All(Form1.Password, p => Assert.Equal("", p));
            }
        }

        [Fact]
        public void Edit_Description_asks_for_the_password_until_the_hub_takes_it()
        {
            string[][] hubs = Hub_Lines();
            using (Form1 main = new Form1())
            {
                main.Show();
                // Password[0] starts empty and the hub refuses it, which brings the first prompt;
                // "wrong" is refused as well, and only the password from hubs.txt succeeds.
                List<string> seen = Click(main, 0, "btn_Edit_Descr",
                    Answer("btn_Sumit", "textBox_Descr", "Renamed hub"),
                    Answer("btn_OK", "txtBox_Password", "wrong"),
                    Answer("btn_OK", "txtBox_Password", hubs[0][5]));
                Assert.Equal(new[] { "Form_Edit_Descr", "AskPasswordForm", "AskPasswordForm" }, seen);
                Assert.Contains("Renamed hub", (string)Hub_List(main).Items[0]);

                // Cancel in the password prompt abandons the write.
                seen = Click(main, 1, "btn_Edit_Descr",
                    Answer("btn_Sumit", "textBox_Descr", "Not written"),
                    Answer("btn_Cancel"));
                Assert.Equal(new[] { "Form_Edit_Descr", "AskPasswordForm" }, seen);
                Assert.Contains(hubs[1][6], (string)Hub_List(main).Items[1]);
            }
        }

        [Fact]
        public void Set_Password_changes_the_hub_password_and_asks_when_the_old_one_is_wrong()
        {
            string[][] hubs = Hub_Lines();
            using (Form1 main = new Form1())
            {
                main.Show();
                List<string> seen = Click(main, 0, "btn_Set_Password",
                    Answer("btn_Change_Password", "txtBox_Old_Password", hubs[0][5], "txtBox_New_Password", "newpw", "txtBox_Confirm_New_Password", "newpw"));
                Assert.Equal(new[] { "SetPasswordForm" }, seen);
                // Password[0] now holds the new password, so the edit succeeds without any prompt.
                seen = Click(main, 0, "btn_Edit_Descr", Answer("btn_Sumit", "textBox_Descr", "After change"));
                Assert.Equal(new[] { "Form_Edit_Descr" }, seen);
                Assert.Contains("After change", (string)Hub_List(main).Items[0]);

                // A wrong old password brings the prompt; the hub's current one then makes the change.
                seen = Click(main, 1, "btn_Set_Password",
                    Answer("btn_Change_Password", "txtBox_Old_Password", "wrong", "txtBox_New_Password", "abc", "txtBox_Confirm_New_Password", "abc"),
                    Answer("btn_OK", "txtBox_Password", hubs[1][5]));
                Assert.Equal(new[] { "SetPasswordForm", "AskPasswordForm" }, seen);
                // A single dialog shows that Password[1] was updated to the new password.
                seen = Click(main, 1, "btn_Edit_Descr", Answer("btn_Sumit", "textBox_Descr", "x"));
                Assert.Equal(new[] { "Form_Edit_Descr" }, seen);
            }
        }
    }
}
