namespace PortFlowMonitor
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.interfacespecificControl1 = new PortFlowMonitor.InterfacespecificControl();
            this.button_columns = new System.Windows.Forms.Button();
            this.listView_ports = new System.Windows.Forms.ListView();
            this.label_alert = new System.Windows.Forms.Label();
            this.timer_ports = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // interfacespecificControl1
            // 
            this.interfacespecificControl1.Location = new System.Drawing.Point(0, 0);
            this.interfacespecificControl1.Name = "interfacespecificControl1";
            this.interfacespecificControl1.Size = new System.Drawing.Size(649, 381);
            this.interfacespecificControl1.TabIndex = 0;
            this.interfacespecificControl1.exceeded += new PortFlowMonitor.InterfacespecificControl.BandwidthExceeded(this.interfacespecificControl1_exceeded);
            // 
            // button_columns
            // 
            this.button_columns.Location = new System.Drawing.Point(4, 387);
            this.button_columns.Name = "button_columns";
            this.button_columns.Size = new System.Drawing.Size(75, 23);
            this.button_columns.TabIndex = 1;
            this.button_columns.Text = "Columns";
            this.button_columns.UseVisualStyleBackColor = true;
            this.button_columns.Click += new System.EventHandler(this.button_columns_Click);
            // 
            // listView_ports
            // 
            this.listView_ports.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView_ports.FullRowSelect = true;
            this.listView_ports.GridLines = true;
            this.listView_ports.Location = new System.Drawing.Point(4, 416);
            this.listView_ports.Name = "listView_ports";
            this.listView_ports.Size = new System.Drawing.Size(642, 200);
            this.listView_ports.TabIndex = 2;
            this.listView_ports.UseCompatibleStateImageBehavior = false;
            this.listView_ports.View = System.Windows.Forms.View.Details;
            // 
            // label_alert
            // 
            this.label_alert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_alert.AutoSize = true;
            this.label_alert.ForeColor = System.Drawing.Color.Red;
            this.label_alert.Location = new System.Drawing.Point(4, 622);
            this.label_alert.Name = "label_alert";
            this.label_alert.Size = new System.Drawing.Size(0, 13);
            this.label_alert.TabIndex = 3;
            // 
            // timer_ports
            // 
            this.timer_ports.Enabled = true;
            this.timer_ports.Interval = 3000;
            this.timer_ports.Tick += new System.EventHandler(this.timer_ports_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(650, 642);
            this.Controls.Add(this.label_alert);
            this.Controls.Add(this.listView_ports);
            this.Controls.Add(this.button_columns);
            this.Controls.Add(this.interfacespecificControl1);
            this.Name = "MainForm";
            this.Text = "Port Flow Monitor";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public PortFlowMonitor.InterfacespecificControl interfacespecificControl1;
        public System.Windows.Forms.Button button_columns;
        public System.Windows.Forms.ListView listView_ports;
        public System.Windows.Forms.Label label_alert;
        private System.Windows.Forms.Timer timer_ports;
    }
}
