/*
 * Holds the helpers the UI tests use to reach private form members by reflection, to raise input
 * events, and to act on modal dialogs that block the test thread. It also holds the FakeInterface
 * and FakeStatistics adapter types for the traffic tests. WhileOpen must be called before the call
 * that shows the dialog, because that call does not return until the dialog closes. The dialog's
 * own message loop then runs the timer that finds and drives it.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The windows share one display and the static answer of MyMessageBox.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PortFlowMonitor.Tests
{
    static class Ui
    {
        public static T Field<T>(object owner, string name)
        {
            // Finds public and non-public instance fields by exact name; with a wrong name
            // GetField returns null and the call throws.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(owner);
        }

        public static void SetField(object owner, string name, object value)
        {
            // Looks only at non-public fields, so a public field is not found here.
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(owner, value);
        }

        /// <summary>
        /// Raises a control's event as user input does, through its protected On... method.
        /// </summary>
        public static void Raise(Control control, string onEvent, EventArgs e)
        {
            // The method is matched on Control by the argument's exact runtime type, so a
            // MouseEventArgs finds OnMouseDown(MouseEventArgs). Invoke still runs any override in
            // the control's own class.
            typeof(Control).GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }

        public static void Click(object owner, string pictureBox)
        {
            // Works for any control held in a field of that name.
            Raise(Field<Control>(owner, pictureBox), "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// Runs the action on the next modal form of type T once it shows. A failing action closes
        /// the form, so that the test goes on to fail on what the form returned.
        /// </summary>
        public static void WhileOpen<T>(Action<T> action) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread's message loop, which the modal dialog
            // keeps running while the test thread waits inside it.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // The Visible filter skips forms of type T that are not shown.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                // Disposed before the action, so the action runs only once, even if it opens
                // another dialog.
                timer.Dispose();
                try
                {
                    action(form);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    // Closing ends the modal call, so the test fails on the result instead of
                    // hanging.
                    form.Close();
                }
            };
            timer.Start();
        }

        public static bool WaitFor(Func<bool> condition)
        {
            // Pumps messages for up to 15 seconds. The final check means a condition that is met
            // right at the deadline still returns true.
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return condition();
        }
    }

    /// <summary>
    /// An adapter whose counters the test sets. Each read adds Step to both, and a failing adapter
    /// throws as a removed one does.
    /// </summary>
    class FakeInterface : NetworkInterface
    {
        private readonly string name;
        public long BytesSent;
        public long BytesReceived;
        /// <summary>
        /// Defaults to 0, which the shown tests keep, so the counters move only when a test changes
        /// them.
        /// </summary>
        public long Step;
        public bool Fails;

        public FakeInterface(string name)
        {
            this.name = name;
        }

        public override IPv4InterfaceStatistics GetIPv4Statistics()
        {
            // This exception is the failure the fetcher tests expect to see reported through
            // removed.
            if (Fails)
                throw new NetworkInformationException();
            BytesSent += Step;
            BytesReceived += Step;
            // A snapshot of both counters as they are at this read.
            return new FakeStatistics(BytesSent, BytesReceived);
        }

        public override string Name { get { return name; } }
        public override string Id { get { return name; } }
        public override string Description { get { return name; } }
        public override OperationalStatus OperationalStatus { get { return OperationalStatus.Up; } }
        public override long Speed { get { return 0; } }
        public override bool IsReceiveOnly { get { return false; } }
        public override bool SupportsMulticast { get { return false; } }
        public override NetworkInterfaceType NetworkInterfaceType { get { return NetworkInterfaceType.Ethernet; } }
        public override IPInterfaceProperties GetIPProperties() { throw new NotSupportedException(); }
        public override PhysicalAddress GetPhysicalAddress() { throw new NotSupportedException(); }
        public override bool Supports(NetworkInterfaceComponent networkInterfaceComponent) { return true; }
    }

    /// <summary>
    /// Only the byte counts carry values; every other counter reads zero.
    /// </summary>
    class FakeStatistics : IPv4InterfaceStatistics
    {
        private readonly long sent;
        private readonly long received;

        public FakeStatistics(long sent, long received)
        {
            this.sent = sent;
            this.received = received;
        }

        public override long BytesSent { get { return sent; } }
        public override long BytesReceived { get { return received; } }
        public override long IncomingPacketsDiscarded { get { return 0; } }
        public override long IncomingPacketsWithErrors { get { return 0; } }
        public override long IncomingUnknownProtocolPackets { get { return 0; } }
        public override long NonUnicastPacketsReceived { get { return 0; } }
        public override long NonUnicastPacketsSent { get { return 0; } }
        public override long OutgoingPacketsDiscarded { get { return 0; } }
        public override long OutgoingPacketsWithErrors { get { return 0; } }
        public override long OutputQueueLength { get { return 0; } }
        public override long UnicastPacketsReceived { get { return 0; } }
        public override long UnicastPacketsSent { get { return 0; } }
    }
}
