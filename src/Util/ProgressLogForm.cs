/*
 * A small progress window without a control box that also works as a text logger. Whenever
 * DescriptionLabel.Text changes, the form pumps pending UI messages and, if a log file was given,
 * appends a timestamped line with the bar's value and the label text. Static helpers create a
 * random temp log path and later append a closing message, optionally opening the file.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace Talnelia.Util
{
	class ProgressLogForm : Form
	{
		private System.ComponentModel.IContainer components = null;
		public Label DescriptionLabel;
		public ProgressBar ProgressBar;

		private string _logFile;

		public ProgressLogForm(string logFile = null, bool append = false)
		{
			InitializeComponent();

			// A null or empty logFile disables logging. Otherwise the file is truncated, or gets
			// two blank separator lines when append is set.
			_logFile = ((logFile ?? "") == "" ? null : logFile);
			append = LogFile != null && append;
			if (LogFile != null)
				if (!append) File.WriteAllText(LogFile, "");
				else File.AppendAllLines(LogFile, new string[] { "", "" });

			// add an update to the log every time the description label is updated
			DescriptionLabel.TextChanged += UpdateDisplay;
		}

		private void UpdateDisplay(object sender, EventArgs e) { UpdateDisplay(); }

		public string LogFile { get => _logFile; }

		public void ResetProgressBar(int maxValue = 100)
		{
			ProgressBar.Minimum = 0;
			ProgressBar.Maximum = maxValue;
			ProgressBar.Step = 1;
			ProgressBar.Value = 0;
			UpdateDisplay(noLogUpdate: true);
		}

		public void UpdateDisplay(int delay = 0, bool noLogUpdate = false)
		{
			// DoEvents lets the window repaint while the caller keeps the UI thread busy with its
			// own work.
			Application.DoEvents();

			if (!noLogUpdate) UpdateLog();

			if (delay > 0) System.Threading.Thread.Sleep(delay); // ms
		}

		private void UpdateLog()
		{
			if (LogFile != null)
				File.AppendAllLines(LogFile, new string[] {
						$"[{DateTime.Now.ToString()}] {ProgressBar.Value.ToString()}: {DescriptionLabel.Text}"
				});
		}

		public void WriteLogMessage(string message)
		{
			if (LogFile != null) File.AppendAllLines(LogFile, new string[] { message });
		}

		public static ProgressLogForm CreateWithLogFile(out string logFile)
		{
			logFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".txt");
			return new ProgressLogForm(logFile);
		}
		public static void FinalizeLog(string logFile, string message, bool openWhenDone, bool appendTimestampToEnd = false)
		{
			if (logFile == null) return;

			// For example, "Done" becomes a new line, then "Done[" plus the current time and "]".
			// A null message still gets the timestamp.
			if (appendTimestampToEnd) message = Environment.NewLine + (message ?? "") + "[" + DateTime.Now.ToString() + "]";

			if ((message ?? "") != "" && File.Exists(logFile))
				File.AppendAllText(logFile, message);
			if (openWhenDone) Process.Start(logFile);
		}

		private void InitializeComponent()
		{
			this.ProgressBar = new System.Windows.Forms.ProgressBar();
			this.DescriptionLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			this.ProgressBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.ProgressBar.Location = new System.Drawing.Point(5, 5);
			this.ProgressBar.Name = "progressBar1";
			this.ProgressBar.Size = new System.Drawing.Size(463, 23);
			this.ProgressBar.TabIndex = 0;
			// 
			// statusLabel
			// 
			this.DescriptionLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.DescriptionLabel.Location = new System.Drawing.Point(5, 31);
			this.DescriptionLabel.Name = "statusLabel";
			this.DescriptionLabel.Size = new System.Drawing.Size(463, 32);
			this.DescriptionLabel.TabIndex = 1;
			this.DescriptionLabel.Text = "statusLabel";
			// 
			// ProgressDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(473, 68);
			this.ControlBox = false;
			this.Controls.Add(this.DescriptionLabel);
			this.Controls.Add(this.ProgressBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "ProgressDialog";
			this.Padding = new System.Windows.Forms.Padding(5);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
	}
}
