/*
 * Progress bar that paints its own orange-red fill, inset two pixels, over the system-drawn bar
 * background.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Talnelia.Licensing.Controls
{
    internal class TrialProgressBar : ProgressBar
    {
        public TrialProgressBar()
        {
            SetStyle(ControlStyles.UserPaint, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var rect = e.ClipRectangle;
            // The fill is scaled by Value/Maximum, less 4 pixels for the two-pixel inset on each
            // side; for example, width 200 at 50 of 100 gives 96.
            rect.Width = (int)(rect.Width * ((double)Value / Maximum)) - 4;
            if (ProgressBarRenderer.IsSupported) ProgressBarRenderer.DrawHorizontalBar(e.Graphics, e.ClipRectangle);
            rect.Height = rect.Height - 4;

            e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(224, 105, 61)), 2, 2, rect.Width, rect.Height);
        }
    }
}
