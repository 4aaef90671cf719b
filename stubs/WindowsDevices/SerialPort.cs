// Stand-in for System.IO.Ports: the COM ports are the PortName column of the device file.
using System.Linq;
using WindowsDevices;

namespace System.IO.Ports
{
    public class SerialPort
    {
        public static string[] GetPortNames()
        {
            return DeviceTable.Read()
                .Where(columns => columns.Length > 3 && columns[3].Length > 0)
                .Select(columns => columns[3])
                .ToArray();
        }
    }
}
