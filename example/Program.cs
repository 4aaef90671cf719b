/*
 * Queries the ports once, then encodes two messages only to print their names and bytes; nothing
 * is sent to the unit. The watcher's lifetime is the using block, which ends when Enter is read.
 */
using System;
using System.Linq;
using Communication.JsonApi;
using Communication.Zensania;
using Communication.Zensania.Messages;
using SerialPortUtils;

namespace Example
{
    /// <summary>
    /// Lists the serial ports, prints two messages for the unit at address 1, then reports port
    /// changes until Enter is pressed.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            var (adapter, ports) = Detector.GetAvailablePorts();
            foreach (var port in ports)
            {
                Console.WriteLine($"{port.Port}: {port.Description}");
            }
            // GetAvailablePorts gives a null adapter when none is recognised, so the null case is
            // printed separately.
            Console.WriteLine(adapter == null ? "No adapter found" : $"Adapter on {adapter.Port}");

            // The channel is left at its default, Unit (0), so both frames address the unit as a
            // whole.
            var unit = new Destination(1, UnitType.Amp250);
            foreach (var message in new ZensaniaMessage[] { new PingRequest(unit), new DspVolume(unit, -6) })
            {
                Console.WriteLine($"{message.Type}: {message.Raw}");
            }

            using (var detector = new Detector())
            {
                // The adapter argument can be null once the adapter is unplugged, hence the
                // null-conditional.
                detector.PortsChanged += (zensaniaAdapter, otherPorts) => Console.WriteLine(
                    $"PortsChanged: adapter {zensaniaAdapter?.Port ?? "none"}; ports {string.Join(", ", otherPorts.Select(p => p.Description))}");
                detector.StartWatcher();
                Console.WriteLine("Watching for port changes; press Enter to stop.");
                Console.ReadLine();
            }
        }
    }
}
