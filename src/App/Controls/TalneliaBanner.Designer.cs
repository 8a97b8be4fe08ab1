using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Talnelia.App.Controls {
    partial class TalneliaBanner {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private System.Windows.Forms.ToolTip toolTip1;
        private PictureBox pictureBoxTalneliaLogo;
        private PictureBox pictureBoxTalneliaName;
        /// <summary>
        /// This panel hosts both picture boxes; OnResize keeps its size equal to this control's
        /// size.
        /// </summary>
        private TalneliaBannerGradientBackground talneliaBannerPanel1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Other managed objects are disposed only on the Dispose() path, never when called
            // with disposing false.
            if(disposing) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBoxTalneliaName = new System.Windows.Forms.PictureBox();
            this.pictureBoxTalneliaLogo = new System.Windows.Forms.PictureBox();
            this.talneliaBannerPanel1 = new Talnelia.App.Controls.TalneliaBannerGradientBackground();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTalneliaName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTalneliaLogo)).BeginInit();
            this.talneliaBannerPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxTalneliaName
            // 
            this.pictureBoxTalneliaName.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxTalneliaName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxTalneliaName.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBoxTalneliaName.Image = global::Talnelia.App.Properties.Resources.TalneliaText;
            this.pictureBoxTalneliaName.InitialImage = null;
            this.pictureBoxTalneliaName.Location = new System.Drawing.Point(342, 2);
            this.pictureBoxTalneliaName.Margin = new System.Windows.Forms.Padding(2, 2, 5, 2);
            this.pictureBoxTalneliaName.MaximumSize = new System.Drawing.Size(76, 33);
            this.pictureBoxTalneliaName.Name = "pictureBoxTalneliaName";
            this.pictureBoxTalneliaName.Size = new System.Drawing.Size(76, 33);
            this.pictureBoxTalneliaName.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxTalneliaName.TabIndex = 1;
            this.pictureBoxTalneliaName.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxTalneliaName, "Visit our website");
            // 
            // pictureBoxTalneliaLogo
            // 
            this.pictureBoxTalneliaLogo.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxTalneliaLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxTalneliaLogo.Image = global::Talnelia.App.Properties.Resources.TalneliaBlocks;
            this.pictureBoxTalneliaLogo.Location = new System.Drawing.Point(15, 3);
            this.pictureBoxTalneliaLogo.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBoxTalneliaLogo.MaximumSize = new System.Drawing.Size(25, 30);
            this.pictureBoxTalneliaLogo.Name = "pictureBoxTalneliaLogo";
            this.pictureBoxTalneliaLogo.Size = new System.Drawing.Size(25, 30);
            this.pictureBoxTalneliaLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxTalneliaLogo.TabIndex = 0;
            this.pictureBoxTalneliaLogo.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxTalneliaLogo, "Visit our website");
            // 
            // talneliaBannerPanel1
            // 
            this.talneliaBannerPanel1.Controls.Add(this.pictureBoxTalneliaName);
            this.talneliaBannerPanel1.Controls.Add(this.pictureBoxTalneliaLogo);
            this.talneliaBannerPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.talneliaBannerPanel1.Location = new System.Drawing.Point(0, 0);
            this.talneliaBannerPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.talneliaBannerPanel1.Name = "talneliaBannerPanel1";
            this.talneliaBannerPanel1.Padding = new System.Windows.Forms.Padding(2);
            this.talneliaBannerPanel1.Size = new System.Drawing.Size(420, 40);
            this.talneliaBannerPanel1.TabIndex = 0;
            // 
            // TalneliaBanner
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.talneliaBannerPanel1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "TalneliaBanner";
            this.Size = new System.Drawing.Size(420, 40);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTalneliaName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTalneliaLogo)).EndInit();
            this.talneliaBannerPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
