/*
 * A borderless Windows Forms dialog where the user ticks which named columns to show, and the
 * choice is kept as a list of name strings. The constructor builds the controls and then seeds the
 * list with seven names. Those are the same seven boxes that start ticked at design time, so the
 * list and the ticks agree at first. The OK image rebuilds the list from the ticked boxes and
 * raises the changed flag. The Cancel and close images instead reset every box from the list,
 * discarding unsaved ticks. A caller reads COLUMN_LIST and COLUMNCHANGED after the form closes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace PortFlowMonitor
{
	public class ColumnChooserForm : Form
	{
		/// <summary>
		/// Sent together, this message and hit-test code make Windows treat a press on the custom
		/// title panel as a press on a real caption, so the native window-drag loop moves the form.
		/// </summary>
		public const int WM_NCLBUTTONDOWN = 0xA1;
		public const int HT_CAPTION = 0x2;

		[DllImportAttribute("user32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);
		[DllImportAttribute("user32.dll")]
		public static extern bool ReleaseCapture();
		/// <summary>
		/// Column names stored as strings and matched by exact text, so each name must equal its
		/// checkbox's Text value, e.g. "Cpu Usage".
		/// </summary>
		private ArrayList column_List = new ArrayList();
		/// <summary>
		/// Set to true by OK and never cleared here, so once OK is clicked it reads true for the
		/// rest of this form's life, even if Cancel is clicked later.
		/// </summary>
		private bool isColumnsChanged = false;
		private TableLayoutPanel tableLayoutPanel_checkboxes;
		public CheckBox checkBoxthreadcount;
		public CheckBox checkBoxstate;
		public CheckBox checkBoxpriority;
		public CheckBox checkBoxusername;
		public CheckBox checkBoxProtocol;
		public CheckBox checkBoxbytessent;
		public CheckBox checkBoxprocess;
		public CheckBox checkBoxbytesreceived;
		public CheckBox checkBoxlocaladdress;
		public CheckBox checkBoxcpuusage;
		public CheckBox checkBoxlocalport;
		public CheckBox checkBoxmemoryusage;
		public CheckBox checkBoxPID;
		private TableLayoutPanel tableLayoutPanel_clmtitle;
		private TableLayoutPanel tableLayoutPanel_clmbuttons;
		private PictureBox pictureBox_clmok;
		private PictureBox pictureBox_clmcancel;
		private PictureBox pictureBox_close;
		private Label label_title;
		private Panel panel_checkboxes;
		private TableLayoutPanel tableLayoutPanel1;
		private IContainer components = null;

		/// <summary>
		/// Assigning a list does not change any checkbox; the boxes are only brought into line with
		/// the list when Cancel or close is clicked.
		/// </summary>
		public ArrayList COLUMN_LIST
		{
			get { return column_List; }
			set { column_List = value; }
		}

		public bool COLUMNCHANGED
		{
			get { return isColumnsChanged; }
		}

		public ColumnChooserForm()
		{
			InitializeComponent();

			// These seven names match the boxes marked Checked in InitializeComponent, so a Cancel
			// before any OK leaves the ticks as they started.
			string[] column = { "Process", "Local Port", "PID", "Bytes Sent", "Bytes Received", "Cpu Usage", "Memory Usage" };
			column_List.AddRange(column);
		}

		/// <summary>
		/// Assigns a new list rather than clearing the old one, so a reference the caller took
		/// earlier still holds the previous selection. Names are added in this if-chain's order,
		/// not the grid's: with the default ticks the result is Process, Local Port, PID, Bytes
		/// Sent, Bytes Received, Cpu Usage, Memory Usage.
		/// </summary>
		private void button_ok_Click(object sender, EventArgs e)
		{
			isColumnsChanged = true;
			column_List = new ArrayList();

			if (this.checkBoxProtocol.Checked == true)
				column_List.Add(checkBoxProtocol.Text);

			// The Process box is disabled, so the user cannot untick it; it stays in the list
			// unless Cancel unticked it from a list that lacked "Process".
			if (this.checkBoxprocess.Checked == true)
				column_List.Add(checkBoxprocess.Text);

			if (this.checkBoxstate.Checked == true)
				column_List.Add(checkBoxstate.Text);

			if (this.checkBoxlocaladdress.Checked == true)
				column_List.Add(checkBoxlocaladdress.Text);

			if (this.checkBoxlocalport.Checked == true)
				column_List.Add(checkBoxlocalport.Text);

			if (this.checkBoxPID.Checked == true)
				column_List.Add(checkBoxPID.Text);

			if (this.checkBoxpriority.Checked == true)
				column_List.Add(checkBoxpriority.Text);

			if (this.checkBoxusername.Checked == true)
				column_List.Add(checkBoxusername.Text);

			if (this.checkBoxbytessent.Checked == true)
				column_List.Add(checkBoxbytessent.Text);

			if (this.checkBoxbytesreceived.Checked == true)
				column_List.Add(checkBoxbytesreceived.Text);

			if (this.checkBoxcpuusage.Checked == true)
				column_List.Add(checkBoxcpuusage.Text);

			if (this.checkBoxmemoryusage.Checked == true)
				column_List.Add(checkBoxmemoryusage.Text);

			if (this.checkBoxthreadcount.Checked == true)
				column_List.Add(checkBoxthreadcount.Text);

			this.Close();
		}

		/// <summary>
		/// Shared by the Cancel and close images; it restores each box to whether its name is in
		/// the current list, then closes without touching the list or the changed flag.
		/// </summary>
		private void button_cancel_Click(object sender, EventArgs e)
		{
			if (column_List.Contains("Protocol") == false)
				this.checkBoxProtocol.Checked = false;
			else
				this.checkBoxProtocol.Checked = true;

			if (column_List.Contains("Process") == false)
				this.checkBoxprocess.Checked = false;
			else
				this.checkBoxprocess.Checked = true;

			if (column_List.Contains("Local Address") == false)
				this.checkBoxlocaladdress.Checked = false;
			else
				this.checkBoxlocaladdress.Checked = true;

			if (column_List.Contains("Local Port") == false)
				this.checkBoxlocalport.Checked = false;
			else
				this.checkBoxlocalport.Checked = true;

			if (column_List.Contains("PID") == false)
				this.checkBoxPID.Checked = false;
			else
				this.checkBoxPID.Checked = true;

			if (column_List.Contains("Bytes Sent") == false)
				this.checkBoxbytessent.Checked = false;
			else
				this.checkBoxbytessent.Checked = true;

			if (column_List.Contains("Bytes Received") == false)
				this.checkBoxbytesreceived.Checked = false;
			else
				this.checkBoxbytesreceived.Checked = true;

			if (column_List.Contains("Cpu Usage") == false)
				this.checkBoxcpuusage.Checked = false;
			else
				this.checkBoxcpuusage.Checked = true;

			if (column_List.Contains("Memory Usage") == false)
				this.checkBoxmemoryusage.Checked = false;
			else
				this.checkBoxmemoryusage.Checked = true;

			if (column_List.Contains("User Name") == false)
				this.checkBoxusername.Checked = false;
			else
				this.checkBoxusername.Checked = true;

			if (column_List.Contains("State") == false)
				this.checkBoxstate.Checked = false;
			else
				this.checkBoxstate.Checked = true;

			if (column_List.Contains("Thread Count") == false)
				this.checkBoxthreadcount.Checked = false;
			else
				this.checkBoxthreadcount.Checked = true;

			if (column_List.Contains("Priority") == false)
				this.checkBoxpriority.Checked = false;
			else
				this.checkBoxpriority.Checked = true;

			this.Close();
		}

		private void tableLayoutPanel_clmtitle_Paint(object sender, PaintEventArgs e)
		{
			// Subtracting 1 from width and height keeps the one-pixel pen inside the client area,
			// since DrawRectangle puts the right and bottom edges at X+Width and Y+Height.
			e.Graphics.DrawRectangle(Pens.WhiteSmoke, this.tableLayoutPanel_clmtitle.ClientRectangle.X, this.tableLayoutPanel_clmtitle.ClientRectangle.Y, this.tableLayoutPanel_clmtitle.ClientRectangle.Width - 1, this.tableLayoutPanel_clmtitle.ClientRectangle.Height - 1);
		}

		private void panel_checkboxes_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.DrawRectangle(Pens.LightSlateGray, this.panel_checkboxes.ClientRectangle.X, this.panel_checkboxes.ClientRectangle.Y, this.panel_checkboxes.ClientRectangle.Width - 1, this.panel_checkboxes.ClientRectangle.Height - 1);
		}

		private void ColumnChooserForm_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.DrawRectangle(Pens.LightSlateGray, this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
		}

		private void pictureBox_clmok_MouseDown(object sender, MouseEventArgs e)
		{
			// Pressed image on mouse down; on mouse up the pointer is still over the control, so
			// the hover image returns rather than the default one.
			this.pictureBox_clmok.Image = Properties.Resources.Ok_Click;
		}

		private void pictureBox_clmok_MouseHover(object sender, EventArgs e)
		{
			this.pictureBox_clmok.Image = Properties.Resources.Ok_Rover;
		}

		private void pictureBox_clmok_MouseLeave(object sender, EventArgs e)
		{
			this.pictureBox_clmok.Image = Properties.Resources.Ok_Default;
		}

		private void pictureBox_clmok_MouseUp(object sender, MouseEventArgs e)
		{
			this.pictureBox_clmok.Image = Properties.Resources.Ok_Rover;
		}

		private void pictureBox_clmcancel_MouseDown(object sender, MouseEventArgs e)
		{
			this.pictureBox_clmcancel.Image = Properties.Resources.Cancel_Click;
		}

		private void pictureBox_clmcancel_MouseHover(object sender, EventArgs e)
		{
			this.pictureBox_clmcancel.Image = Properties.Resources.Cancel_Rover;
		}

		private void pictureBox_clmcancel_MouseLeave(object sender, EventArgs e)
		{
			this.pictureBox_clmcancel.Image = Properties.Resources.Cancel_Default;
		}

		private void pictureBox_clmcancel_MouseUp(object sender, MouseEventArgs e)
		{
			this.pictureBox_clmcancel.Image = Properties.Resources.Cancel_Rover;
		}

		/// <summary>
		/// Wired to both the title panel and its label; e.Y is relative to whichever control raised
		/// the event.
		/// </summary>
		private void panel_clmtitle_MouseDown(object sender, MouseEventArgs e)
		{
			// The user is left-dragging the mouse
			if (e.Button == MouseButtons.Left)
			{
				if (e.Y <= tableLayoutPanel_clmtitle.Height)
				{
					// Drops the mouse capture the control took on the press, so the caption
					// message that follows can start the system move loop.
					ReleaseCapture();
					SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
					// Repaints the form and its children, redrawing the custom borders after the
					// move.
					this.Invalidate(true);
				}
			}
		}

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

		private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.DrawRectangle(Pens.LightSlateGray, this.tableLayoutPanel1.ClientRectangle.X, this.tableLayoutPanel1.ClientRectangle.Y, this.tableLayoutPanel1.ClientRectangle.Width - 1, this.tableLayoutPanel1.ClientRectangle.Height - 1);
		}

		/// <summary>
		/// Disposes designer components only when called from Dispose(), not from a finalizer, then
		/// lets Form release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout. The checkbox grid has a fixed 31-pixel first column as an indent and
		/// a fixed 20-pixel first row as a top gap. The boxes sit in columns 1 and 2, rows 1 to 7.
		/// Each box's Text is the string the OK and Cancel handlers store and compare.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnChooserForm));
			this.checkBoxthreadcount = new System.Windows.Forms.CheckBox();
			this.checkBoxstate = new System.Windows.Forms.CheckBox();
			this.checkBoxpriority = new System.Windows.Forms.CheckBox();
			this.checkBoxusername = new System.Windows.Forms.CheckBox();
			this.checkBoxProtocol = new System.Windows.Forms.CheckBox();
			this.checkBoxbytessent = new System.Windows.Forms.CheckBox();
			this.checkBoxprocess = new System.Windows.Forms.CheckBox();
			this.checkBoxbytesreceived = new System.Windows.Forms.CheckBox();
			this.checkBoxlocaladdress = new System.Windows.Forms.CheckBox();
			this.checkBoxcpuusage = new System.Windows.Forms.CheckBox();
			this.checkBoxlocalport = new System.Windows.Forms.CheckBox();
			this.checkBoxmemoryusage = new System.Windows.Forms.CheckBox();
			this.checkBoxPID = new System.Windows.Forms.CheckBox();
			this.tableLayoutPanel_checkboxes = new System.Windows.Forms.TableLayoutPanel();
			this.panel_checkboxes = new System.Windows.Forms.Panel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel_clmtitle = new System.Windows.Forms.TableLayoutPanel();
			this.label_title = new System.Windows.Forms.Label();
			this.pictureBox_close = new System.Windows.Forms.PictureBox();
			this.tableLayoutPanel_clmbuttons = new System.Windows.Forms.TableLayoutPanel();
			this.pictureBox_clmok = new System.Windows.Forms.PictureBox();
			this.pictureBox_clmcancel = new System.Windows.Forms.PictureBox();
			this.tableLayoutPanel_checkboxes.SuspendLayout();
			this.panel_checkboxes.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel_clmtitle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_close)).BeginInit();
			this.tableLayoutPanel_clmbuttons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_clmok)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_clmcancel)).BeginInit();
			this.SuspendLayout();
			// 
			// checkBoxthreadcount
			// 
			this.checkBoxthreadcount.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.checkBoxthreadcount.AutoSize = true;
			this.checkBoxthreadcount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxthreadcount.Location = new System.Drawing.Point(172, 138);
			this.checkBoxthreadcount.Name = "checkBoxthreadcount";
			this.checkBoxthreadcount.Size = new System.Drawing.Size(103, 17);
			this.checkBoxthreadcount.TabIndex = 15;
			this.checkBoxthreadcount.Text = "Thread Count";
			this.checkBoxthreadcount.UseVisualStyleBackColor = true;
			// 
			// checkBoxstate
			// 
			this.checkBoxstate.AutoSize = true;
			this.checkBoxstate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxstate.Location = new System.Drawing.Point(34, 138);
			this.checkBoxstate.Name = "checkBoxstate";
			this.checkBoxstate.Size = new System.Drawing.Size(56, 17);
			this.checkBoxstate.TabIndex = 8;
			this.checkBoxstate.Text = "State";
			this.checkBoxstate.UseVisualStyleBackColor = true;
			// 
			// checkBoxpriority
			// 
			this.checkBoxpriority.AutoSize = true;
			this.checkBoxpriority.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxpriority.Location = new System.Drawing.Point(34, 161);
			this.checkBoxpriority.Name = "checkBoxpriority";
			this.checkBoxpriority.Size = new System.Drawing.Size(65, 17);
			this.checkBoxpriority.TabIndex = 9;
			this.checkBoxpriority.Text = "Priority";
			this.checkBoxpriority.UseVisualStyleBackColor = true;
			// 
			// checkBoxusername
			// 
			this.checkBoxusername.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.checkBoxusername.AutoSize = true;
			this.checkBoxusername.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxusername.Location = new System.Drawing.Point(172, 23);
			this.checkBoxusername.Name = "checkBoxusername";
			this.checkBoxusername.Size = new System.Drawing.Size(88, 17);
			this.checkBoxusername.TabIndex = 10;
			this.checkBoxusername.Text = "User Name";
			this.checkBoxusername.UseVisualStyleBackColor = true;
			// 
			// checkBoxProtocol
			// 
			this.checkBoxProtocol.AutoSize = true;
			this.checkBoxProtocol.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkBoxProtocol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxProtocol.ForeColor = System.Drawing.SystemColors.ControlText;
			this.checkBoxProtocol.Location = new System.Drawing.Point(34, 46);
			this.checkBoxProtocol.Name = "checkBoxProtocol";
			this.checkBoxProtocol.Size = new System.Drawing.Size(132, 17);
			this.checkBoxProtocol.TabIndex = 2;
			this.checkBoxProtocol.Text = "Protocol";
			this.checkBoxProtocol.UseVisualStyleBackColor = true;
			// 
			// checkBoxbytessent
			// 
			this.checkBoxbytessent.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.checkBoxbytessent.AutoSize = true;
			this.checkBoxbytessent.Checked = true;
			this.checkBoxbytessent.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxbytessent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxbytessent.Location = new System.Drawing.Point(172, 46);
			this.checkBoxbytessent.Name = "checkBoxbytessent";
			this.checkBoxbytessent.Size = new System.Drawing.Size(87, 17);
			this.checkBoxbytessent.TabIndex = 11;
			this.checkBoxbytessent.Text = "Bytes Sent";
			this.checkBoxbytessent.UseVisualStyleBackColor = true;
			// 
			// checkBoxprocess
			// 
			this.checkBoxprocess.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.checkBoxprocess.AutoSize = true;
			this.checkBoxprocess.Checked = true;
			this.checkBoxprocess.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxprocess.Enabled = false;
			this.checkBoxprocess.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxprocess.Location = new System.Drawing.Point(34, 23);
			this.checkBoxprocess.Name = "checkBoxprocess";
			this.checkBoxprocess.Size = new System.Drawing.Size(71, 17);
			this.checkBoxprocess.TabIndex = 0;
			this.checkBoxprocess.TabStop = false;
			this.checkBoxprocess.Text = "Process";
			this.checkBoxprocess.UseVisualStyleBackColor = true;
			// 
			// checkBoxbytesreceived
			// 
			this.checkBoxbytesreceived.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.checkBoxbytesreceived.AutoSize = true;
			this.checkBoxbytesreceived.Checked = true;
			this.checkBoxbytesreceived.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxbytesreceived.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxbytesreceived.Location = new System.Drawing.Point(172, 69);
			this.checkBoxbytesreceived.Name = "checkBoxbytesreceived";
			this.checkBoxbytesreceived.Size = new System.Drawing.Size(115, 17);
			this.checkBoxbytesreceived.TabIndex = 12;
			this.checkBoxbytesreceived.Text = "Bytes Received";
			this.checkBoxbytesreceived.UseVisualStyleBackColor = true;
			// 
			// checkBoxlocaladdress
			// 
			this.checkBoxlocaladdress.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.checkBoxlocaladdress.AutoSize = true;
			this.checkBoxlocaladdress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxlocaladdress.Location = new System.Drawing.Point(34, 69);
			this.checkBoxlocaladdress.Name = "checkBoxlocaladdress";
			this.checkBoxlocaladdress.Size = new System.Drawing.Size(106, 17);
			this.checkBoxlocaladdress.TabIndex = 3;
			this.checkBoxlocaladdress.Text = "Local Address";
			this.checkBoxlocaladdress.UseVisualStyleBackColor = true;
			// 
			// checkBoxcpuusage
			// 
			this.checkBoxcpuusage.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.checkBoxcpuusage.AutoSize = true;
			this.checkBoxcpuusage.Checked = true;
			this.checkBoxcpuusage.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxcpuusage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxcpuusage.Location = new System.Drawing.Point(172, 92);
			this.checkBoxcpuusage.Name = "checkBoxcpuusage";
			this.checkBoxcpuusage.Size = new System.Drawing.Size(88, 17);
			this.checkBoxcpuusage.TabIndex = 13;
			this.checkBoxcpuusage.Text = "Cpu Usage";
			this.checkBoxcpuusage.UseVisualStyleBackColor = true;
			// 
			// checkBoxlocalport
			// 
			this.checkBoxlocalport.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.checkBoxlocalport.AutoSize = true;
			this.checkBoxlocalport.Checked = true;
			this.checkBoxlocalport.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxlocalport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxlocalport.Location = new System.Drawing.Point(34, 92);
			this.checkBoxlocalport.Name = "checkBoxlocalport";
			this.checkBoxlocalport.Size = new System.Drawing.Size(84, 17);
			this.checkBoxlocalport.TabIndex = 4;
			this.checkBoxlocalport.Text = "Local Port";
			this.checkBoxlocalport.UseVisualStyleBackColor = true;
			// 
			// checkBoxmemoryusage
			// 
			this.checkBoxmemoryusage.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.checkBoxmemoryusage.AutoSize = true;
			this.checkBoxmemoryusage.Checked = true;
			this.checkBoxmemoryusage.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxmemoryusage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxmemoryusage.Location = new System.Drawing.Point(172, 115);
			this.checkBoxmemoryusage.Name = "checkBoxmemoryusage";
			this.checkBoxmemoryusage.Size = new System.Drawing.Size(109, 17);
			this.checkBoxmemoryusage.TabIndex = 14;
			this.checkBoxmemoryusage.Text = "Memory Usage";
			this.checkBoxmemoryusage.UseVisualStyleBackColor = true;
			// 
			// checkBoxPID
			// 
			this.checkBoxPID.AutoSize = true;
			this.checkBoxPID.Checked = true;
			this.checkBoxPID.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxPID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxPID.Location = new System.Drawing.Point(34, 115);
			this.checkBoxPID.Name = "checkBoxPID";
			this.checkBoxPID.Size = new System.Drawing.Size(47, 17);
			this.checkBoxPID.TabIndex = 7;
			this.checkBoxPID.Text = "PID";
			this.checkBoxPID.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel_checkboxes
			// 
			this.tableLayoutPanel_checkboxes.ColumnCount = 1;
			this.tableLayoutPanel_checkboxes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel_checkboxes.Controls.Add(this.panel_checkboxes, 0, 0);
			this.tableLayoutPanel_checkboxes.Location = new System.Drawing.Point(4, 28);
			this.tableLayoutPanel_checkboxes.Name = "tableLayoutPanel_checkboxes";
			this.tableLayoutPanel_checkboxes.RowCount = 1;
			this.tableLayoutPanel_checkboxes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel_checkboxes.Size = new System.Drawing.Size(407, 207);
			this.tableLayoutPanel_checkboxes.TabIndex = 19;
			// 
			// panel_checkboxes
			// 
			this.panel_checkboxes.BackColor = System.Drawing.Color.White;
			this.panel_checkboxes.Controls.Add(this.tableLayoutPanel1);
			this.panel_checkboxes.Location = new System.Drawing.Point(3, 3);
			this.panel_checkboxes.Name = "panel_checkboxes";
			this.panel_checkboxes.Size = new System.Drawing.Size(401, 201);
			this.panel_checkboxes.TabIndex = 0;
			this.panel_checkboxes.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_checkboxes_Paint);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 31F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 37.29729F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 62.70271F));
			this.tableLayoutPanel1.Controls.Add(this.checkBoxprocess, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.checkBoxProtocol, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.checkBoxlocaladdress, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.checkBoxlocalport, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.checkBoxPID, 1, 5);
			this.tableLayoutPanel1.Controls.Add(this.checkBoxstate, 1, 6);
			this.tableLayoutPanel1.Controls.Add(this.checkBoxusername, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.checkBoxbytessent, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.checkBoxbytesreceived, 2, 3);
			this.tableLayoutPanel1.Controls.Add(this.checkBoxcpuusage, 2, 4);
			this.tableLayoutPanel1.Controls.Add(this.checkBoxmemoryusage, 2, 5);
			this.tableLayoutPanel1.Controls.Add(this.checkBoxthreadcount, 2, 6);
			this.tableLayoutPanel1.Controls.Add(this.checkBoxpriority, 1, 7);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 8;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(401, 201);
			this.tableLayoutPanel1.TabIndex = 1;
			this.tableLayoutPanel1.TabStop = true;
			this.tableLayoutPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel1_Paint);
			// 
			// tableLayoutPanel_clmtitle
			// 
			this.tableLayoutPanel_clmtitle.BackColor = System.Drawing.Color.Black;
			this.tableLayoutPanel_clmtitle.ColumnCount = 2;
			this.tableLayoutPanel_clmtitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel_clmtitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel_clmtitle.Controls.Add(this.label_title, 0, 0);
			this.tableLayoutPanel_clmtitle.Controls.Add(this.pictureBox_close, 1, 0);
			this.tableLayoutPanel_clmtitle.Location = new System.Drawing.Point(1, 1);
			this.tableLayoutPanel_clmtitle.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel_clmtitle.Name = "tableLayoutPanel_clmtitle";
			this.tableLayoutPanel_clmtitle.RowCount = 1;
			this.tableLayoutPanel_clmtitle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel_clmtitle.Size = new System.Drawing.Size(413, 23);
			this.tableLayoutPanel_clmtitle.TabIndex = 0;
			this.tableLayoutPanel_clmtitle.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel_clmtitle_Paint);
			this.tableLayoutPanel_clmtitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_clmtitle_MouseDown);
			// 
			// label_title
			// 
			this.label_title.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label_title.AutoSize = true;
			this.label_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_title.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.label_title.Location = new System.Drawing.Point(3, 5);
			this.label_title.Name = "label_title";
			this.label_title.Size = new System.Drawing.Size(98, 13);
			this.label_title.TabIndex = 0;
			this.label_title.Text = "Column Chooser";
			this.label_title.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_clmtitle_MouseDown);
			// 
			// pictureBox_close
			// 
			this.pictureBox_close.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pictureBox_close.Image = global::PortFlowMonitor.Properties.Resources.CloseIcon_Default;
			this.pictureBox_close.Location = new System.Drawing.Point(391, 3);
			this.pictureBox_close.Name = "pictureBox_close";
			this.pictureBox_close.Size = new System.Drawing.Size(19, 17);
			this.pictureBox_close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox_close.TabIndex = 1;
			this.pictureBox_close.TabStop = false;
			this.pictureBox_close.MouseLeave += new System.EventHandler(this.pictureBox_close_MouseLeave);
			this.pictureBox_close.Click += new System.EventHandler(this.button_cancel_Click);
			this.pictureBox_close.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_close_MouseDown);
			this.pictureBox_close.MouseHover += new System.EventHandler(this.pictureBox_close_MouseHover);
			this.pictureBox_close.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_close_MouseUp);
			// 
			// tableLayoutPanel_clmbuttons
			// 
			this.tableLayoutPanel_clmbuttons.ColumnCount = 2;
			this.tableLayoutPanel_clmbuttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel_clmbuttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
			this.tableLayoutPanel_clmbuttons.Controls.Add(this.pictureBox_clmok, 0, 0);
			this.tableLayoutPanel_clmbuttons.Controls.Add(this.pictureBox_clmcancel, 1, 0);
			this.tableLayoutPanel_clmbuttons.Location = new System.Drawing.Point(266, 241);
			this.tableLayoutPanel_clmbuttons.Name = "tableLayoutPanel_clmbuttons";
			this.tableLayoutPanel_clmbuttons.RowCount = 1;
			this.tableLayoutPanel_clmbuttons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel_clmbuttons.Size = new System.Drawing.Size(145, 30);
			this.tableLayoutPanel_clmbuttons.TabIndex = 21;
			// 
			// pictureBox_clmok
			// 
			this.pictureBox_clmok.Image = global::PortFlowMonitor.Properties.Resources.Ok_Default;
			this.pictureBox_clmok.Location = new System.Drawing.Point(3, 3);
			this.pictureBox_clmok.Name = "pictureBox_clmok";
			this.pictureBox_clmok.Size = new System.Drawing.Size(62, 23);
			this.pictureBox_clmok.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox_clmok.TabIndex = 0;
			this.pictureBox_clmok.TabStop = false;
			this.pictureBox_clmok.MouseLeave += new System.EventHandler(this.pictureBox_clmok_MouseLeave);
			this.pictureBox_clmok.Click += new System.EventHandler(this.button_ok_Click);
			this.pictureBox_clmok.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_clmok_MouseDown);
			this.pictureBox_clmok.MouseHover += new System.EventHandler(this.pictureBox_clmok_MouseHover);
			this.pictureBox_clmok.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_clmok_MouseUp);
			// 
			// pictureBox_clmcancel
			// 
			this.pictureBox_clmcancel.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_clmcancel.Image")));
			this.pictureBox_clmcancel.Location = new System.Drawing.Point(72, 3);
			this.pictureBox_clmcancel.Name = "pictureBox_clmcancel";
			this.pictureBox_clmcancel.Size = new System.Drawing.Size(62, 23);
			this.pictureBox_clmcancel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox_clmcancel.TabIndex = 1;
			this.pictureBox_clmcancel.TabStop = false;
			this.pictureBox_clmcancel.MouseLeave += new System.EventHandler(this.pictureBox_clmcancel_MouseLeave);
			this.pictureBox_clmcancel.Click += new System.EventHandler(this.button_cancel_Click);
			this.pictureBox_clmcancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_clmcancel_MouseDown);
			this.pictureBox_clmcancel.MouseHover += new System.EventHandler(this.pictureBox_clmcancel_MouseHover);
			this.pictureBox_clmcancel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_clmcancel_MouseUp);
			// 
			// ColumnChooserForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(235)))), ((int)(((byte)(236)))));
			this.ClientSize = new System.Drawing.Size(415, 283);
			this.ControlBox = false;
			this.Controls.Add(this.tableLayoutPanel_clmbuttons);
			this.Controls.Add(this.tableLayoutPanel_clmtitle);
			this.Controls.Add(this.tableLayoutPanel_checkboxes);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ColumnChooserForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Column Chooser";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ColumnChooserForm_Paint);
			this.tableLayoutPanel_checkboxes.ResumeLayout(false);
			this.panel_checkboxes.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel_clmtitle.ResumeLayout(false);
			this.tableLayoutPanel_clmtitle.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_close)).EndInit();
			this.tableLayoutPanel_clmbuttons.ResumeLayout(false);
			this.tableLayoutPanel_clmbuttons.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_clmok)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_clmcancel)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
