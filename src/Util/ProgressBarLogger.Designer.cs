namespace Talnelia.Util {
    partial class ProgressBarLogger {

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.ProgressBar ProgressBar;
        public System.Windows.Forms.Label DescriptionLabel;

        /// <summary>
        /// A null or empty logFile turns logging off. Otherwise the file is truncated, or with
        /// append two blank lines separate runs.
        /// </summary>
        public ProgressBarLogger(string logFile = null, bool append = false) {
            InitializeComponent();

            //While still providing similar functionality for NULL or an empty string.
            this._logFile = ((logFile ?? "") == "") ? null : logFile;
            append = (this.LogFile != null) && append;
            if(this.LogFile != null)
                if(!append)
                    System.IO.File.WriteAllText(this.LogFile, "");
                else
                    System.IO.File.AppendAllLines(this.LogFile, new string[] { "", "" });

            // Every description change pumps messages and writes a log line with the bar's current
            // Value as a percentage of its Maximum.
            this.DescriptionLabel.TextChanged += this.UpdateDisplay;
        }

        void UpdateDisplay(object sender, System.EventArgs e) {
            this.UpdateDisplay();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.ProgressBar = new System.Windows.Forms.ProgressBar();
            this.DescriptionLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ProgressBar
            // 
            this.ProgressBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.ProgressBar.Location = new System.Drawing.Point(5, 5);
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new System.Drawing.Size(463, 23);
            this.ProgressBar.TabIndex = 0;
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.DescriptionLabel.Location = new System.Drawing.Point(5, 31);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(463, 32);
            this.DescriptionLabel.TabIndex = 1;
            this.DescriptionLabel.Text = "DescriptionLabel";
            // 
            // ProgressBarLogger
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(473, 68);
            this.ControlBox = false;
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.ProgressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ProgressBarLogger";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
