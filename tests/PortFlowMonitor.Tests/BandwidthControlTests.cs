/*
 * Runs the real MainForm and its InterfacespecificControl, with fake interfaces given as the
 * control's interfaceList where live traffic is needed. The tests cover start-up, sampling and the
 * threshold alert, the stop/start cycle that applies threshold and update interval, rejection of
 * out-of-range values, removal of a failing interface from the combo box, and digit-only input.
 * Private members are named in strings here, so renaming one of them in the control is not caught
 * by the compiler. Each form is wrapped in using, so it is disposed even when an assertion fails.
 */
using System;
using System.Net.NetworkInformation;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PortFlowMonitor.Tests
{
    public class BandwidthControlTests
    {
        [Fact]
        public void TheProgramOpensTheMainWindow()
        {
            Form opened = null;
            // The callback keeps the form it is given and closes it; Assert.IsType then requires
            // exactly MainForm, not a derived or other form.
            Ui.WhileOpen<Form>(form => { opened = form; form.Close(); });

            // Invoke gets null for the arguments, which fits only an entry point without
            // parameters; a Main taking string[] would make Invoke throw a parameter-count
            // exception.
            typeof(MainForm).Assembly.EntryPoint.Invoke(null, null);

            Assert.IsType<MainForm>(opened);
        }

        [Fact]
        public void SamplingChartsReadingsAndRaisesExceeded()
        {
            using (MainForm form = new MainForm())
            {
                InterfacespecificControl control = form.interfacespecificControl1;
                // 100000 bytes a reading every 250 ms is about 3000 kbps, over the 1000 kbps threshold.
                Ui.SetField(control, "interfaceList", new NetworkInterface[] { new FakeInterface("eth0") { Step = 100000 } });
                bool drawnOffUiThread = false;
                // Every repaint of the viewer records whether it came from a thread other than the
                // control's; with |= a single such repaint is enough to fail the later assertion.
                control.winChartViewer1.Invalidated += delegate { drawnOffUiThread |= control.InvokeRequired; };
                form.Show();

                // The label text is passed as the failure message, so a failure shows what the
                // alert said.
                Assert.True(Ui.WaitFor(() => form.label_alert.Text.StartsWith("Bandwidth threshold exceeded at ")), form.label_alert.Text);
                Assert.False(drawnOffUiThread);
                double[] upload = Ui.Field<double[]>(control, "uploadSpeed");
                // The expected reading is about 3000, so a value off by a factor of 1000 either
                // way (3 or 3000000) falls outside this range.
                Assert.InRange(upload[upload.Length - 1], 1000, 1000000);
                Assert.NotNull(control.winChartViewer1.Image);
            }
        }

        [Fact]
        public void StopThenStartAppliesBothValues()
        {
            using (MainForm form = new MainForm())
            {
                InterfacespecificControl control = form.interfacespecificControl1;
                MyTextBoxControl threshold = Ui.Field<MyTextBoxControl>(control, "textcontrol_thrsld");
                MyTextBoxControl interval = Ui.Field<MyTextBoxControl>(control, "textcontrol_update");
                Ui.Click(control, "pictureBox_stop");
                // Stopping must leave the default threshold of 1000 in place and make both boxes
                // editable, which the start below then relies on.
                Assert.Equal("1000", threshold.getText());
                Assert.True(threshold.IsEditable && interval.IsEditable);

                threshold.setText("2000");
                interval.setText("500");
                Ui.Click(control, "pictureBox_start");

                // The private fields, the shown labels and the locked state must all agree after
                // start; checking the fields alone would let a label that still shows the old
                // value pass.
                Assert.Equal(2000, Ui.Field<int>(control, "bandwidthThreshold"));
                Assert.Equal(500, Ui.Field<int>(control, "updateInterval"));
                Assert.Equal("2000", threshold.label_value.Text);
                Assert.Equal("500", interval.label_value.Text);
                Assert.False(threshold.IsEditable || interval.IsEditable);
            }
        }

        [Fact]
        public void ABadValueWarnsAndAppliesNothing()
        {
            using (MainForm form = new MainForm())
            {
                InterfacespecificControl control = form.interfacespecificControl1;
                MyTextBoxControl threshold = Ui.Field<MyTextBoxControl>(control, "textcontrol_thrsld");
                MyTextBoxControl interval = Ui.Field<MyTextBoxControl>(control, "textcontrol_update");
                Ui.Click(control, "pictureBox_stop");
                // Each pair holds one bad value: an empty threshold, a threshold one over 1000000,
                // and an interval of 6000 with a valid threshold. An interval of "300" marks the
                // pairs whose fault is in the threshold.
                foreach (string[] values in new[] { new[] { "", "300" }, new[] { "1000001", "300" }, new[] { "2000", "6000" } })
                {
                    threshold.setText(values[0]);
                    interval.setText(values[1]);
                    string warning = null;
                    // Set up before the click that brings up the warning; the handler keeps the
                    // message text and presses OK on the box.
                    Ui.WhileOpen<MyMessageBox>(box => { warning = Ui.Field<Label>(box, "label_msg").Text; Ui.Click(box, "pictureBox_ok"); });

                    Ui.Click(control, "pictureBox_start");

                    Assert.Contains(values[1] == "300" ? "Max :1000000 kbps" : "Min  :  250ms", warning);
                    // Nothing is applied: the defaults 1000 and 250 remain and both boxes stay
                    // editable, which lets the next pair be typed in without stopping again.
                    Assert.Equal(1000, Ui.Field<int>(control, "bandwidthThreshold"));
                    Assert.Equal(250, Ui.Field<int>(control, "updateInterval"));
                    Assert.True(threshold.IsEditable && interval.IsEditable);
                }
            }
        }

        [Fact]
        public void AnInterfaceThatFailsIsDroppedWithANotice()
        {
            using (MainForm form = new MainForm())
            {
                InterfacespecificControl control = form.interfacespecificControl1;
                // The combo box should list the system's interfaces after "All Connections", so
                // index 1 below selects this first one.
                string name = NetworkInterface.GetAllNetworkInterfaces()[0].Name;
                Assert.Contains(name, control.comboBox_interface.Items.Cast<string>());
                // The chosen interface goes down while the fresh lookup still lists it.
                control.comboBox_interface.SelectedIndex = 1;
                Ui.SetField(control, "interfaceList", new NetworkInterface[] { new FakeInterface(name) { Fails = true } });
                form.Show();

                Label status = Ui.Field<Label>(control, "label_status");
                Assert.True(Ui.WaitFor(() => status.Text.Contains(name + "  is currently down")), status.Text);
                Assert.DoesNotContain(name, control.comboBox_interface.Items.Cast<string>());
                // Each item after "All Connections" still names the interface measured for it, and
                // the selection falls back to "All Connections".
                Assert.Equal(control.comboBox_interface.Items.Cast<string>().Skip(1), Ui.Field<NetworkInterface[]>(control, "interfaceList").Select(i => i.Name));
                Assert.Equal(0, control.comboBox_interface.SelectedIndex);
                Assert.Equal(0, Ui.Field<int>(control, "selectedIndex"));
            }

            using (MainForm form = new MainForm())
            {
                // The chosen adapter, last in the list, is gone from the fresh lookup as well.
                InterfacespecificControl control = form.interfacespecificControl1;
                control.comboBox_interface.Items.Add("usb0");
                control.comboBox_interface.SelectedIndex = control.comboBox_interface.Items.Count - 1;
                Ui.SetField(control, "interfaceList", NetworkInterface.GetAllNetworkInterfaces().Concat(new[] { new FakeInterface("usb0") { Fails = true } }).ToArray());
                form.Show();

                Label status = Ui.Field<Label>(control, "label_status");
                Assert.True(Ui.WaitFor(() => status.Text.Contains("usb0  is currently down")), status.Text);
                // The removed entry was the last item, so this checks that the fallback to index 0
                // also holds when the selection sat at the end of the list.
                Assert.Equal(0, Ui.Field<int>(control, "selectedIndex"));
            }
        }

        [Fact]
        public void ThresholdBoxesTakeDigitsOnly()
        {
            using (MainForm form = new MainForm())
            {
                TextBox box = Ui.Field<MyTextBoxControl>(form.interfacespecificControl1, "textcontrol_thrsld").text_value;
                // Each key's KeyDown is raised before its KeyPress, in the order Windows sends
                // them, so a box that judges by either event is covered. Every key but A carries
                // the character '7', so only A, with 'a', may be marked handled, which stops its
                // character from being entered.
                foreach (Keys key in new[] { Keys.A, Keys.D7, Keys.NumPad3, Keys.Back })
                {
                    KeyPressEventArgs press = new KeyPressEventArgs(key == Keys.A ? 'a' : '7');
                    Ui.Raise(box, "OnKeyDown", new KeyEventArgs(key));
                    Ui.Raise(box, "OnKeyPress", press);

                    Assert.Equal(key == Keys.A, press.Handled);
                }
            }
        }
    }
}
