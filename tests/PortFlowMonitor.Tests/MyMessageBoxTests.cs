/*
 * Drives MyMessageBox through each of its three buttons and checks the string ShowBox returns and
 * the static OK flag. Each WhileOpen is scheduled before ShowBox blocks in its modal loop, where
 * the timer then fires and clicks.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace PortFlowMonitor.Tests
{
    public class MyMessageBoxTests
    {
        [Fact]
        public void EachBoxAnswersWithItsOwnButton()
        {
            Ui.WhileOpen<MyMessageBox>(box => Ui.Click(box, "pictureBox_cancel"));
            Assert.Equal("2", MyMessageBox.ShowBox("Cancel me", "Test", null, true));

            Ui.WhileOpen<MyMessageBox>(box =>
            {
                // Pressing on the title starts a drag, through user32 or its stand-in.
                Ui.Raise(Ui.Field<Label>(box, "label_title"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Ui.Click(box, "pictureBox_ok");
            });
            Assert.Equal("1", MyMessageBox.ShowBox("OK me", "Test", null, true));
            Assert.True(MyMessageBox.OK);

            Ui.WhileOpen<MyMessageBox>(box => Ui.Click(box, "pictureBox_close"));
            // Coming after the OK box, this shows that closing sets OK back to false rather than
            // keeping the earlier true.
            Assert.Null(MyMessageBox.ShowBox("Close me", "Test", null, true));
            Assert.False(MyMessageBox.OK);
        }
    }
}
