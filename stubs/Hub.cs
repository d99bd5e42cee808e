// Stand-in for the USB hub, a device these machines lack. It is not the hub's own code: Find() reads the
// hubs from hubs.txt beside the program, one a line, and each hub then keeps its description and
// password in memory, its password space-padded to 8 characters as the dialogs pad it.
using System;
using System.Collections.Generic;
using System.IO;

namespace USBCTL
{
    public class Hub
    {
        public string PortName, FW_Ver, UID, OVC_States, Descr;
        public int nPorts;
        private string password;

        public static List<Hub> Find()
        {
            List<Hub> hubs = new List<Hub>();
            foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hubs.txt")))
            {
                if (line.StartsWith("#") || line.Trim() == "")
                    continue;
                // PortName|nPorts|FW_Ver|UID|OVC_States|password|Descr
                string[] f = line.Split(new char[] { '|' }, 7);
                hubs.Add(new Hub
                {
                    PortName = f[0],
                    nPorts = int.Parse(f[1]),
                    FW_Ver = f[2],
                    UID = f[3],
                    OVC_States = f[4],
                    password = f[5].PadRight(8, ' '),
                    Descr = f[6]
                });
            }
            return hubs;
        }

        public bool Write_Descr(string password, string descr)
        {
            if (password != this.password)
                return false;
            Descr = descr;
            return true;
        }

        public bool Change_Password(string old_password, string new_password, string confirm)
        {
            if (old_password != password || new_password != confirm)
                return false;
            password = new_password.PadRight(8, ' ');
            return true;
        }
    }
}
