// Stand-in for the USB hub, a device these machines lack. It is not the hub's own code: Find() reads the
// hubs from hubs.txt beside the program, one a line, and each hub is then kept in memory.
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
    }
}
