/*
 * A WinForms control that shows one picture's download as a name line, a URL line, a "KB of KB"
 * line and a progress bar. The name and URL setters store the value and copy it into their label.
 * FullSize and DownloadedSoFar each store the value and then redraw the size line, so they can be
 * set in either order. UpdateStatus sets the KB so far and the bar in one call.
 */
using System.Windows.Forms;

namespace ImageUserControl
{
    public class DownloadProgressControl : System.Windows.Forms.UserControl
    {
        string _picName;

        public string PicName
        {
            set { _picName = value; lblPicName.Text = value; }
            get { return _picName; }
        }
        string _picUrl;

        public string PicURL
        {
            set { _picUrl = value; lblPicURL.Text = value; }
            get { return _picUrl; }
        }
        double _fullSize;

        public double FullSize
        {
            set { _fullSize = value; ShowSize(); }
        }
        double _downloadedSoFar;

        public double DownloadedSoFar
        {
            set { _downloadedSoFar = value; ShowSize(); }
        }

        public int Percentage
        {
            // ProgressBar.Value throws ArgumentOutOfRangeException outside 0 to 100, the bar's
            // default range, which is never changed here.
            set { progressBar1.Value = value; }
        }

        private System.Windows.Forms.Label lblPicName;
        private System.Windows.Forms.Label lblPicURL;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.ProgressBar progressBar1;

        public DownloadProgressControl()
        {
            InitializeComponent();
        }

        public void UpdateStatus(int downloadedSoFarKB, int percentage)
        {
            DownloadedSoFar = downloadedSoFarKB;
            Percentage = percentage;
        }

        private void ShowSize()
        {
            // The casts truncate, so 49.9 KB shows as 49.
            lblSize.Text = (int)_downloadedSoFar + " KB of " + (int)_fullSize + " KB";
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblPicName = new System.Windows.Forms.Label();
            this.lblPicURL = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblPicName
            // 
            this.lblPicName.AutoEllipsis = true;
            this.lblPicName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblPicName.Location = new System.Drawing.Point(3, 3);
            this.lblPicName.Name = "lblPicName";
            this.lblPicName.Size = new System.Drawing.Size(334, 15);
            this.lblPicName.TabIndex = 0;
            // 
            // lblPicURL
            // 
            this.lblPicURL.AutoEllipsis = true;
            this.lblPicURL.Location = new System.Drawing.Point(3, 20);
            this.lblPicURL.Name = "lblPicURL";
            this.lblPicURL.Size = new System.Drawing.Size(334, 15);
            this.lblPicURL.TabIndex = 1;
            // 
            // lblSize
            // 
            this.lblSize.Location = new System.Drawing.Point(3, 37);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(334, 15);
            this.lblSize.TabIndex = 2;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(3, 55);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(334, 18);
            this.progressBar1.TabIndex = 3;
            // 
            // DownloadProgressControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblPicName);
            this.Controls.Add(this.lblPicURL);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.progressBar1);
            this.Name = "DownloadProgressControl";
            this.Size = new System.Drawing.Size(340, 76);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
