/*
 * Shows a borderless modal message dialog with a message, an optional title and image, and picture
 * boxes that act as OK and Cancel buttons. Each static ShowBox overload builds a new form, fills
 * its labels, blocks in ShowDialog until a click handler closes it, disposes it, and returns the
 * static Button_id. The result sits in static fields shared by every instance, so Button_id and OK
 * describe the most recent box. The picture boxes swap images on hover, press, release and leave
 * to look like buttons. Dragging the black title strip moves the window through a Win32 caption
 * message.
 */
namespace PortFlowMonitor
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class MyMessageBox : Form
    {
        /// <summary>
        /// These are the Win32 values that make a mouse press look like a left press on the window
        /// caption.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 161;
        public const int HT_CAPTION = 2;
        private TableLayoutPanel tableLayoutPanel_msgbuttons;
        private PictureBox pictureBox_ok;
        private TableLayoutPanel tableLayoutPanel_msgbox;
        private TableLayoutPanel tableLayoutPanel_title;
        private Label label_title;
        private Label label_msg;
        private TableLayoutPanel tableLayoutPanel1;
        private PictureBox pictureBox_info;
        private PictureBox pictureBox_close;
        public PictureBox pictureBox_cancel;
        private static MyMessageBox messageBox;
        /// <summary>
        /// Both fields are static, so each box overwrites them. The click handlers set them, and
        /// ShowBox reads Button_id after ShowDialog returns.
        /// </summary>
        private static bool isOkClicked = false;
        private static string Button_id;

        [DllImport("user32.dll", CharSet=CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// components stays null here, so only the base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// tableLayoutPanel_msgbox fills the form with the title row, an empty middle row and a
        /// 37-pixel button row. tableLayoutPanel1, holding the icon and message, is added straight
        /// to the form at its own location over that middle row. label_title shares the title
        /// panel's MouseDown handler, so dragging also works on the title text.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MyMessageBox));
            this.tableLayoutPanel_msgbuttons = new TableLayoutPanel();
            this.pictureBox_cancel = new PictureBox();
            this.pictureBox_ok = new PictureBox();
            this.tableLayoutPanel_msgbox = new TableLayoutPanel();
            this.tableLayoutPanel_title = new TableLayoutPanel();
            this.label_title = new Label();
            this.pictureBox_close = new PictureBox();
            this.label_msg = new Label();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.pictureBox_info = new PictureBox();
            this.tableLayoutPanel_msgbuttons.SuspendLayout();
            ((ISupportInitialize) this.pictureBox_cancel).BeginInit();
            ((ISupportInitialize) this.pictureBox_ok).BeginInit();
            this.tableLayoutPanel_msgbox.SuspendLayout();
            this.tableLayoutPanel_title.SuspendLayout();
            ((ISupportInitialize) this.pictureBox_close).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize) this.pictureBox_info).BeginInit();
            base.SuspendLayout();
            this.tableLayoutPanel_msgbuttons.ColumnCount = 2;
            this.tableLayoutPanel_msgbuttons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 63.57388f));
            this.tableLayoutPanel_msgbuttons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 36.42612f));
            this.tableLayoutPanel_msgbuttons.Controls.Add(this.pictureBox_cancel, 1, 0);
            this.tableLayoutPanel_msgbuttons.Controls.Add(this.pictureBox_ok, 0, 0);
            this.tableLayoutPanel_msgbuttons.Location = new Point(2, 0x63);
            this.tableLayoutPanel_msgbuttons.Margin = new Padding(2);
            this.tableLayoutPanel_msgbuttons.Name = "tableLayoutPanel_msgbuttons";
            this.tableLayoutPanel_msgbuttons.RowCount = 1;
            this.tableLayoutPanel_msgbuttons.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel_msgbuttons.Size = new Size(0x123, 0x20);
            this.tableLayoutPanel_msgbuttons.TabIndex = 0;
            this.pictureBox_cancel.Anchor = AnchorStyles.Left;
            this.pictureBox_cancel.Image = Properties.Resources.Cancel_Default;
            this.pictureBox_cancel.Location = new Point(0xbb, 4);
            this.pictureBox_cancel.Name = "pictureBox_cancel";
            this.pictureBox_cancel.Size = new Size(0x3e, 0x17);
            this.pictureBox_cancel.TabIndex = 1;
            this.pictureBox_cancel.TabStop = false;
            this.pictureBox_cancel.MouseLeave += new EventHandler(this.pictureBox_cancel_MouseLeave);
            this.pictureBox_cancel.Click += new EventHandler(this.pictureBox_cancel_Click);
            this.pictureBox_cancel.MouseDown += new MouseEventHandler(this.pictureBox_cancel_MouseDown);
            this.pictureBox_cancel.MouseHover += new EventHandler(this.pictureBox_cancel_MouseHover);
            this.pictureBox_cancel.MouseUp += new MouseEventHandler(this.pictureBox_cancel_MouseUp);
            this.pictureBox_ok.Anchor = AnchorStyles.Right;
            this.pictureBox_ok.Image = Properties.Resources.Ok_Default;
            this.pictureBox_ok.Location = new Point(0x75, 4);
            this.pictureBox_ok.Name = "pictureBox_ok";
            this.pictureBox_ok.Size = new Size(0x40, 0x17);
            this.pictureBox_ok.TabIndex = 0;
            this.pictureBox_ok.TabStop = false;
            this.pictureBox_ok.MouseLeave += new EventHandler(this.pictureBox_ok_MouseLeave);
            this.pictureBox_ok.Click += new EventHandler(this.pictureBox_ok_Click);
            this.pictureBox_ok.MouseDown += new MouseEventHandler(this.pictureBox_ok_MouseDown);
            this.pictureBox_ok.MouseHover += new EventHandler(this.pictureBox_ok_MouseHover);
            this.pictureBox_ok.MouseUp += new MouseEventHandler(this.pictureBox_ok_MouseUp);
            this.tableLayoutPanel_msgbox.ColumnCount = 1;
            this.tableLayoutPanel_msgbox.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel_msgbox.Controls.Add(this.tableLayoutPanel_msgbuttons, 0, 2);
            this.tableLayoutPanel_msgbox.Controls.Add(this.tableLayoutPanel_title, 0, 0);
            this.tableLayoutPanel_msgbox.Dock = DockStyle.Fill;
            this.tableLayoutPanel_msgbox.Location = new Point(0, 0);
            this.tableLayoutPanel_msgbox.Margin = new Padding(1);
            this.tableLayoutPanel_msgbox.Name = "tableLayoutPanel_msgbox";
            this.tableLayoutPanel_msgbox.RowCount = 3;
            this.tableLayoutPanel_msgbox.RowStyles.Add(new RowStyle(SizeType.Percent, 28.91566f));
            this.tableLayoutPanel_msgbox.RowStyles.Add(new RowStyle(SizeType.Percent, 71.08434f));
            this.tableLayoutPanel_msgbox.RowStyles.Add(new RowStyle(SizeType.Absolute, 37f));
            this.tableLayoutPanel_msgbox.Size = new Size(0x127, 0x87);
            this.tableLayoutPanel_msgbox.TabIndex = 3;
            this.tableLayoutPanel_msgbox.Paint += new PaintEventHandler(this.tableLayoutPanel_msgbox_Paint);
            this.tableLayoutPanel_title.BackColor = Color.Black;
            this.tableLayoutPanel_title.ColumnCount = 2;
            this.tableLayoutPanel_title.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel_title.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 25f));
            this.tableLayoutPanel_title.Controls.Add(this.label_title, 0, 0);
            this.tableLayoutPanel_title.Controls.Add(this.pictureBox_close, 1, 0);
            this.tableLayoutPanel_title.Dock = DockStyle.Fill;
            this.tableLayoutPanel_title.Location = new Point(2, 2);
            this.tableLayoutPanel_title.Margin = new Padding(2);
            this.tableLayoutPanel_title.Name = "tableLayoutPanel_title";
            this.tableLayoutPanel_title.RowCount = 1;
            this.tableLayoutPanel_title.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel_title.Size = new Size(0x123, 0x18);
            this.tableLayoutPanel_title.TabIndex = 1;
            this.tableLayoutPanel_title.MouseDown += new MouseEventHandler(this.tableLayoutPanel_title_MouseDown);
            this.label_title.Anchor = AnchorStyles.Left;
            this.label_title.AutoSize = true;
            this.label_title.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label_title.ForeColor = Color.WhiteSmoke;
            this.label_title.Location = new Point(3, 5);
            this.label_title.Name = "label_title";
            this.label_title.Size = new Size(0x29, 13);
            this.label_title.TabIndex = 0;
            this.label_title.Text = "label2";
            this.label_title.MouseDown += new MouseEventHandler(this.tableLayoutPanel_title_MouseDown);
            this.pictureBox_close.Anchor = AnchorStyles.None;
            this.pictureBox_close.Image = Properties.Resources.CloseIcon_Default;
            this.pictureBox_close.Location = new Point(0x10d, 5);
            this.pictureBox_close.Name = "pictureBox_close";
            this.pictureBox_close.Size = new Size(0x13, 14);
            this.pictureBox_close.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox_close.TabIndex = 1;
            this.pictureBox_close.TabStop = false;
            this.pictureBox_close.MouseLeave += new EventHandler(this.pictureBox_close_MouseLeave);
            this.pictureBox_close.Click += new EventHandler(this.pictureBox_close_Click);
            this.pictureBox_close.MouseDown += new MouseEventHandler(this.pictureBox_close_MouseDown);
            this.pictureBox_close.MouseHover += new EventHandler(this.pictureBox_close_MouseHover);
            this.pictureBox_close.MouseUp += new MouseEventHandler(this.pictureBox_close_MouseUp);
            this.label_msg.Anchor = AnchorStyles.Left;
            this.label_msg.AutoSize = true;
            this.label_msg.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label_msg.Location = new Point(0x37, 0x1e);
            this.label_msg.Name = "label_msg";
            this.label_msg.Size = new Size(0x29, 13);
            this.label_msg.TabIndex = 2;
            this.label_msg.Text = "label1";
            this.label_msg.TextAlign = ContentAlignment.MiddleCenter;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 17.86942f));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 82.13058f));
            this.tableLayoutPanel1.Controls.Add(this.label_msg, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox_info, 0, 0);
            this.tableLayoutPanel1.Location = new Point(2, 0x1c);
            this.tableLayoutPanel1.Margin = new Padding(4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel1.Size = new Size(0x123, 0x4a);
            this.tableLayoutPanel1.TabIndex = 4;
            this.pictureBox_info.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.pictureBox_info.Location = new Point(7, 30);
            this.pictureBox_info.Name = "pictureBox_info";
            this.pictureBox_info.Size = new Size(0x2a, 0x29);
            this.pictureBox_info.TabIndex = 3;
            this.pictureBox_info.TabStop = false;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0xe8, 0xeb, 0xec);
            base.ClientSize = new Size(0x127, 0x87);
            base.Controls.Add(this.tableLayoutPanel1);
            base.Controls.Add(this.tableLayoutPanel_msgbox);
            base.DoubleBuffered = true;
            base.FormBorderStyle = FormBorderStyle.None;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.Name = "MyMessageBox";
            base.StartPosition = FormStartPosition.CenterParent;
            this.tableLayoutPanel_msgbuttons.ResumeLayout(false);
            ((ISupportInitialize) this.pictureBox_cancel).EndInit();
            ((ISupportInitialize) this.pictureBox_ok).EndInit();
            this.tableLayoutPanel_msgbox.ResumeLayout(false);
            this.tableLayoutPanel_title.ResumeLayout(false);
            this.tableLayoutPanel_title.PerformLayout();
            ((ISupportInitialize) this.pictureBox_close).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize) this.pictureBox_info).EndInit();
            base.ResumeLayout(false);
        }

        private IContainer components = null;

        public MyMessageBox()
        {
            this.InitializeComponent();
            // Each box starts with no answer, so one closed with the close icon gives none.
            Button_id = null;
            isOkClicked = false;
        }

        /// <summary>
        /// The value is "1" for OK and "2" for Cancel. The close icon sets nothing, so a box
        /// closed with it returns null.
        /// </summary>
        public static string ShowBox(string txtMessage)
        {
            messageBox = new MyMessageBox();
            messageBox.label_msg.Text = txtMessage;
            // ShowDialog returns only after a handler calls Close, so Dispose and the read of
            // Button_id come after the user's choice.
            messageBox.ShowDialog();
            messageBox.Dispose();
            return Button_id;
        }

        public static string ShowBox(string txtMessage, string title,Image image)
        {
            messageBox = new MyMessageBox();
            messageBox.label_msg.Text = txtMessage;
            messageBox.label_title.Text = title;
            messageBox.Text = title;
            messageBox.pictureBox_info.Image = image;
            messageBox.ShowDialog();
            messageBox.Dispose();
            return Button_id;
        }

        public static string ShowBox(string txtMessage, string title, Image image,bool isCancelRequired)
        {
            messageBox = new MyMessageBox();
            messageBox.label_msg.Text = txtMessage;
            messageBox.label_title.Text = title;
            messageBox.Text = title;
            messageBox.pictureBox_info.Image = image;
            // With Cancel hidden, only OK remains, in column 0 and anchored right.
            if (!isCancelRequired)
            {
                messageBox.pictureBox_cancel.Visible = false;
            }           
            messageBox.ShowDialog();
            messageBox.Dispose();
            return Button_id;
        }

        /// <summary>
        /// True when the last box shown was closed with OK.
        /// </summary>
        public static bool OK
        {
            get
            {
                return isOkClicked;
            }
        }

        private void pictureBox_ok_Click(object sender, EventArgs e)
        {
            isOkClicked = true;
            Button_id = "1";
            base.Close();
        }

        private void pictureBox_cancel_Click(object sender, EventArgs e)
        {
            isOkClicked = false;
            // Button_id is set after Close and still counts, because ShowDialog returns only once
            // this handler has finished.
            base.Close();
            Button_id = "2";
        }

        private void tableLayoutPanel_msgbox_Paint(object sender, PaintEventArgs e)
        {
            // DrawRectangle covers width plus one pixels. Subtracting 1 keeps the right and bottom
            // edges inside the panel: for the 295-pixel-wide panel the border spans x 0 to 294.
            e.Graphics.DrawRectangle(Pens.LightSlateGray, this.tableLayoutPanel_msgbox.ClientRectangle.X, this.tableLayoutPanel_msgbox.ClientRectangle.Y, this.tableLayoutPanel_msgbox.Width - 1, this.tableLayoutPanel_msgbox.Height - 1);
        }

        private void pictureBox_close_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// A press shows the click image. Release goes back to the hover image because the pointer
        /// is still over the icon, and leaving restores the default. The Cancel and OK handlers
        /// below follow the same pattern.
        /// </summary>
        private void pictureBox_close_MouseDown(object sender, MouseEventArgs e)
        {
            this.pictureBox_close.Image = Properties.Resources.CloseIcon_Click;
        }

        private void pictureBox_close_MouseHover(object sender, EventArgs e)
        {
            this.pictureBox_close.Image = Properties.Resources.CloseIcon_Rover;
        }

        private void pictureBox_close_MouseLeave(object sender, EventArgs e)
        {
            this.pictureBox_close.Image = Properties.Resources.CloseIcon_Default;
        }

        private void pictureBox_close_MouseUp(object sender, MouseEventArgs e)
        {
            this.pictureBox_close.Image = Properties.Resources.CloseIcon_Rover;
        }

        private void pictureBox_cancel_MouseDown(object sender, MouseEventArgs e)
        {
            this.pictureBox_cancel.Image = Properties.Resources.Cancel_Click;
        }

        private void pictureBox_cancel_MouseHover(object sender, EventArgs e)
        {
            this.pictureBox_cancel.Image = Properties.Resources.Cancel_Rover;
        }

        private void pictureBox_cancel_MouseLeave(object sender, EventArgs e)
        {
            this.pictureBox_cancel.Image = Properties.Resources.Cancel_Default;
        }

        private void pictureBox_cancel_MouseUp(object sender, MouseEventArgs e)
        {
            this.pictureBox_cancel.Image = Properties.Resources.Cancel_Rover;
        }

        private void pictureBox_ok_MouseDown(object sender, MouseEventArgs e)
        {
            this.pictureBox_ok.Image = Properties.Resources.Ok_Click;
        }

        private void pictureBox_ok_MouseHover(object sender, EventArgs e)
        {
            this.pictureBox_ok.Image = Properties.Resources.Ok_Rover;
        }

        private void pictureBox_ok_MouseLeave(object sender, EventArgs e)
        {
            this.pictureBox_ok.Image = Properties.Resources.Ok_Default;
        }

        private void pictureBox_ok_MouseUp(object sender, MouseEventArgs e)
        {
            this.pictureBox_ok.Image = Properties.Resources.Ok_Rover;
        }

        private void tableLayoutPanel_title_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag. e.Y is relative to the sender, which may be
            // label_title rather than the panel itself.
            if ((e.Button == MouseButtons.Left) && (e.Y <= this.tableLayoutPanel_title.Height))
            {
                // The control captured the mouse on the press. Releasing that capture lets the
                // caption message below start the window's move.
                ReleaseCapture();
                // Windows then treats the press as one on a caption and runs its own move loop,
                // which drags this borderless form.
                SendMessage(base.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
                // Repaints the form and all its children once the move loop returns.
                base.Invalidate(true);
            }
        }
    }
}
