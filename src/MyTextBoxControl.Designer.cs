namespace PortFlowMonitor
{
    partial class MyTextBoxControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.basepanel = new System.Windows.Forms.Panel();
            this.textpanel = new System.Windows.Forms.Panel();
            this.text_value = new System.Windows.Forms.TextBox();
            this.labelpanel = new System.Windows.Forms.Panel();
            this.label_value = new System.Windows.Forms.Label();
            this.basepanel.SuspendLayout();
            this.textpanel.SuspendLayout();
            this.labelpanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // basepanel
            // 
            this.basepanel.Controls.Add(this.textpanel);
            this.basepanel.Controls.Add(this.labelpanel);
            this.basepanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basepanel.Location = new System.Drawing.Point(0, 0);
            this.basepanel.Name = "basepanel";
            this.basepanel.Size = new System.Drawing.Size(77, 17);
            this.basepanel.TabIndex = 0;
            // 
            // textpanel
            // 
            this.textpanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textpanel.Controls.Add(this.text_value);
            this.textpanel.Location = new System.Drawing.Point(0, 0);
            this.textpanel.Name = "textpanel";
            this.textpanel.Size = new System.Drawing.Size(77, 17);
            this.textpanel.TabIndex = 0;
            // 
            // text_value
            // 
            this.text_value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.text_value.Location = new System.Drawing.Point(0, 0);
            this.text_value.Multiline = true;
            this.text_value.Name = "text_value";
            this.text_value.Size = new System.Drawing.Size(77, 17);
            this.text_value.TabIndex = 0;
            this.text_value.KeyDown += new System.Windows.Forms.KeyEventHandler(this.text_value_KeyDown);
            this.text_value.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.text_value_KeyPress);
            // 
            // labelpanel
            // 
            this.labelpanel.Controls.Add(this.label_value);
            this.labelpanel.Location = new System.Drawing.Point(0, 0);
            this.labelpanel.Name = "labelpanel";
            this.labelpanel.Size = new System.Drawing.Size(77, 17);
            this.labelpanel.TabIndex = 0;
            // 
            // label_value
            // 
            this.label_value.AutoSize = true;
            this.label_value.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_value.ForeColor = System.Drawing.Color.Black;
            this.label_value.Location = new System.Drawing.Point(2, 2);
            this.label_value.Name = "label_value";
            this.label_value.Size = new System.Drawing.Size(0, 13);
            this.label_value.TabIndex = 1;
            this.label_value.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MyTextBoxControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.basepanel);
            this.DoubleBuffered = true;
            this.Name = "MyTextBoxControl";
            this.Size = new System.Drawing.Size(77, 17);
            this.basepanel.ResumeLayout(false);
            this.textpanel.ResumeLayout(false);
            this.textpanel.PerformLayout();
            this.labelpanel.ResumeLayout(false);
            this.labelpanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel basepanel;
        public System.Windows.Forms.Panel textpanel;
        public System.Windows.Forms.Panel labelpanel;
        public System.Windows.Forms.TextBox text_value;
        public System.Windows.Forms.Label label_value;
    }
}
