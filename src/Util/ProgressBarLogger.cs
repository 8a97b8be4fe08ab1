/*
 * Progress form that pumps window messages while long work runs and mirrors each step into an
 * optional log file. Changes to the description label call UpdateDisplay, which writes a line with
 * time, percent and text; the static helpers create a temporary log and finish it.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Talnelia.Util {
    partial class ProgressBarLogger : Form {
        string _logFile;

        public string LogFile {
            get {
                return _logFile;
            }
        }

        public void ResetProgressBar(int maxValue = 100) {
            ProgressBar.Minimum = 0;
            ProgressBar.Maximum = maxValue;
            ProgressBar.Step = 1;
            ProgressBar.Value = 0;
            // Passing noLogUpdate keeps the reset itself out of the log.
            this.UpdateDisplay(0, true);
        }

        public void UpdateDisplay(int delay = 0, bool noLogUpdate = false) {
            Application.DoEvents();
            if(!noLogUpdate)
                UpdateLog();
            if(delay > 0)
                System.Threading.Thread.Sleep(delay);
        }

        void UpdateLog() {
            if(_logFile == null) { return; }

            // Integer percent, with Math.Max guarding a zero Maximum: Value 37 of 200 gives 18.
            File.AppendAllLines(_logFile, new string[] { string.Format("{0}, {1}%, {2}", DateTime.Now.ToString(), (100 * ProgressBar.Value / Math.Max(1, ProgressBar.Maximum)).ToString(), this.DescriptionLabel.Text) });
        }

        public void WriteLogMessage(string message) {
            if(_logFile == null) { return; }

            File.AppendAllLines(_logFile, new string[] { message });
        }

        public static ProgressBarLogger CreateWithLogFile(out string logFile) {
            logFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");

            return new ProgressBarLogger(logFile, false);
        }

        public static void FinalizeLog(string logFile, string message, bool openWhenDone, bool appendTimestampToEnd = false) {
            if(logFile == null) return;

            // With a timestamp the message becomes newline, message, then current time; null
            // counts as empty.
            if(appendTimestampToEnd) message = $"{Environment.NewLine}{((message is null) ? "" : message)}{System.DateTime.Now.ToString()}";

            // Only non-empty text is appended, and only to a file that exists.
            if(((message ?? "") != "") && File.Exists(logFile))
                File.AppendAllText(logFile, message);

            if(openWhenDone) { System.Diagnostics.Process.Start(logFile); }

        }
    }
}
