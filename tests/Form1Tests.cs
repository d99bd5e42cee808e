using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace USBCTL.Tests
{
    public class Form1Tests
    {
        // The lines of hubs.txt that are hubs, split into their fields.
        static string[][] Hub_Lines()
        {
            return File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hubs.txt"))
                .Where(l => !l.StartsWith("#") && l.Trim() != "").Select(l => l.Split('|')).ToArray();
        }

        static ListBox Hub_List(Form1 form)
        {
            return (ListBox)form.Controls.Find("listBox_Hubs", true)[0];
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
                Assert.All(Form1.Password, p => Assert.Equal("", p));
            }
        }
    }
}
