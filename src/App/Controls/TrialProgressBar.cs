/*
 * Progress bar drawn by hand: a themed frame when supported, then an orange fill inset by 2
 * pixels.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Talnelia.App.Controls {
    class TrialProgressBar : ProgressBar {
        public TrialProgressBar() {
            this.SetStyle(ControlStyles.UserPaint, true);
        }

        protected override void OnPaint(PaintEventArgs e) {
            Rectangle rec = e.ClipRectangle;

            // Fill width scales with Value/Maximum, minus 4 for the inset: width 200, Value 50,
            // Maximum 100 gives 96.
            rec.Width = (int)(rec.Width * ((double)Value / Maximum)) - 4;
            if (ProgressBarRenderer.IsSupported)
                ProgressBarRenderer.DrawHorizontalBar(e.Graphics, e.ClipRectangle);
            rec.Height = rec.Height - 4;
            e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(224, 105, 61)), 2, 2, rec.Width, rec.Height);
        }
    }
}
