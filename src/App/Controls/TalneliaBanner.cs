using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Talnelia.App.Properties;

namespace Talnelia.App.Controls {
    public partial class TalneliaBanner : UserControl {
        public TalneliaBanner() {
            this.ResizeRedraw = true;
            InitializeComponent();

            pictureBoxTalneliaLogo.Click += pictureBox_Click;
            pictureBoxTalneliaName.Click += pictureBox_Click;
        }

        /// <summary>
        /// Need this to make the embedded panel match the incoming target size of this control.
        /// </summary>
        protected override void OnResize(EventArgs e) {
            this.talneliaBannerPanel1.Size = this.Size;
            base.OnResize(e);
        }

        private void pictureBox_Click(object sender, EventArgs e) {
            Process.Start("http://www.vendor.example");
        }
    }
}
