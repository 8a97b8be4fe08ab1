/*
 * Panel whose background is a horizontal gradient from an orange on the left edge to white on the
 * right, spanning the whole client area.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Talnelia.App.Controls {
    class TalneliaBannerGradientBackground : Panel {
        Color TalneliaOrange = Color.FromArgb(221, 88, 38);

        public TalneliaBannerGradientBackground() {
            // Repaints fully on resize so the gradient stretches to the new width.
            this.ResizeRedraw = true;
        }

        protected override void OnPaintBackground(PaintEventArgs e) {
            if(this.ClientRectangle.Width <= 0) { return; }
            if(this.ClientRectangle.Height <= 0) { return; }
            using(var b = new LinearGradientBrush(this.ClientRectangle, TalneliaOrange, Color.White, LinearGradientMode.Horizontal)) {
                e.Graphics.FillRectangle(b, this.ClientRectangle);
            }
        }
    }
}
