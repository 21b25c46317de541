/*
 * Shows a live line chart of outgoing and incoming bandwidth for all connections or for one chosen
 * network adapter, with a user-set alarm threshold and sample interval. A caller runs
 * calculateBandWidth on its own thread. On each pass that thread takes a reading from
 * InterfaceTrafficFetcher under sampleLock, shifts it into three 150-slot arrays and, while
 * drawing is on, has drawChart rebuild the chart on the UI thread. Picking a combo entry resets
 * those arrays under the same lock, and the fetcher's removed event is passed to the UI thread so
 * the adapter can be dropped from the list. The Start and Stop picture buttons check and apply the
 * threshold and interval, and pause or resume drawing.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using ChartDirector;
using PortFlowMonitor.Properties;


namespace PortFlowMonitor
{
    /// <summary>
    /// State is shared between the UI thread and the sampling thread: the sample buffers and
    /// selectedIndex are changed only under sampleLock, while updateInterval and isRunning are
    /// plain fields that the sampling thread reads on each pass.
    /// </summary>
    public class InterfacespecificControl : UserControl
    {
        #region DESIGNER FIELDS
        private IContainer components = null;
        private System.Windows.Forms.Timer timer_status;
        public WinChartViewer winChartViewer1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_form;
        public System.Windows.Forms.Label lbl_interface;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanel_top;
        public System.Windows.Forms.ComboBox comboBox_interface;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_bottom;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_traffic;
        public System.Windows.Forms.Label lbl_upload;
        private System.Windows.Forms.PictureBox pictureBox_download;
        private System.Windows.Forms.PictureBox pictureBox_upload;
        public System.Windows.Forms.Label lbl_download;
        private System.Windows.Forms.Label label_status;
        private RoundedBorderPanel roundedBorderPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_thrsldbuttons;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_buttons;
        private System.Windows.Forms.PictureBox pictureBox_start;
        private System.Windows.Forms.PictureBox pictureBox_stop;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_thrshldconfig;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_threshold;
        private MyTextBoxControl textcontrol_thrsld;
        private MyTextBoxControl textcontrol_update;
        public System.Windows.Forms.Label lbl_alarm;
        private System.Windows.Forms.Label label_updateinterval;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label_thrshldconfig;
        private System.Windows.Forms.Panel panel_diffline;
        #endregion DESIGNER FIELDS
        #region PRIVATE FIELDS
        /// <summary>
        /// Slots per series; the time span shown is this count times updateInterval, as worked out
        /// in drawChart.
        /// </summary>
        private const int sampleSize = 150;
        /// <summary>
        /// Parallel with downloadSpeed and timeStamps, so one index is one sample in all three.
        /// These fields are reassigned on every shift and reset, so code must read the field each
        /// time rather than keep an earlier array.
        /// </summary>
        private double[] uploadSpeed = new double[sampleSize];
        private double[] downloadSpeed = new double[sampleSize];
        private DateTime[] timeStamps = new DateTime[sampleSize];
        /// <summary>
        /// Used as the chart title; it holds the string "null" only until the first combo
        /// selection.
        /// </summary>
        private string selectedInterface = "null";
        private InterfaceTrafficFetcher interfaceTraffic = null;
        /// <summary>
        /// Combo position passed to the fetcher: 0 is All Connections, and i of 1 or more is
        /// interfaceList[i - 1].
        /// </summary>
        private int selectedIndex = 0;
        /// <summary>
        /// True only until the first selection change, sampling start or Stop click; while it is
        /// true, updateComboBox fills the combo instead of rebuilding it.
        /// </summary>
        private bool isFirstTime = true;
        /// <summary>
        /// Set on each reset so that the first non-null reading afterwards is dropped instead of
        /// stored.
        /// </summary>
        private bool isFirstValueNeeded = true;
        /// <summary>
        /// Alarm level compared with the newest samples in drawChart; Start accepts values up to
        /// 1000000.
        /// </summary>
        private int bandwidthThreshold =1000;
        /// <summary>
        /// Milliseconds between readings; Start accepts 250 to 5000.
        /// </summary>
        private int updateInterval = 250;
        /// <summary>
        /// Gates only redrawing; readings are still taken while it is false.
        /// </summary>
        private bool isRunning = true;
        /// <summary>
        /// Set by the error methods during a single Start click and cleared before that click ends.
        /// </summary>
        private bool isInputInvalid = false;
        /// <summary>
        /// Chooses between the Stop and Reset image sets for the stop button.
        /// </summary>
        private bool isMouseEventsRequired = true;
        private string warning = "Warning";
        /// <summary>
        /// Its order must match the combo items that follow index 0.
        /// </summary>
        private NetworkInterface[] interfaceList;
        private XYChart xychart;
        /// <summary>
        /// Held by the sampling thread while it reads and stores a sample, and by the UI thread
        /// while it resets the buffers for a new selection, so that neither runs inside the other.
        /// </summary>
        private readonly object sampleLock = new object();
        #endregion PRIVATE FIELDS
        #region DELEGATE AND EVENT DECLARATION
        public delegate void BandwidthExceeded();
        /// <summary>
        /// Raised from drawChart on the UI thread whenever the newest sample of either series is
        /// above bandwidthThreshold.
        /// </summary>
        public event BandwidthExceeded exceeded;
        #endregion DELEGATE AND EVENT DECLARATION
        #region CONSTRUCTOR
        public InterfacespecificControl()
        {
            // Must run first, because every later line uses a control it creates.
            InitializeComponent();
            // The boxes start locked and show the defaults 1000 and 250, which matches a control
            // already in its running state; that is also why Start begins disabled.
            this.textcontrol_thrsld.IsEditable = false;
            this.textcontrol_update.IsEditable = false;
            this.textcontrol_thrsld.setLabel(bandwidthThreshold.ToString());
            this.textcontrol_update.setLabel(updateInterval.ToString());
            this.pictureBox_start.Enabled = false;
            // The fetcher reports a removed adapter through its removed event, and
            // interface_removed passes that on to the UI thread.
            interfaceTraffic = new InterfaceTrafficFetcher();
            interfaceTraffic.removed += interface_removed;
            // Without this handler the wheel could change the selection, and each change wipes the
            // chart buffers.
            this.comboBox_interface.MouseWheel += new MouseEventHandler(comboBox_interface_MouseWheel);
            // The timer runs from construction onward and empties label_status on every 30000 ms
            // tick, so a status message stays up for at most 30 seconds.
            this.timer_status.Start();
            // Setting index 0 inside updateComboBox raises SelectedIndexChanged, so the title and
            // buffers are set before this constructor returns.
            updateComboBox();
        }
        /// <summary>
        /// updateComboBox : Gets the list of interfaces available and adds them to the values present in
        /// combo box
        /// </summary>
        public void updateComboBox()
        {
            // If enumeration throws, interfaceList keeps whatever it held before.
            try
            {
                this.interfaceList = NetworkInterface.GetAllNetworkInterfaces();
            }
            catch (Exception)
            {

            }
            // The first call fills an empty combo; later calls rebuild it from the fresh list and
            // try to keep the current position.
            if (isFirstTime)
            {
                addElementsToCombo(interfaceList);
                comboBox_interface.SelectedIndex = 0;
            }
            else
            {
                comboBox_interface.Items.Clear();
                addElementsToCombo(interfaceList);
                // A saved index past the end of a shorter fresh list, as when the chosen adapter
                // is unplugged, falls back to "All Connections".
                comboBox_interface.SelectedIndex = selectedIndex < comboBox_interface.Items.Count ? selectedIndex : 0;
            }
        }

        /// <summary>
        /// Add Network Interfaces to List
        /// </summary>
        /// <param name="list"> List of network Interfaces </param>
        private void addElementsToCombo(NetworkInterface[] list)
        {
            // Index 0 is always the combined entry, so item i maps to interfaceList[i - 1];
            // RemoveInterface keeps that pairing when it drops an adapter.
            comboBox_interface.Items.Add("All Connections");
            for (int i = 0; i < list.Length; i++)
            {
                comboBox_interface.Items.Add(list[i].Name);
            }
        }
        #endregion CONSTRUCTOR
        #region DESIGNER CODE
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a four-row table with the combo strip at the top, then the chart, then the legend
        /// and threshold panel, then a status line. It also wires the timer, combo, paint and
        /// picture-button handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.timer_status = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel_form = new System.Windows.Forms.TableLayoutPanel();
            this.winChartViewer1 = new WinChartViewer();
            this.label_status = new System.Windows.Forms.Label();
            this.tableLayoutPanel_bottom = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel_traffic = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_upload = new System.Windows.Forms.Label();
            this.pictureBox_download = new System.Windows.Forms.PictureBox();
            this.pictureBox_upload = new System.Windows.Forms.PictureBox();
            this.lbl_download = new System.Windows.Forms.Label();
            this.tableLayoutPanel_top = new System.Windows.Forms.TableLayoutPanel();
            this.comboBox_interface = new System.Windows.Forms.ComboBox();
            this.lbl_interface = new System.Windows.Forms.Label();
            this.roundedBorderPanel1 = new RoundedBorderPanel();
            this.tableLayoutPanel_thrsldbuttons = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel_buttons = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox_start = new System.Windows.Forms.PictureBox();
            this.pictureBox_stop = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel_thrshldconfig = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel_threshold = new System.Windows.Forms.TableLayoutPanel();
            this.textcontrol_thrsld = new MyTextBoxControl();
            this.textcontrol_update = new MyTextBoxControl();
            this.lbl_alarm = new System.Windows.Forms.Label();
            this.label_updateinterval = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label_thrshldconfig = new System.Windows.Forms.Label();
            this.panel_diffline = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_form.SuspendLayout();
            ((ISupportInitialize)(this.winChartViewer1)).BeginInit();
            this.tableLayoutPanel_bottom.SuspendLayout();
            this.tableLayoutPanel_traffic.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox_download)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_upload)).BeginInit();
            this.tableLayoutPanel_top.SuspendLayout();
            this.roundedBorderPanel1.SuspendLayout();
            this.tableLayoutPanel_thrsldbuttons.SuspendLayout();
            this.tableLayoutPanel_buttons.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox_start)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_stop)).BeginInit();
            this.tableLayoutPanel_thrshldconfig.SuspendLayout();
            this.tableLayoutPanel_threshold.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer_status
            // 
            this.timer_status.Interval = 30000;
            this.timer_status.Tick += new EventHandler(this.timer_status_Tick);
            // 
            // tableLayoutPanel_form
            // 
            this.tableLayoutPanel_form.ColumnCount = 1;
            this.tableLayoutPanel_form.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel_form.Controls.Add(this.winChartViewer1, 0, 1);
            this.tableLayoutPanel_form.Controls.Add(this.label_status, 0, 3);
            this.tableLayoutPanel_form.Controls.Add(this.tableLayoutPanel_bottom, 0, 2);
            this.tableLayoutPanel_form.Controls.Add(this.tableLayoutPanel_top, 0, 0);
            this.tableLayoutPanel_form.Location = new Point(0, 0);
            this.tableLayoutPanel_form.Name = "tableLayoutPanel_form";
            this.tableLayoutPanel_form.RowCount = 4;
            this.tableLayoutPanel_form.RowStyles.Add(new RowStyle(SizeType.Absolute, 37F));
            this.tableLayoutPanel_form.RowStyles.Add(new RowStyle(SizeType.Percent, 88.07692F));
            this.tableLayoutPanel_form.RowStyles.Add(new RowStyle(SizeType.Absolute, 103F));
            this.tableLayoutPanel_form.RowStyles.Add(new RowStyle(SizeType.Absolute, 44F));
            this.tableLayoutPanel_form.Size = new Size(646, 378);
            this.tableLayoutPanel_form.TabIndex = 1;
            // 
            // winChartViewer1
            // 
            this.winChartViewer1.Anchor = AnchorStyles.None;
            this.winChartViewer1.BackColor = Color.White;
            this.winChartViewer1.Location = new Point(17, 37);
            this.winChartViewer1.Margin = new Padding(0);
            this.winChartViewer1.Name = "winChartViewer1";
            this.winChartViewer1.Size = new Size(612, 194);
            this.winChartViewer1.TabIndex = 9;
            this.winChartViewer1.TabStop = false;
            // 
            // label_status
            // 
            this.label_status.AutoSize = true;
            this.label_status.ForeColor = Color.Black;
            this.label_status.Location = new Point(3, 334);
            this.label_status.Name = "label_status";
            this.label_status.Size = new Size(0, 13);
            this.label_status.TabIndex = 1;
            // 
            // tableLayoutPanel_bottom
            // 
            this.tableLayoutPanel_bottom.ColumnCount = 2;
            this.tableLayoutPanel_bottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 42.5F));
            this.tableLayoutPanel_bottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 57.5F));
            this.tableLayoutPanel_bottom.Controls.Add(this.roundedBorderPanel1, 1, 0);
            this.tableLayoutPanel_bottom.Controls.Add(this.tableLayoutPanel_traffic, 0, 0);
            this.tableLayoutPanel_bottom.Location = new Point(3, 234);
            this.tableLayoutPanel_bottom.Name = "tableLayoutPanel_bottom";
            this.tableLayoutPanel_bottom.RowCount = 1;
            this.tableLayoutPanel_bottom.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel_bottom.Size = new Size(640, 95);
            this.tableLayoutPanel_bottom.TabIndex = 11;
            // 
            // tableLayoutPanel_traffic
            // 
            this.tableLayoutPanel_traffic.ColumnCount = 4;
            this.tableLayoutPanel_traffic.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40.96386F));
            this.tableLayoutPanel_traffic.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 59.03614F));
            this.tableLayoutPanel_traffic.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 14F));
            this.tableLayoutPanel_traffic.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 99F));
            this.tableLayoutPanel_traffic.Controls.Add(this.lbl_upload, 1, 0);
            this.tableLayoutPanel_traffic.Controls.Add(this.pictureBox_download, 2, 0);
            this.tableLayoutPanel_traffic.Controls.Add(this.pictureBox_upload, 0, 0);
            this.tableLayoutPanel_traffic.Controls.Add(this.lbl_download, 3, 0);
            this.tableLayoutPanel_traffic.Location = new Point(3, 6);
            this.tableLayoutPanel_traffic.Margin = new Padding(3, 6, 3, 3);
            this.tableLayoutPanel_traffic.Name = "tableLayoutPanel_traffic";
            this.tableLayoutPanel_traffic.RowCount = 1;
            this.tableLayoutPanel_traffic.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel_traffic.Size = new Size(201, 27);
            this.tableLayoutPanel_traffic.TabIndex = 2;
            // 
            // lbl_upload
            // 
            this.lbl_upload.AutoSize = true;
            this.lbl_upload.ForeColor = Color.Black;
            this.lbl_upload.Location = new Point(36, 0);
            this.lbl_upload.Margin = new Padding(0);
            this.lbl_upload.Name = "lbl_upload";
            this.lbl_upload.Size = new Size(50, 13);
            this.lbl_upload.TabIndex = 6;
            this.lbl_upload.Text = "Outgoing";
            this.lbl_upload.TextAlign = ContentAlignment.BottomCenter;
            // 
            // pictureBox_download
            // 
            this.pictureBox_download.BackColor = Color.FromArgb(15, 82, 124);
            this.pictureBox_download.Location = new Point(87, 0);
            this.pictureBox_download.Margin = new Padding(0);
            this.pictureBox_download.Name = "pictureBox_download";
            this.pictureBox_download.Size = new Size(12, 14);
            this.pictureBox_download.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox_download.TabIndex = 7;
            this.pictureBox_download.TabStop = false;
            // 
            // pictureBox_upload
            // 
            this.pictureBox_upload.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pictureBox_upload.BackColor = Color.FromArgb(171, 8, 8);
            this.pictureBox_upload.Location = new Point(24, 0);
            this.pictureBox_upload.Margin = new Padding(0);
            this.pictureBox_upload.Name = "pictureBox_upload";
            this.pictureBox_upload.Size = new Size(12, 14);
            this.pictureBox_upload.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox_upload.TabIndex = 5;
            this.pictureBox_upload.TabStop = false;
            // 
            // lbl_download
            // 
            this.lbl_download.AutoSize = true;
            this.lbl_download.ForeColor = Color.Black;
            this.lbl_download.Location = new Point(101, 0);
            this.lbl_download.Margin = new Padding(0);
            this.lbl_download.Name = "lbl_download";
            this.lbl_download.Size = new Size(50, 13);
            this.lbl_download.TabIndex = 2;
            this.lbl_download.Text = "Incoming";
            // 
            // tableLayoutPanel_top
            // 
            this.tableLayoutPanel_top.Anchor = AnchorStyles.None;
            this.tableLayoutPanel_top.ColumnCount = 4;
            this.tableLayoutPanel_top.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15F));
            this.tableLayoutPanel_top.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 73F));
            this.tableLayoutPanel_top.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel_top.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 167F));
            this.tableLayoutPanel_top.Controls.Add(this.comboBox_interface, 3, 0);
            this.tableLayoutPanel_top.Controls.Add(this.lbl_interface, 2, 0);
            this.tableLayoutPanel_top.Location = new Point(1, 3);
            this.tableLayoutPanel_top.Margin = new Padding(0);
            this.tableLayoutPanel_top.Name = "tableLayoutPanel_top";
            this.tableLayoutPanel_top.RowCount = 1;
            this.tableLayoutPanel_top.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel_top.RowStyles.Add(new RowStyle(SizeType.Absolute, 31F));
            this.tableLayoutPanel_top.Size = new Size(643, 31);
            this.tableLayoutPanel_top.TabIndex = 10;
            this.tableLayoutPanel_top.Paint += new PaintEventHandler(this.tableLayoutPanel_top_Paint);
            // 
            // comboBox_interface
            // 
            this.comboBox_interface.Anchor = AnchorStyles.Left;
            this.comboBox_interface.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_interface.FormattingEnabled = true;
            this.comboBox_interface.Location = new Point(484, 5);
            this.comboBox_interface.Margin = new Padding(8, 0, 0, 0);
            this.comboBox_interface.MaxDropDownItems = 10;
            this.comboBox_interface.Name = "comboBox_interface";
            this.comboBox_interface.RightToLeft = RightToLeft.No;
            this.comboBox_interface.Size = new Size(136, 21);
            this.comboBox_interface.TabIndex = 1;
            this.comboBox_interface.SelectedIndexChanged += new EventHandler(this.comboBox_interface_SelectedIndexChanged);
            // 
            // lbl_interface
            // 
            this.lbl_interface.Anchor = AnchorStyles.Right;
            this.lbl_interface.BackColor = Color.Transparent;
            this.lbl_interface.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbl_interface.ForeColor = Color.Black;
            this.lbl_interface.Location = new Point(406, 8);
            this.lbl_interface.Name = "lbl_interface";
            this.lbl_interface.Size = new Size(67, 15);
            this.lbl_interface.TabIndex = 0;
            this.lbl_interface.Text = "Interface(s) :";
            this.lbl_interface.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // roundedBorderPanel1
            // 
            this.roundedBorderPanel1.Anchor = AnchorStyles.None;
            this.roundedBorderPanel1.BackColor = Color.FromArgb(224, 224, 224);
            this.roundedBorderPanel1.BorderNeeded = true;
            this.roundedBorderPanel1.BottomColor = SystemColors.Control;
            this.roundedBorderPanel1.BottomLeftCircleRadius = 2;
            this.roundedBorderPanel1.BottomLeftRound = true;
            this.roundedBorderPanel1.BottomLine = true;
            this.roundedBorderPanel1.BottomRightCircleRadius = 2;
            this.roundedBorderPanel1.BottomRightRound = true;
            this.roundedBorderPanel1.Controls.Add(this.tableLayoutPanel_thrsldbuttons);
            this.roundedBorderPanel1.GradientMode = LinearGradientMode.Vertical;
            this.roundedBorderPanel1.GradientModeEnabled = false;
            this.roundedBorderPanel1.LeftLine = true;
            this.roundedBorderPanel1.Location = new Point(293, 3);
            this.roundedBorderPanel1.Name = "roundedBorderPanel1";
            this.roundedBorderPanel1.RightLine = true;
            this.roundedBorderPanel1.Size = new Size(325, 88);
            this.roundedBorderPanel1.TabIndex = 1;
            this.roundedBorderPanel1.TopColor = Color.LightSlateGray;
            this.roundedBorderPanel1.TopLeftCircleRadius = 2;
            this.roundedBorderPanel1.TopLeftRound = true;
            this.roundedBorderPanel1.TopLine = true;
            this.roundedBorderPanel1.TopRightCircleRadius = 2;
            this.roundedBorderPanel1.TopRightRound = true;
            // 
            // tableLayoutPanel_thrsldbuttons
            // 
            this.tableLayoutPanel_thrsldbuttons.ColumnCount = 3;
            this.tableLayoutPanel_thrsldbuttons.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 229F));
            this.tableLayoutPanel_thrsldbuttons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 76.35783F));
            this.tableLayoutPanel_thrsldbuttons.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 82F));
            this.tableLayoutPanel_thrsldbuttons.Controls.Add(this.tableLayoutPanel_buttons, 2, 0);
            this.tableLayoutPanel_thrsldbuttons.Controls.Add(this.tableLayoutPanel_thrshldconfig, 0, 0);
            this.tableLayoutPanel_thrsldbuttons.Controls.Add(this.panel_diffline, 1, 0);
            this.tableLayoutPanel_thrsldbuttons.Location = new Point(3, 3);
            this.tableLayoutPanel_thrsldbuttons.Name = "tableLayoutPanel_thrsldbuttons";
            this.tableLayoutPanel_thrsldbuttons.RowCount = 1;
            this.tableLayoutPanel_thrsldbuttons.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel_thrsldbuttons.Size = new Size(319, 83);
            this.tableLayoutPanel_thrsldbuttons.TabIndex = 0;
            // 
            // tableLayoutPanel_buttons
            // 
            this.tableLayoutPanel_buttons.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.tableLayoutPanel_buttons.ColumnCount = 1;
            this.tableLayoutPanel_buttons.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel_buttons.Controls.Add(this.pictureBox_start, 0, 0);
            this.tableLayoutPanel_buttons.Controls.Add(this.pictureBox_stop, 0, 1);
            this.tableLayoutPanel_buttons.Location = new Point(240, 22);
            this.tableLayoutPanel_buttons.Name = "tableLayoutPanel_buttons";
            this.tableLayoutPanel_buttons.RowCount = 2;
            this.tableLayoutPanel_buttons.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel_buttons.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel_buttons.Size = new Size(74, 58);
            this.tableLayoutPanel_buttons.TabIndex = 3;
            // 
            // pictureBox_start
            // 
            this.pictureBox_start.Image = Resources.Start_Default;
            this.pictureBox_start.Location = new Point(3, 3);
            this.pictureBox_start.Name = "pictureBox_start";
            this.pictureBox_start.Size = new Size(68, 23);
            this.pictureBox_start.TabIndex = 6;
            this.pictureBox_start.TabStop = false;
            this.pictureBox_start.MouseLeave += new EventHandler(this.pictureBox_start_MouseLeave);
            this.pictureBox_start.Click += new EventHandler(this.pictureBox_start_Click);
            this.pictureBox_start.MouseDown += new MouseEventHandler(this.pictureBox_start_MouseDown);
            this.pictureBox_start.MouseHover += new EventHandler(this.pictureBox_start_MouseHover);
            this.pictureBox_start.MouseUp += new MouseEventHandler(this.pictureBox_start_MouseUp);
            // 
            // pictureBox_stop
            // 
            this.pictureBox_stop.Image = Resources.Stop_Default;
            this.pictureBox_stop.Location = new Point(3, 32);
            this.pictureBox_stop.Name = "pictureBox_stop";
            this.pictureBox_stop.Size = new Size(66, 23);
            this.pictureBox_stop.TabIndex = 7;
            this.pictureBox_stop.TabStop = false;
            this.pictureBox_stop.MouseLeave += new EventHandler(this.pictureBox_stop_MouseLeave);
            this.pictureBox_stop.Click += new EventHandler(this.pictureBox_stop_Click);
            this.pictureBox_stop.MouseDown += new MouseEventHandler(this.pictureBox_stop_MouseDown);
            this.pictureBox_stop.MouseHover += new EventHandler(this.pictureBox_stop_MouseHover);
            this.pictureBox_stop.MouseUp += new MouseEventHandler(this.pictureBox_stop_MouseUp);
            // 
            // tableLayoutPanel_thrshldconfig
            // 
            this.tableLayoutPanel_thrshldconfig.Anchor = AnchorStyles.None;
            this.tableLayoutPanel_thrshldconfig.ColumnCount = 1;
            this.tableLayoutPanel_thrshldconfig.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel_thrshldconfig.Controls.Add(this.tableLayoutPanel_threshold, 0, 1);
            this.tableLayoutPanel_thrshldconfig.Controls.Add(this.label_thrshldconfig, 0, 0);
            this.tableLayoutPanel_thrshldconfig.Location = new Point(3, 3);
            this.tableLayoutPanel_thrshldconfig.Name = "tableLayoutPanel_thrshldconfig";
            this.tableLayoutPanel_thrshldconfig.RowCount = 2;
            this.tableLayoutPanel_thrshldconfig.RowStyles.Add(new RowStyle(SizeType.Percent, 19.48052F));
            this.tableLayoutPanel_thrshldconfig.RowStyles.Add(new RowStyle(SizeType.Percent, 80.51948F));
            this.tableLayoutPanel_thrshldconfig.Size = new Size(223, 77);
            this.tableLayoutPanel_thrshldconfig.TabIndex = 4;
            // 
            // tableLayoutPanel_threshold
            // 
            this.tableLayoutPanel_threshold.Anchor = AnchorStyles.None;
            this.tableLayoutPanel_threshold.ColumnCount = 3;
            this.tableLayoutPanel_threshold.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel_threshold.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel_threshold.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel_threshold.Controls.Add(this.textcontrol_thrsld, 2, 0);
            this.tableLayoutPanel_threshold.Controls.Add(this.textcontrol_update, 2, 1);
            this.tableLayoutPanel_threshold.Controls.Add(this.lbl_alarm, 0, 0);
            this.tableLayoutPanel_threshold.Controls.Add(this.label_updateinterval, 0, 1);
            this.tableLayoutPanel_threshold.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel_threshold.Controls.Add(this.label2, 1, 1);
            this.tableLayoutPanel_threshold.Location = new Point(4, 18);
            this.tableLayoutPanel_threshold.Name = "tableLayoutPanel_threshold";
            this.tableLayoutPanel_threshold.RowCount = 4;
            this.tableLayoutPanel_threshold.RowStyles.Add(new RowStyle(SizeType.Absolute, 31F));
            this.tableLayoutPanel_threshold.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel_threshold.RowStyles.Add(new RowStyle(SizeType.Absolute, 38F));
            this.tableLayoutPanel_threshold.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel_threshold.Size = new Size(215, 56);
            this.tableLayoutPanel_threshold.TabIndex = 2;
            // 
            // textcontrol_thrsld
            // 
            this.textcontrol_thrsld.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.textcontrol_thrsld.IsEditable = true;
            this.textcontrol_thrsld.Location = new Point(131, 9);
            this.textcontrol_thrsld.Margin = new Padding(3, 0, 0, 3);
            this.textcontrol_thrsld.Name = "textcontrol_thrsld";
            this.textcontrol_thrsld.Size = new Size(80, 19);
            this.textcontrol_thrsld.TabIndex = 5;
            // 
            // textcontrol_update
            // 
            this.textcontrol_update.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.textcontrol_update.IsEditable = true;
            this.textcontrol_update.Location = new Point(131, 36);
            this.textcontrol_update.Margin = new Padding(3, 0, 0, 3);
            this.textcontrol_update.Name = "textcontrol_update";
            this.textcontrol_update.Size = new Size(80, 19);
            this.textcontrol_update.TabIndex = 6;
            // 
            // lbl_alarm
            // 
            this.lbl_alarm.Anchor = AnchorStyles.Left;
            this.lbl_alarm.AutoSize = true;
            this.lbl_alarm.BackColor = Color.Transparent;
            this.lbl_alarm.ForeColor = Color.Black;
            this.lbl_alarm.Location = new Point(3, 9);
            this.lbl_alarm.Name = "lbl_alarm";
            this.lbl_alarm.Size = new Size(92, 13);
            this.lbl_alarm.TabIndex = 2;
            this.lbl_alarm.Text = "Bandwidth (kbps) ";
            // 
            // label_updateinterval
            // 
            this.label_updateinterval.Anchor = AnchorStyles.Left;
            this.label_updateinterval.AutoSize = true;
            this.label_updateinterval.ForeColor = Color.Black;
            this.label_updateinterval.Location = new Point(3, 38);
            this.label_updateinterval.Name = "label_updateinterval";
            this.label_updateinterval.Size = new Size(105, 13);
            this.label_updateinterval.TabIndex = 4;
            this.label_updateinterval.Text = "Update Interval (ms) ";
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(114, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(11, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = ":";
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(114, 38);
            this.label2.Name = "label2";
            this.label2.Size = new Size(11, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = ":";
            // 
            // label_thrshldconfig
            // 
            this.label_thrshldconfig.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label_thrshldconfig.ForeColor = Color.Black;
            this.label_thrshldconfig.Location = new Point(0, 0);
            this.label_thrshldconfig.Margin = new Padding(0);
            this.label_thrshldconfig.Name = "label_thrshldconfig";
            this.label_thrshldconfig.Size = new Size(223, 15);
            this.label_thrshldconfig.TabIndex = 1;
            this.label_thrshldconfig.Text = "Threshold Configuration";
            this.label_thrshldconfig.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_diffline
            // 
            this.panel_diffline.Anchor = AnchorStyles.Left;
            this.panel_diffline.BackColor = Color.LightSlateGray;
            this.panel_diffline.Location = new Point(229, 3);
            this.panel_diffline.Margin = new Padding(0);
            this.panel_diffline.Name = "panel_diffline";
            this.panel_diffline.Size = new Size(1, 76);
            this.panel_diffline.TabIndex = 5;
            // 
            // InterfacespecificControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.tableLayoutPanel_form);
            this.DoubleBuffered = true;
            this.Name = "InterfacespecificControl";
            this.Size = new Size(649, 381);
            this.tableLayoutPanel_form.ResumeLayout(false);
            this.tableLayoutPanel_form.PerformLayout();
            ((ISupportInitialize)(this.winChartViewer1)).EndInit();
            this.tableLayoutPanel_bottom.ResumeLayout(false);
            this.tableLayoutPanel_traffic.ResumeLayout(false);
            this.tableLayoutPanel_traffic.PerformLayout();
            ((ISupportInitialize)(this.pictureBox_download)).EndInit();
            ((ISupportInitialize)(this.pictureBox_upload)).EndInit();
            this.tableLayoutPanel_top.ResumeLayout(false);
            this.roundedBorderPanel1.ResumeLayout(false);
            this.tableLayoutPanel_thrsldbuttons.ResumeLayout(false);
            this.tableLayoutPanel_buttons.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox_start)).EndInit();
            ((ISupportInitialize)(this.pictureBox_stop)).EndInit();
            this.tableLayoutPanel_thrshldconfig.ResumeLayout(false);
            this.tableLayoutPanel_threshold.ResumeLayout(false);
            this.tableLayoutPanel_threshold.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion DESIGNER CODE
        #region COMBOBOX OPERATION
        /// <summary>
        /// Stops Mouse Wheel Operation On Combo Box  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_interface_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }
        #endregion


        #region BANDWIDTH CALCULATION
        /// <summary>
        /// Invokes bandwidth calculation method from class InterfaceTrafficFetcher
        /// </summary>
        public void calculateBandWidth()
        {
            // From here on, updateComboBox takes its rebuild branch.
            isFirstTime = false;
            Hashtable interfaceTrafficData = null;
            // The loop never ends, so the caller must run this method on a thread of its own; on
            // the UI thread it would block all input. An exception from the fetcher or from the
            // casts ends the loop.
            while (true)
            {
                // The lock stops a selection change from swapping the arrays or selectedIndex
                // between taking a reading and storing it.
                lock (sampleLock)
                {
                    /*   Invoke the method to get the bandwidth values     */
                    interfaceTrafficData = interfaceTraffic.getBandWidth(selectedIndex, interfaceList);
                    // A null reading stores nothing and leaves isFirstValueNeeded as it is.
                    if (interfaceTrafficData != null)
                    {
                        // The first non-null reading after a reset is dropped and only clears the
                        // flag. Each later reading is shifted into all three arrays together, and
                        // drawChart treats the last slot as the newest.
                        if (isFirstValueNeeded == false)
                        {
                            // The hashtable values must be boxed doubles, or these casts throw.
                            uploadSpeed = interfaceTraffic.shiftDataArray(uploadSpeed, (double)interfaceTrafficData["uploadSpeed"]);
                            downloadSpeed = interfaceTraffic.shiftDataArray(downloadSpeed, (double)interfaceTrafficData["downloadSpeed"]);
                            timeStamps = interfaceTraffic.shiftTimeArray(timeStamps, DateTime.Now);
                        }
                        isFirstValueNeeded = false;
                    }
                }
                // Stop clears isRunning, which pauses drawing while readings keep arriving.
                // updateInterval is read afresh for each sleep, so a newly applied value takes
                // effect after the current wait.
                if (isRunning)
                {
                    // The chart's viewer belongs to the UI thread, so the chart is drawn there
                    // while this thread waits. Once the control is gone, Invoke throws and
                    // nothing is drawn.
                    try
                    {
                        this.Invoke(new MethodInvoker(drawChart));
                    }
                    catch (Exception)
                    {

                    }
                }
                /*    Sleep the thread according to update millisecond specified     */
                Thread.Sleep(updateInterval);
            }
        }

        /// <summary>
        /// Reset all details of the chart when a different interface is selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_interface_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fires on a user's pick and also when updateComboBox or RemoveInterface changes
            // SelectedIndex.
            isFirstTime = false;
            // The item text becomes the chart title.
            selectedInterface = comboBox_interface.Text;
            lock (sampleLock)
            {
                selectedIndex   = comboBox_interface.SelectedIndex;
                interfaceTraffic.clearOldValues();
                // New arrays hold DateTime.MinValue in the last slot, so drawChart draws no lines
                // until a sample is stored after the next, discarded reading.
                uploadSpeed = new double[sampleSize];
                downloadSpeed = new double[sampleSize];
                timeStamps = new DateTime[sampleSize];
                isFirstValueNeeded = true;
            }
        }
        #endregion

        #region CHART RENDERING
        /// <summary>
        /// Method To Draw And Update Chart
        /// </summary>    
        public void drawChart()
        {
            // Any failure while the chart is built or shown is swallowed, and the previous image
            // stays on screen.
            try
            {
                Chart.setLicenseCode("YOUR-CHARTDIRECTOR-LICENSE-CODE");
                // A new chart is built on every call, and only its finished image is kept.
                xychart = new XYChart(600, 190, Chart.CColor(Color.White), 0, 0);
                xychart.setRoundedFrame(Chart.CColor(this.BackColor));
                xychart.setPlotArea(65, 35, 510, 115, Chart.CColor(Color.White), -1, -1, 0xcccccc, 0xcccccc);
                xychart.setClipping();
                xychart.addTitle(selectedInterface, "Times New Roman Bold ", 10, Chart.CColor(Color.White)).setBackground(Chart.CColor(Color.LightSlateGray), 0, Chart.glassEffect());
                xychart.yAxis().setTitle("Bandwidth ( kbps )", "Times New Roman Bold ", 10);
                xychart.xAxis().setTitle("Time ( hh:nn:ss ) ", "Times New Roman Bold ", 10);
                xychart.xAxis().setTickDensity(75, 15);
                xychart.xAxis().setWidth(2);
                xychart.yAxis().setWidth(2);
                // The last timestamp is the newest. It stays DateTime.MinValue until a sample is
                // stored after a reset, and until then only the axes and the threshold line are
                // drawn.
                DateTime zeroTime = timeStamps[timeStamps.Length - 1];
                if (zeroTime != DateTime.MinValue)
                {
                    // The window covers updateInterval times 150 samples and ends at the newest
                    // one. At 250 ms that is 250 * 150 / 1000 = 37.5 s, and at 5000 ms it is 750
                    // s. Dividing by 1000d keeps the half second that integer division would drop.
                    xychart.xAxis().setDateScale(zeroTime.AddSeconds(-(updateInterval * timeStamps.Length / 1000d)), zeroTime);
                    xychart.xAxis().setLabelFormat("{value|hh:nn:ss}");
                    LineLayer layer = xychart.addLineLayer2();
                    layer.setXData(timeStamps);
                    // Upload is drawn in red and download in blue, in line with the two legend
                    // boxes under the chart.
                    layer.addDataSet(uploadSpeed, 0xff0000);
                    layer.addDataSet(downloadSpeed, 0x0000ff);
                }
                // The threshold line is drawn even when there is no data.
                Mark thresholdmark = xychart.yAxis().addMark(bandwidthThreshold, 0xff0000, "Threshold  = " + bandwidthThreshold);
                thresholdmark.setAlignment(Chart.Left);
                thresholdmark.setBackground(0xffcccc);
                // Only the newest slot of each series is compared.
                if ((uploadSpeed[uploadSpeed.Length - 1] > bandwidthThreshold) || (downloadSpeed[downloadSpeed.Length - 1] > bandwidthThreshold))
                {
                    xychart.addText(300, 30, "Latest Value Exceeded Threshold", "Arial Bold Italic", 8, 0xffffff, Chart.TopRight).setBackground(0xdd0000);
                    // Raised once per redraw for as long as the newest value stays above the
                    // threshold.
                    exceeded();
                }
                // The replaced chart's bitmap is released at once rather than by the finalizer.
                Image oldImage = winChartViewer1.Image;
                winChartViewer1.Image = xychart.makeImage();
                oldImage?.Dispose();
            }
            catch (Exception)
            {

            }


        }
        #endregion
        #region REMOVE INTERFACE
        public void RemoveInterface(Object sender, System.EventArgs e)
        {
            // The list is read again first. The removed name is then taken out of both the combo
            // and the array, even if the fresh enumeration still includes it.
            updateComboBox();
            // The sender is the removed NetworkInterface, as posted by interface_removed.
            string removedInterface = ((System.Net.NetworkInformation.NetworkInterface)sender).Name;
            comboBox_interface.Items.Remove(removedInterface);
            // The array loses it too, so that item i after "All Connections" stays
            // interfaceList[i - 1]. A selection that was removed falls back to "All Connections".
            interfaceList = Array.FindAll(interfaceList, item => item.Name != removedInterface);
            if (comboBox_interface.SelectedIndex < 0)
                comboBox_interface.SelectedIndex = 0;
            // The next status timer tick clears this message, at most 30 seconds later.
            label_status.Text = " The Interface  " + removedInterface + "  is currently down";
        }

        public void interface_removed(System.Net.NetworkInformation.NetworkInterface removedInterface)
        {
            // Only calls from a thread other than the UI thread are passed on. BeginInvoke posts
            // RemoveInterface without making the raising thread wait.
            if (this.InvokeRequired)
            {
                object[] param = { removedInterface, EventArgs.Empty };
                this.BeginInvoke(new System.EventHandler(RemoveInterface), param);
            }
        }
        #endregion
        #region TIMER FOR STATUS LABEL
        private void timer_status_Tick(object sender, EventArgs e)
        {
            label_status.Text = "";
        }
        #endregion

        #region BUTTONS FOR THRESHOLD
        /// <summary>
        ///     Applies threshold value and updates the control 
        /// </summary>
        /// <param name="sender"> Object </param>
        /// <param name="e"> EventArgs </param>
        private void pictureBox_start_Click(object sender, EventArgs e)
        {
            // The -1 and 1000 defaults are never applied. A parse failure sets isInputInvalid through
            // the error methods, and that sends the click down the branch that skips assignment.
            int updation = -1;
            int bandwidth = 1000;
            try
            {

                // Convert.ToInt32 throws on empty or non-numeric text and on numbers outside the
                // int range; each such failure shows the bandwidth warning.
                bandwidth = Convert.ToInt32(textcontrol_thrsld.text_value.Text);
                if (bandwidth > 1000000)
                {
                    errorForBandwidth();
                }
            }
            catch (Exception ex)
            {
                errorForBandwidth();
            }
            // The interval is checked even when the threshold has already failed, so one click can
            // show both warnings.
            try
            {
                updation = Convert.ToInt32(textcontrol_update.text_value.Text);
                if (updation < 250 || updation > 5000)
                {
                    errorForUpdateInterval();
                }
            }
            catch (Exception ex)
            {
                errorForUpdateInterval();
            }
            // Either error path has already cleared isRunning, so drawing stays paused while the
            // user corrects the values.
            if (isInputInvalid)
            {
                // Stop now shows the Reset images, and Start stays enabled for another try.
                isMouseEventsRequired = false;
                textcontrol_thrsld.IsEditable = true;
                textcontrol_update.IsEditable = true;
                // Selecting all the text in both boxes lets the user type straight over the
                // rejected values.
                textcontrol_thrsld.text_value.SelectionStart = 0;
                textcontrol_thrsld.text_value.SelectionLength = textcontrol_thrsld.text_value.Text.Length;
                textcontrol_update.text_value.SelectionStart = 0;
                textcontrol_update.text_value.SelectionLength = textcontrol_update.text_value.Text.Length;
                // Clearing the flag means the next click is judged on its own input.
                isInputInvalid = false;
                this.pictureBox_stop.Image = Resources.Reset_Default;
            }
            else
            {
                // The sampling thread uses the new interval from its next sleep, and drawChart
                // uses the threshold from its next redraw.
                updateInterval = updation;
                bandwidthThreshold = bandwidth;
                isMouseEventsRequired = true;
                textcontrol_thrsld.setLabel(bandwidthThreshold.ToString());
                textcontrol_update.setLabel(updateInterval.ToString());
                this.textcontrol_thrsld.IsEditable = false;
                this.textcontrol_update.IsEditable = false;
                // Start stays disabled while the chart runs; only Stop or rejected input enables
                // it.
                this.pictureBox_stop.Enabled = true;
                this.pictureBox_start.Enabled = false;
                this.pictureBox_stop.Image = Resources.Stop_Default;
                isRunning = true;

            }
        }
        /// <summary>
        ///     Turns off Bandwidth calculation and updates the control
        /// </summary>
        /// <param name="sender"> Object </param>
        /// <param name="e"> EventArgs </param>
        private void pictureBox_stop_Click(object sender, EventArgs e)
        {

            // Stop switches this button to its Reset role and images. Clearing isRunning pauses
            // drawing, but readings are still taken.
            isMouseEventsRequired = false;
            pictureBox_stop.Image = Resources.Reset_Default;
            isFirstTime = false;
            // The interface list is read again here as well.
            updateComboBox();
            isRunning = false;
            this.pictureBox_start.Enabled = true;
            // setText receives the values currently in force, and both boxes are made editable for
            // the next Start.
            textcontrol_thrsld.setText(bandwidthThreshold.ToString());
            textcontrol_update.setText(updateInterval.ToString());
            textcontrol_thrsld.IsEditable = true;
            textcontrol_update.IsEditable = true;
        }
        #region ERROR STRINGS

        /// <summary>
        /// Error - Invalid input values for update interval
        /// </summary>
        private void errorForUpdateInterval()
        {
            // Clearing isRunning here pauses drawing as soon as any input is rejected; the click
            // handler then reads isInputInvalid.
            isRunning = false;
            isInputInvalid = true;
            MyMessageBox.ShowBox(" Please ensure the update interval is within below limits \n Min  :  250ms \n Max  : 5000ms",
                warning, Resources.Warning_icon, false);
        }

        /// <summary>
        /// Error - Invalid values for Threshold Bandwidth
        /// </summary>
        private void errorForBandwidth()
        {
            // Same pause-and-flag steps as errorForUpdateInterval, with the bandwidth limit
            // message.
            isRunning = false;
            isInputInvalid = true;
            MyMessageBox.ShowBox(" Maximum configurable threshold for bandwidth usage is \n   \n Max :1000000 kbps", 
                warning, Resources.Warning_icon, false);

        }
        #endregion ERROR STRINGS
        #region CHART CONTROL BUTTON
        /// <summary>
        /// Start's image follows the mouse: pressed on down, hover on hover and on up, default on
        /// leave.
        /// </summary>
        private void pictureBox_start_MouseDown(object sender, MouseEventArgs e)
        {
            pictureBox_start.Image = Resources.Start_Click;
        }

        private void pictureBox_start_MouseHover(object sender, EventArgs e)
        {
            pictureBox_start.Image = Resources.Start_Rover;
        }

        private void pictureBox_start_MouseLeave(object sender, EventArgs e)
        {
            pictureBox_start.Image = Resources.Start_Default;
        }

        private void pictureBox_start_MouseUp(object sender, MouseEventArgs e)
        {
            pictureBox_start.Image = Resources.Start_Rover;
        }

        /// <summary>
        /// Stop's images come from the Stop set while the chart runs and from the Reset set after
        /// Stop or after rejected input.
        /// </summary>
        private void pictureBox_stop_MouseDown(object sender, MouseEventArgs e)
        {
            if (isMouseEventsRequired)
            {
                pictureBox_stop.Image = Resources.Stop_Click;
            }
            else
            {
                pictureBox_stop.Image = Resources.Reset_Click;
            }
        }

        private void pictureBox_stop_MouseHover(object sender, EventArgs e)
        {
            if (isMouseEventsRequired)
            {
                pictureBox_stop.Image = Resources.Stop_Rover;
            }
            else
            {
                pictureBox_stop.Image = Resources.Reset_Rover;
            }
        }

        private void pictureBox_stop_MouseLeave(object sender, EventArgs e)
        {
            if (isMouseEventsRequired)
            {
                pictureBox_stop.Image = Resources.Stop_Default;
            }
            else
            {
                pictureBox_stop.Image = Resources.Reset_Default;
            }
        }

        private void pictureBox_stop_MouseUp(object sender, MouseEventArgs e)
        {
            if (isMouseEventsRequired)
            {
                pictureBox_stop.Image = Resources.Stop_Rover;
            }
            else
            {
                pictureBox_stop.Image = Resources.Reset_Rover;
            }
        }


        #endregion CHART CONTROL BUTTON
        #endregion BUTTONS FOR THRESHOLD
        #region COMBOBOX LAYOUT
        /// <summary>
        /// Draws border for encapsulating label lbl_interface and Combobox_interface
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tableLayoutPanel_top_Paint(object sender, PaintEventArgs e)
        {
            // Width and height are reduced by 1 because DrawRectangle includes the far edge; at
            // full size the right and bottom lines would fall just outside the client area.
            e.Graphics.DrawRectangle(Pens.LightSlateGray,
                tableLayoutPanel_top.ClientRectangle.X,
                tableLayoutPanel_top.ClientRectangle.Y,
                tableLayoutPanel_top.ClientRectangle.Width - 1,
                tableLayoutPanel_top.ClientRectangle.Height - 1);

        }
        #endregion
    }
}
