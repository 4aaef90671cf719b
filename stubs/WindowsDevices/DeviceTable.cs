// Stand-in for Windows' device manager: its device table is the tab-separated text file named by
// PNP_DEVICES (ClassGuid, DeviceID, Caption, PortName), read afresh on each call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace WindowsDevices
{
    internal static class DeviceTable
    {
        private static string Path => Environment.GetEnvironmentVariable("PNP_DEVICES");

        public static List<string[]> Read()
        {
            return Text().Split('\n')
                .Where(line => line.Trim().Length > 0)
                .Select(line => line.TrimEnd('\r').Split('\t'))
                .ToList();
        }

        // What changes when a device is plugged in or out: the file's write time and contents.
        public static string Stamp() => File.Exists(Path) ? File.GetLastWriteTimeUtc(Path).Ticks + ":" + Text() : "";

        private static string Text() => File.Exists(Path) ? File.ReadAllText(Path) : "";
    }
}
