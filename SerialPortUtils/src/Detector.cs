/*
 * Lists serial ports by joining a WMI query for Plug and Play entities of one device class with
 * SerialPort.GetPortNames, labelling each port with its device caption and singling out one USB
 * adapter by vendor and product IDs. The constructor stores a first snapshot. StartWatcher
 * subscribes to device change events, and each event reruns the query and raises PortsChanged only
 * when the result differs from the stored snapshot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Management;

namespace SerialPortUtils
{
    public class Detector : IDisposable
    {
        /// <summary>
        /// The adapter argument is null when no adapter is found; the list holds every port,
        /// including the adapter's.
        /// </summary>
        public delegate void ChangedEventHandler(DetectionResult ZensaniaAdapter, List<DetectionResult> OtherPorts);
        public event ChangedEventHandler PortsChanged;
        
        private ManagementEventWatcher watcher;
        private DetectionResult previousZensaniaPort;
        private IEnumerable<DetectionResult> previousPorts = new List<DetectionResult>();

        /// <summary>
        /// This baseline means the first device event fires PortsChanged only if the ports differ
        /// from construction time.
        /// </summary>
        public Detector()
        {
            var d = GetAvailablePorts();
            previousZensaniaPort = d.ZensaniaAdapter;
            previousPorts = d.Ports;
        }

        private static DetectionResult GetZensaniaAdapterOrNull(IEnumerable<ManagementBaseObject> data, IEnumerable<string> portNames)
        {
            // The adapter is matched by USB vendor and product IDs in the device ID; its caption
            // is then searched for a port name in parentheses, so COM1 does not match "(COM10)".
            string zensaniaAdapterCaption = (string)data.FirstOrDefault(p => p["DeviceID"].ToString().Contains("VID_10C4") 
                                        && p["DeviceID"].ToString().Contains("PID_EA63"))?["Caption"];
            // With no matching device the caption is null, so every check is false and null is
            // returned.
            var zensaniaAdapterPort = portNames.FirstOrDefault(n => zensaniaAdapterCaption?.Contains($"({n})") ?? false);
            var desc = $"ZENSANIA Adapter ({zensaniaAdapterPort})";
            return zensaniaAdapterPort != null ? new DetectionResult(zensaniaAdapterPort, desc) : null;
        }

        public static (DetectionResult ZensaniaAdapter, IEnumerable<DetectionResult> Ports) GetAvailablePorts()
        {
            var query = "SELECT * FROM Win32_PnPEntity WHERE ClassGuid=\"{4d36e978-e325-11ce-bfc1-08002be10318}\"";
            using (var searcher = new ManagementObjectSearcher("root\\CIMV2", query))
            {
                var ports = searcher.Get().Cast<ManagementBaseObject>().ToList();
                var portNames = SerialPort.GetPortNames();

                var zensaniaAdapter = GetZensaniaAdapterOrNull(ports, portNames);

                // Select is deferred, so captions are looked up again each time the sequence is
                // enumerated.
                var comPorts = portNames.Select(name =>
                {
                    var comPortInfo = ports.FirstOrDefault(pp => pp["Caption"].ToString().Contains($"({name})"));
                    // If the adapter is on COM3, that entry takes the adapter description; a port
                    // with no matching caption, say COM7, keeps its bare name.
                    var comPortDescription = name == zensaniaAdapter?.Port? zensaniaAdapter.Description : (comPortInfo?["Caption"].ToString() ?? name);
                    return new DetectionResult(name, comPortDescription);
                });

                return (zensaniaAdapter, comPorts);
            }
        }

        public void StartWatcher()
        {
            WqlEventQuery q = new WqlEventQuery("SELECT * FROM Win32_DeviceChangeEvent");
            // Calling this again replaces the previous watcher, so only one subscription stays
            // live.
            watcher?.Dispose();
            watcher = new ManagementEventWatcher(q);
            watcher.EventArrived += HandleDeviceChangeEvent;
            watcher.Start();
        }

        private void HandleDeviceChangeEvent(object sender, EventArrivedEventArgs e)
        {
            var d = GetAvailablePorts();
            var zensania = d.ZensaniaAdapter;
            var ports = d.Ports;
            // Object.Equals handles null on either side; SequenceEqual also counts changed order
            // or captions as a change.
            if (!Equals(previousZensaniaPort, zensania) || !ports.SequenceEqual(previousPorts))
            {
                previousZensaniaPort = zensania;
                previousPorts = ports;
                // ToList hands subscribers a fixed list instead of the deferred query.
                PortsChanged?.Invoke(zensania, ports.ToList());
            }
        }

        public void Dispose()
        {
            watcher?.Dispose();
        }
    }
}
