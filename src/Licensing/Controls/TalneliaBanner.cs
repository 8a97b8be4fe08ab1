/*
 * A branded header strip for the licensing forms: a panel painted with a horizontal
 * orange-to-white gradient that holds a logo image on the left and a name image docked right.
 * Clicking either image opens the vendor website through the shell. The outer control keeps the
 * gradient panel the same size as itself, and the panel repaints fully on every resize.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Talnelia.Licensing.Controls
{
    class TalneliaBanner : UserControl
    {
        // windows forms designer backfield system use only
        private System.ComponentModel.IContainer components;
        private ToolTip toolTip1;
        private PictureBox pictureBoxTalneliaLogo;
        private PictureBox pictureBoxTalneliaName;
        private TalneliaBannerGradientBackground talneliaBannerPanel1;

        public TalneliaBanner()
        {
            // Invalidates the whole control on resize instead of only the newly exposed area.
            this.ResizeRedraw = true;
            
            InitializeComponent();

            // Add any initialization after the InitializeComponent() call.
            pictureBoxTalneliaLogo.Click += new EventHandler(pictureBox_Click);
            // Both images share one handler, so they open the same address.
            pictureBoxTalneliaName.Click += new EventHandler(pictureBox_Click);
        }

        protected override void OnResize(EventArgs e)
        {
            // Copies the size onto the panel explicitly, on top of its Fill docking, before the
            // base handler raises Resize.
            talneliaBannerPanel1.Size = this.Size;
            base.OnResize(e);
        }

        private void pictureBox_Click(object sender, EventArgs e)
        {
            // Passes the address to the shell, which opens it with the default handler for web
            // links.
            System.Diagnostics.Process.Start("http://www.licensing.example");
        }

        // clean up any resources being used
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        // windows form designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new ToolTip(this.components);
            this.pictureBoxTalneliaName = new PictureBox();
            this.pictureBoxTalneliaLogo = new PictureBox();
            this.talneliaBannerPanel1 = new TalneliaBannerGradientBackground();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTalneliaName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTalneliaLogo)).BeginInit();
            this.talneliaBannerPanel1.SuspendLayout();
            this.SuspendLayout();
            // pictureBoxTalneliaName
            this.pictureBoxTalneliaName.BackColor = Color.Transparent;
            this.pictureBoxTalneliaName.Cursor = Cursors.Hand;
            this.pictureBoxTalneliaName.Dock = DockStyle.Right;
            this.pictureBoxTalneliaName.Image = Talnelia.Licensing.Properties.Resources.TalneliaText;
            this.pictureBoxTalneliaName.InitialImage = null;
            this.pictureBoxTalneliaName.Location = new Point(342, 2);
            this.pictureBoxTalneliaName.Margin = new Padding(2, 2, 5, 2);
            this.pictureBoxTalneliaName.MaximumSize = new Size(76, 33);
            this.pictureBoxTalneliaName.Name = "pictureBoxTalneliaName";
            this.pictureBoxTalneliaName.Size = new Size(76, 33);
            this.pictureBoxTalneliaName.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBoxTalneliaName.TabIndex = 1;
            this.pictureBoxTalneliaName.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxTalneliaName, "Open website");
            // pictureBoxTalneliaLogo
            this.pictureBoxTalneliaLogo.BackColor = Color.Transparent;
            this.pictureBoxTalneliaLogo.Cursor = Cursors.Hand;
            this.pictureBoxTalneliaLogo.Image = Talnelia.Licensing.Properties.Resources.TalneliaBlocks;
            this.pictureBoxTalneliaLogo.Location = new Point(15, 3);
            this.pictureBoxTalneliaLogo.Margin = new Padding(2);
            this.pictureBoxTalneliaLogo.MaximumSize = new Size(25, 30);
            this.pictureBoxTalneliaLogo.Name = "pictureBoxTalneliaLogo";
            this.pictureBoxTalneliaLogo.Size = new Size(25, 30);
            this.pictureBoxTalneliaLogo.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBoxTalneliaLogo.TabIndex = 0;
            this.pictureBoxTalneliaLogo.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxTalneliaLogo, "Open website");
            // talneliaBannerPanel1
            this.talneliaBannerPanel1.Controls.Add(this.pictureBoxTalneliaName);
            this.talneliaBannerPanel1.Controls.Add(this.pictureBoxTalneliaLogo);
            this.talneliaBannerPanel1.Dock = DockStyle.Fill;
            this.talneliaBannerPanel1.Location = new Point(0, 0);
            this.talneliaBannerPanel1.Margin = new Padding(2);
            this.talneliaBannerPanel1.Name = "talneliaBannerPanel1";
            this.talneliaBannerPanel1.Padding = new Padding(2);
            this.talneliaBannerPanel1.Size = new Size(420, 40);
            this.talneliaBannerPanel1.TabIndex = 0;
            // TalneliaBanner
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackgroundImageLayout = ImageLayout.Center;
            this.Controls.Add(this.talneliaBannerPanel1);
            this.Margin = new Padding(2);
            this.Name = "TalneliaBanner";
            this.Size = new Size(420, 40);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTalneliaName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTalneliaLogo)).EndInit();
            this.talneliaBannerPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

    class TalneliaBannerGradientBackground : Panel
    {
        /// <summary>
        /// The left-hand colour of the gradient; the right-hand end is white.
        /// </summary>
        private Color TalneliaOrange = Color.FromArgb(221, 88, 38);
        
        /// <summary>
        /// Without ResizeRedraw, stretching the panel would repaint only the new strip and leave a
        /// mismatched gradient behind.
        /// </summary>
        public TalneliaBannerGradientBackground() { this.ResizeRedraw = true; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Skips painting when the panel has zero width or height, because LinearGradientBrush
            // throws for an empty rectangle, for example while the panel is minimized.
            if (this.ClientRectangle.Width > 0 && this.ClientRectangle.Height > 0) {
                // The brush wraps a GDI+ object, so it is disposed as soon as the fill is done.
                using (Brush gradient = new LinearGradientBrush(this.ClientRectangle, this.TalneliaOrange, Color.White, LinearGradientMode.Horizontal)) {
                    e.Graphics.FillRectangle(gradient, this.ClientRectangle);
                }
            }
        }
    }
}
