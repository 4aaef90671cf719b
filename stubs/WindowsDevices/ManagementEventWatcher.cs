// Stand-in for System.Management's device change events: a started watcher raises EventArrived
// whenever the device file changes, as Windows does when a device is plugged in or out.
using System;
using System.Threading;
using WindowsDevices;

namespace System.Management
{
    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    public class EventArrivedEventArgs : EventArgs
    {
    }

    public class WqlEventQuery
    {
        public WqlEventQuery(string queryOrEventClassName)
        {
        }
    }

    public class ManagementEventWatcher : IDisposable
    {
        private readonly object gate = new object();
        private Timer timer;
        private string stamp;

        public ManagementEventWatcher(WqlEventQuery query)
        {
        }

        public event EventArrivedEventHandler EventArrived;

        public void Start()
        {
            this.stamp = DeviceTable.Stamp();
            this.timer = new Timer(_ => Poll(), null, 200, 200);
        }

        private void Poll()
        {
            lock (this.gate)
            {
                var now = DeviceTable.Stamp();
                if (now == this.stamp) return;
                this.stamp = now;
                EventArrived?.Invoke(this, new EventArrivedEventArgs());
            }
        }

        public void Dispose()
        {
            this.timer?.Dispose();
        }
    }
}
