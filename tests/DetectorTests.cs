using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using SerialPortUtils;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Detector over the device-manager stand-in, whose device file PNP_DEVICES names.
    /// </summary>
    public class DetectorTests
    {
        /// <summary>
        /// The device class shared by Adapter and Other; Modem has another class but still has a
        /// PortName column.
        /// </summary>
        private const string Ports = "{4d36e978-e325-11ce-bfc1-08002be10318}";
        private static readonly string Adapter = Ports + "\tUSB\\VID_10C4&PID_EA63\\0001\tUSB to UART Bridge (COM3)\tCOM3";
        private static readonly string Other = Ports + "\tACPI\\PNP0501\\1\tCommunications Port (COM1)\tCOM1";
        private static readonly string Modem = "{4d36e96d-e325-11ce-bfc1-08002be10318}\tBTH\\MODEM\\1\tBluetooth Modem\tCOM7";

        /// <summary>
        /// A new unique file per call means a later call never rewrites the file an earlier one is
        /// still using.
        /// </summary>
        private static string DeviceFile(params string[] lines)
        {
            var path = Path.Combine(Path.GetTempPath(), $"devices-{Guid.NewGuid()}.txt");
            File.WriteAllLines(path, lines);
            Environment.SetEnvironmentVariable("PNP_DEVICES", path);
            return path;
        }

        [Fact]
        public void FindsAdapterAndNamesPorts()
        {
            DeviceFile(Adapter, Other, Modem);

            var (adapter, ports) = Detector.GetAvailablePorts();

            Assert.Equal("COM3", adapter.Port);
            Assert.Equal("ZENSANIA Adapter (COM3)", adapter.Description);
            // Ports keep file order; Modem is listed by its bare port name because it lacks the
            // class the others share.
            Assert.Equal(new[] { "ZENSANIA Adapter (COM3)", "Communications Port (COM1)", "COM7" }, ports.Select(p => p.Description));

            // COM1 is a prefix of COM10 but is not the adapter's port.
            DeviceFile(Other, Adapter.Replace("COM3", "COM10"));
            // The adapter is on COM10 while COM1 comes first in the file, so a prefix match would
            // wrongly pick COM1.
            Assert.Equal("COM10", Detector.GetAvailablePorts().ZensaniaAdapter.Port);
        }

        [Fact]
        public void WatcherReportsOnlyRealChanges()
        {
            var path = DeviceFile(Adapter, Other);
            var events = new List<DetectionResult>();
            var changed = new ManualResetEventSlim();
            using (var detector = new Detector())
            {
                detector.PortsChanged += (adapter, others) => { events.Add(adapter); changed.Set(); };
                detector.StartWatcher();

                // Rewriting the same lines changes the file's write time, so the stub raises
                // EventArrived, but Detector must not report it. The 600 ms pause, longer than the
                // 200 ms poll, lets that rewrite be seen on its own.
                File.WriteAllLines(path, new[] { Adapter, Other });
                Thread.Sleep(600);
                File.WriteAllLines(path, new[] { Other });

                Assert.True(changed.Wait(5000));
                // The pause gives any extra event time to arrive, so Single below fails if one was
                // raised.
                Thread.Sleep(600);
            }

            Assert.Null(Assert.Single(events));
        }
    }
}
