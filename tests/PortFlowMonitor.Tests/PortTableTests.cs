/*
 * Checks the port table built by PortTrafficFetcher.getPortDetails and the way MainForm shows it.
 * Real loopback sockets are opened in this process on ports the system picks. Each expected row is
 * found by its port and must name this process's id and name. The form tests find columns by
 * header text. They drive the modal column chooser through Ui.WhileOpen, which is scheduled before
 * the button click that opens the chooser.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PortFlowMonitor.Tests
{
    public class PortTableTests
    {
        /// <summary>
        /// Read once; its Id and ProcessName are what every row for the tests' own sockets should
        /// carry.
        /// </summary>
        private static readonly Process self = Process.GetCurrentProcess();

        [Fact]
        public void TcpRowsCarryOwnerPortsStatesAndBytes()
        {
            const int size = 10000;
            // Port 0 lets the system pick a free port, which is then read back from LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            using (TcpClient client = new TcpClient())
            {
                client.Connect(IPAddress.Loopback, port);
                using (TcpClient server = listener.AcceptTcpClient())
                {
                    byte[] data = new byte[size];
                    client.GetStream().Write(data, 0, size);
                    // Each side writes 10000 bytes and the other reads them all, so both
                    // connection ends should count at least that many bytes sent and received.
                    readAll(server, data);
                    server.GetStream().Write(data, 0, size);
                    readAll(client, data);
                    // Gives the last acknowledgement time to arrive.
                    Thread.Sleep(200);
                    int clientPort = ((IPEndPoint)client.Client.LocalEndPoint).Port;

                    List<PortDetails> rows = new PortTrafficFetcher().getPortDetails();

                    // Single fails on zero matches or on several, so each socket must appear as
                    // exactly one row. The listener stays a LISTEN row beside the accepted
                    // connection on the same port.
                    PortDetails listening = rows.Single(r => r.PROTOCOL == "TCP" && r.LOCALPORT == port && r.STATE == "LISTEN");
                    PortDetails clientEnd = rows.Single(r => r.PROTOCOL == "TCP" && r.LOCALPORT == clientPort && r.REMOTEPORT == port);
                    PortDetails serverEnd = rows.Single(r => r.PROTOCOL == "TCP" && r.LOCALPORT == port && r.REMOTEPORT == clientPort);
                    foreach (PortDetails row in new[] { listening, clientEnd, serverEnd })
                    {
                        Assert.Equal(self.Id, row.PROCESSID);
                        Assert.Equal(self.ProcessName, row.PROCESS);
                        Assert.Equal("127.0.0.1", row.LOCALADDRESS);
                    }
                    foreach (PortDetails row in new[] { clientEnd, serverEnd })
                    {
                        Assert.Equal("ESTABLISHED", row.STATE);
                        Assert.True(row.BYTESENT >= size, "sent " + row.BYTESENT);
                        Assert.True(row.BYTESRECEIVED >= size, "received " + row.BYTESRECEIVED);
                    }
                }
            }
            listener.Stop();
        }

        [Fact]
        public void UdpRowCarriesOwnerAndPort()
        {
            using (UdpClient socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                int port = ((IPEndPoint)socket.Client.LocalEndPoint).Port;

                // UDP has no connection state, so the row is expected to carry a null STATE.
                PortDetails row = new PortTrafficFetcher().getPortDetails().Single(r => r.PROTOCOL == "UDP" && r.LOCALPORT == port);

                Assert.Equal(self.Id, row.PROCESSID);
                Assert.Equal(self.ProcessName, row.PROCESS);
                Assert.Equal("127.0.0.1", row.LOCALADDRESS);
                Assert.Null(row.STATE);
            }
        }

        [Fact]
        public void ProcessNameFillsTheOwnersUserName()
        {
            // Only PROCESS is set; the test expects USERNAME to come from the owner of the named
            // process, here the current user.
            PortDetails details = new PortDetails { PROCESS = self.ProcessName };

            Assert.Equal(System.Environment.UserName, details.USERNAME);
        }

        [Fact]
        public void TheTableShowsAListenersPortAndPid()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            // The form is never shown, so the table is expected to be filled by the constructor
            // alone.
            using (MainForm form = new MainForm())
            {
                List<string> headers = Headers(form);
                // Indexes come from header text, so the check holds whichever columns are on.
                int portColumn = headers.IndexOf("Local Port");
                int pidColumn = headers.IndexOf("PID");

                Assert.Contains(form.listView_ports.Items.Cast<ListViewItem>(),
                    item => item.SubItems[portColumn].Text == port && item.SubItems[pidColumn].Text == self.Id.ToString());
            }
            listener.Stop();
        }

        [Fact]
        public void ColumnsFollowTheChooserOnOkAndStayOnCancel()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                // Read from the form's field before the dialog opens, so the later asserts check
                // the instance the form keeps.
                ColumnChooserForm chooser = Ui.Field<ColumnChooserForm>(form, "columnChooser");
                Ui.WhileOpen<ColumnChooserForm>(open =>
                {
                    open.checkBoxProtocol.Checked = true;
                    open.checkBoxcpuusage.Checked = false;
                    open.checkBoxthreadcount.Checked = true;
                    Ui.Click(open, "pictureBox_clmok");
                });
                form.button_columns.PerformClick();
                // Protocol and Thread Count are added and CPU usage stays off, with the headers in
                // this order.
                string[] afterOk = { "Protocol", "Process", "Local Port", "PID", "Bytes Sent", "Bytes Received", "Memory Usage", "Thread Count" };
                Assert.Equal(afterOk, Headers(form));

                Ui.WhileOpen<ColumnChooserForm>(open =>
                {
                    open.checkBoxProtocol.Checked = false;
                    open.checkBoxstate.Checked = true;
                    // The boxes change, then Cancel is pressed: neither the headers nor the
                    // chooser's check boxes should keep those changes.
                    Ui.Click(open, "pictureBox_clmcancel");
                });
                form.button_columns.PerformClick();

                Assert.Equal(afterOk, Headers(form));
                Assert.True(chooser.checkBoxProtocol.Checked);
                Assert.False(chooser.checkBoxstate.Checked);
                Assert.False(chooser.checkBoxcpuusage.Checked);
            }
        }

        private static List<string> Headers(MainForm form)
        {
            // Header texts in the order of the Columns collection.
            return form.listView_ports.Columns.Cast<ColumnHeader>().Select(c => c.Text).ToList();
        }

        private static void readAll(TcpClient client, byte[] buffer)
        {
            // Read can return fewer bytes than asked, so this loops until the buffer is full.
            for (int read = 0; read < buffer.Length; )
                read += client.GetStream().Read(buffer, read, buffer.Length - read);
        }
    }
}
