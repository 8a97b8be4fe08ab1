/*
 * A fixed-size progress window with no control box that can also write a text log. Setting
 * DescriptionLabel.Text pumps the message queue and appends a timestamped line with the bar's
 * value and the label text; ResetProgressBar refreshes without logging. The static
 * CreateWithLogFile and FinalizeLog create and finish a log file around a run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace Talnelia.Util
{
    class LogProgressForm : Form
    {
        public Label DescriptionLabel;
        public ProgressBar ProgressBar;
        private System.ComponentModel.IContainer components;
        private string _logFile;

        public LogProgressForm(string logFile = null, bool append = false)
        {
            InitializeComponent();
            // Null or empty means no log: every log write checks LogFile and does nothing, and
            // append is forced to false.
            _logFile = (logFile ?? "") == "" ? null : logFile;
            append = LogFile != null && append;
            if (LogFile != null)
            {
                // A new run truncates the file; an appending run adds two blank lines to set it
                // apart from earlier output.
                if (!append) File.WriteAllText(LogFile, "");
                else File.AppendAllLines(LogFile, new string[] { "", "" });
            }
            DescriptionLabel.TextChanged += UpdateDisplay;
        }

        private void UpdateDisplay(object sender, EventArgs e)
        {
            UpdateDisplay();
        }

        public string LogFile
        {
            get
            {
                return _logFile;
            }
        }

        public void ResetProgressBar(int maxValue = 100)
        {
            ProgressBar.Minimum = 0;
            ProgressBar.Maximum = maxValue;
            ProgressBar.Step = 1;
            ProgressBar.Value = 0;
            // noLogUpdate keeps a reset from writing a log line.
            UpdateDisplay(0, true);
        }

        public void UpdateDisplay(int delay = 0, bool noLogUpdate = false)
        {
            // DoEvents lets the form repaint and take input while the caller's work holds the UI
            // thread; delay then sleeps that thread for the given milliseconds.
            Application.DoEvents();
            if (!noLogUpdate) UpdateLog();
            if (delay > 0) Thread.Sleep(delay);
        }

        private void UpdateLog()
        {
            if (LogFile != null)
                File.AppendAllLines(LogFile, new string[] { 
                    string.Format("{0} ({1}%) {2}",
                        DateTime.Now.ToString(),
                        ProgressBar.Value.ToString(),
                        DescriptionLabel.Text)
                });
        }

        public void WriteLogMessage(string message)
        {
            if (LogFile != null)
                File.AppendAllLines(LogFile, new string[] { 
                    message
                });
        }

        public static LogProgressForm CreateWithLogFile(out string logFile)
        {
            // The path is a fresh temporary name with .txt added; the constructor then creates it
            // empty.
            logFile = Path.GetTempFileName() + ".txt";
            return new LogProgressForm(logFile);
        }

        public static void FinalizeLog(string logFile, string message, bool openWhenDone, bool appendTimestampToEnd = false)
        {
            if (logFile == null) return;
            // With "Done", the text becomes a new line, "Done ", another new line and the current
            // time.
            if (appendTimestampToEnd) message = string.Format("{0}{1} {0}{2}", Environment.NewLine, message ?? "", DateTime.Now.ToString());
            if ((message ?? "") != "") if (File.Exists(logFile)) File.AppendAllText(logFile, message);
            if (openWhenDone) Process.Start(logFile);
        }

        private void InitializeComponent()
        {
            this.ProgressBar = new ProgressBar();
            this.DescriptionLabel = new Label();
            this.SuspendLayout();
            // 
            // ProgressBar
            // 
            this.ProgressBar.Dock = DockStyle.Top;
            this.ProgressBar.Location = new Point(5, 5);
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new Size(463, 23);
            this.ProgressBar.TabIndex = 0;
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.Dock = DockStyle.Bottom;
            this.DescriptionLabel.Location = new Point(5, 31);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new Size(463, 32);
            this.DescriptionLabel.TabIndex = 1;
            this.DescriptionLabel.Text = "DescriptionLabel";
            // 
            // LoadingForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(473, 68);
            this.ControlBox = false;
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.ProgressBar);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "LoadingForm";
            this.Padding = new Padding(5);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
