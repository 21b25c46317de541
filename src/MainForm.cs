using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace PortFlowMonitor
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// What each column of ColumnChooserForm.COLUMN_LIST shows of a port's row.
        /// </summary>
        private static readonly Dictionary<string, Func<PortDetails, object>> columnValues = new Dictionary<string, Func<PortDetails, object>>
        {
            { "Protocol", p => p.PROTOCOL },
            { "Process", p => p.PROCESS },
            { "State", p => p.STATE },
            { "Local Address", p => p.LOCALADDRESS },
            { "Local Port", p => p.LOCALPORT },
            { "PID", p => p.PROCESSID },
            { "Priority", p => p.BASEPRIORITY },
            { "User Name", p => p.USERNAME },
            { "Bytes Sent", p => p.BYTESENT },
            { "Bytes Received", p => p.BYTESRECEIVED },
            { "Cpu Usage", p => p.CPUUSAGE },
            { "Memory Usage", p => p.MEMORYUSAGE },
            { "Thread Count", p => p.THREADS },
        };

        private readonly PortTrafficFetcher portTraffic = new PortTrafficFetcher();
        /// <summary>
        /// One chooser for the window's life, so that Cancel can put back the boxes of the last OK.
        /// </summary>
        private readonly ColumnChooserForm columnChooser = new ColumnChooserForm();

        public MainForm()
        {
            InitializeComponent();
            updateColumns();
            refreshPorts();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // calculateBandWidth never returns, so it gets a thread of its own. As a background
            // thread it ends with the program when the window closes.
            Thread sampling = new Thread(interfacespecificControl1.calculateBandWidth);
            sampling.IsBackground = true;
            sampling.Start();
        }

        /// <summary>
        /// Raised on every redraw, on the UI thread, while the newest value is over the threshold.
        /// </summary>
        private void interfacespecificControl1_exceeded()
        {
            label_alert.Text = "Bandwidth threshold exceeded at " + DateTime.Now.ToString("HH:mm:ss");
        }

        private void button_columns_Click(object sender, EventArgs e)
        {
            columnChooser.ShowDialog(this);
            updateColumns();
            refreshPorts();
        }

        private void timer_ports_Tick(object sender, EventArgs e)
        {
            refreshPorts();
        }

        private void updateColumns()
        {
            listView_ports.Columns.Clear();
            foreach (string column in columnChooser.COLUMN_LIST)
            {
                listView_ports.Columns.Add(column, 90);
            }
        }

        private void refreshPorts()
        {
            listView_ports.BeginUpdate();
            listView_ports.Items.Clear();
            foreach (PortDetails details in portTraffic.getPortDetails())
            {
                string[] values = new string[columnChooser.COLUMN_LIST.Count];
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = Convert.ToString(columnValues[(string)columnChooser.COLUMN_LIST[i]](details));
                }
                listView_ports.Items.Add(new ListViewItem(values));
            }
            listView_ports.EndUpdate();
        }
    }
}
