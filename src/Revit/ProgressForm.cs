/*
 * Progress window with two bars. Bar 1 tracks overall steps, with a title in label1 and detail
 * text below it. Bar 2 tracks records within one step, and recCount shows the count. Init sets bar
 * 1 to a range of 0 to 100 and returns a divisor the caller can use. PerformStep advances bar 1
 * and resets bar 2 to 0 to 100, and InitProgressBar2 can then re-range bar 2 to a record count.
 * Application.DoEvents lets the window repaint while long work runs on the UI thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talnelia.Revit
{
    public class ProgressForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar progressBar2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label recCount;
        private System.Windows.Forms.Label labelCategoryDetail;
        /// <summary>
        /// Holds the last maximum passed to InitProgressBar2.
        /// </summary>
        private int m_Max2 = 0;
        /// <summary>
        ///   Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ProgressForm()
        {
            InitializeComponent();
            // Set after InitializeComponent, so it overrides any start position applied from
            // resources.
            StartPosition = FormStartPosition.WindowsDefaultLocation;
            recCount.Text = "";
            labelCategoryDetail.Text = "";
        }
        public int ProgressMaximum
        {
            set
            {
                progressBar1.Maximum = value;
            }
        }
        /// <summary>
        /// Example: 250 items give 250 / 100 = 2; 50 items give 0, which is raised to 1.
        /// </summary>
        public int Init(int itemCount)
        {
            progressBar1.Maximum = 100;
            int div = itemCount / 100;
            if (div < 1)
            {
                div = 1;
            }
            progressBar1.Step = 1;
            labelCategoryDetail.Text = "";
            return div;
        }

        public void HideSecondProgressBar()
        {
            progressBar2.Visible = false;
            label2.Visible = false;
            recCount.Visible = false;
        }

        /// <summary>
        /// Steps only when the position is a multiple of Step. With Step 5, positions 0 and 10 step
        /// but 12 does not. With Step 1, every position steps.
        /// </summary>
        public bool ValidateStep(int position)
        {
            if (position % progressBar1.Step == 0)
            {
                PerformBar1Step();
                return true;
            }
            else
                return false;
        }
        public int ProgressStep
        {
            set
            {
                progressBar1.Step = value;
            }
        }
        public string ProgressBarLableTitle
        {
            set
            {
                label1.Text = value;
                label1.Update();
                this.Update();
            }
        }
        public void PerformBar1Step()
        {
            int position = progressBar1.Value;
            // Advances only if a whole step fits under Maximum; at the top the bar stays put, but
            // the label still refreshes.
            if (position + progressBar1.Step <= progressBar1.Maximum)
            {
                progressBar1.Value = position + progressBar1.Step;
                progressBar1.Value = position;
                progressBar1.Value = position + progressBar1.Step;
                progressBar1.Update();
            }
            // Shows the bar position, not a record count; after Init this is a number from 0 to
            // 100.
            labelCategoryDetail.Text = String.Format("Exporting {0} records", progressBar1.Value);
            labelCategoryDetail.Update();
        }
        public void CategoryDetail(string categoryDetail)
        {
            labelCategoryDetail.Text = categoryDetail;
            labelCategoryDetail.Update();
            Application.DoEvents();
        }
        public void PerformStep(string note, string title = "Exporting data ... ")
        {
            // WinForms PerformStep stops at Maximum, so repeated calls never overflow bar 1.
            progressBar1.PerformStep();
            label1.Text = title + note;
            label1.Update();
            progressBar1.Update();
            // Bar 2 is reset for the next step, to be re-ranged by InitProgressBar2 if needed.
            progressBar2.Value = 0;
            progressBar2.Step = 10;
            progressBar2.Maximum = 100;
            progressBar2.Update();
            Application.DoEvents();
        }

        /// <summary>
        /// Example: max2 250 gives Step 2; max2 50 or 0 gives Step 1.
        /// </summary>
        public void InitProgressBar2(int max2)
        {
            m_Max2 = max2;
            int div = m_Max2 / 100;
            if (div < 1)
            {
                div = 1;
            }
            else if (div > m_Max2)
            {
                div = m_Max2;
            }
            progressBar2.Maximum = m_Max2;
            progressBar2.Step = div;
            progressBar2.Value = 0;
            // Nothing in this class makes the detail label visible again.
            labelCategoryDetail.Visible = false;
        }

        /// <summary>
        /// Acts only once newValue is at least one Step past the bar. Example: with Step 2 and
        /// value 4, newValue 5 does nothing and 6 advances the bar. recCount is updated only when
        /// the bar moves.
        /// </summary>
        public void UpdateProgressBar2(int newValue)
        {
            if (progressBar2.Value + progressBar2.Step <= newValue)
            {
                int position3 = progressBar2.Value;
                progressBar2.PerformStep();
                if (position3 + progressBar2.Step <= progressBar2.Maximum)
                {
                    progressBar2.Value = position3 + progressBar2.Step;
                    progressBar2.Value = position3;
                    progressBar2.Value = position3 + progressBar2.Step;
                    progressBar2.Update();
                }
                recCount.Text = newValue.ToString();
            }
        }
        public void Reset()
        {
            // Only bar 1 and the detail text are cleared; bar 2 keeps its value.
            progressBar1.Value = 0;
            labelCategoryDetail.Text = "";
        }

        #region Windows Form Designer generated code
        /// <summary>
        ///   Clean up any resources being used.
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
        ///   Required method for Designer support - do not modify
        ///   the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.recCount = new System.Windows.Forms.Label();
            this.labelCategoryDetail = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // progressBar2
            // 
            resources.ApplyResources(this.progressBar2, "progressBar2");
            this.progressBar2.Name = "progressBar2";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // recCount
            // 
            resources.ApplyResources(this.recCount, "recCount");
            this.recCount.Name = "recCount";
            // 
            // labelCategoryDetail
            // 
            resources.ApplyResources(this.labelCategoryDetail, "labelCategoryDetail");
            this.labelCategoryDetail.Name = "labelCategoryDetail";
            // 
            // ProgressForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.labelCategoryDetail);
            this.Controls.Add(this.recCount);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.progressBar2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
