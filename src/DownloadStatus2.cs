/*
 * Shows a window that downloads a list of pictures and tracks their progress. On load it resets
 * the shared status in DownloadStatusVars and starts one thread per picture, each running
 * clsDownload.DownloadAsync. It also adds one progress control per picture to the panel. A
 * one-second timer then copies the shared status list into the Pictures table and into the
 * matching controls. The window closes once no picture is below 100 percent, or when the remaining
 * count stays unchanged for about 66 seconds; the picture list and save folder must be set before
 * the form loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace GISO
{
    public class DownloadStatus2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Pictures to download. The caller replaces this through GetPicList before the form is
        /// shown, because Load reads it.
        /// </summary>
        List<clsPicLinks> picList  = new List<clsPicLinks>();
        /// <summary>
        /// Row count from the last refresh; a change in it restarts the inactivity timeout.
        /// </summary>
        int PreviousNumberOfRows;
        /// <summary>
        /// Counts 6-second timeout ticks in which the remaining count did not change; reaching 11
        /// closes the window.
        /// </summary>
        int TimeOutCounter;
        /// <summary>
        /// Subfolder name under downloads, handed to each clsDownload.
        /// </summary>
        string saveFolder;
        public string SaveFolder
        {
            set { saveFolder = value; }
        }

        //usage dlS.GetPicList = picList;
        public List<clsPicLinks> GetPicList
        {
            set { picList = value; } 
        }


        private System.ComponentModel.IContainer components;
        private DownloadStatusDS downloadStatusDS1;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timerTimeOut;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

        public DownloadStatus2()
        {
            InitializeComponent();
        }

        private void DownloadStatus2_Load(object sender, EventArgs e)
        {
            
            // Load resets the shared counter and list before any download thread starts, so no old
            // entries are counted as current.
            TimeOutCounter = 0;
            DownloadStatusVars.DownloadedSoFar = 0;
            this.Text = "Downloading Pictures"; 
            DownloadStatusVars.ClearList();
            
            FromListToDS();
            StartDownloading();
            
        }

        private void MakeControlsFromDS()
        {
            List<clsPicDownloadStatus> list = DownloadStatusVars.list;
			try {
                lock (list)
                foreach (clsPicDownloadStatus cs in list)
                {
                    ImageUserControl.DownloadProgressControl dpc = new ImageUserControl.DownloadProgressControl();
                    dpc.PicName = cs.PicName;
                    dpc.PicURL = cs.PicURL;
                    dpc.FullSize = cs.FullSize / 1024;
                    dpc.DownloadedSoFar = cs.SizeSoFar / 1024;
                    dpc.Percentage = 0;
                    flowLayoutPanel1.Controls.Add(dpc);
                }
			}
			catch (System.Exception)
			{
			}
        }
        
        private void StartDownloading()
        {
            foreach (clsPicLinks cs in picList)
            {
                clsDownload dld= new clsDownload(cs, saveFolder);
                ThreadStart t = new ThreadStart(dld.DownloadAsync);
                Thread n = new Thread(t);
                // The control starts with zero sizes; FromStaticListToDS later fills it in by
                // matching PicName and PicURL.
                ImageUserControl.DownloadProgressControl dpc = new ImageUserControl.DownloadProgressControl();
                dpc.PicName = cs.PicName;
                dpc.PicURL = cs.PicURL;
                dpc.FullSize = 0;
                dpc.DownloadedSoFar = 0;
                dpc.Percentage = 0;
                flowLayoutPanel1.Controls.Add(dpc);
                // Each thread only registers a status entry and starts the WebClient transfer,
                // which then continues asynchronously after the thread returns.
                n.Start();
            }
            // Refreshing begins only after every thread has been started; the first tick comes one
            // second later.
            timer1.Enabled = true;
        }

        private void FromListToDS()
        {
            foreach (clsPicLinks cs in picList)
            {
                // Seeds one Waiting row per picture; the first timer tick clears the table and
                // rebuilds it.
                DownloadStatusDS.PicturesRow dsrow = downloadStatusDS1.Pictures.NewPicturesRow();
                dsrow.PicName = cs.PicName;
                dsrow.PicURL = cs.PicURL;
                dsrow.Percentage = 0;
                dsrow.SizeSoFar = 0;
                dsrow.FullSize = 0;
                dsrow.Status = "Waiting";
                downloadStatusDS1.Pictures.AddPicturesRow(dsrow);

            }




        }
        private void FromStaticListToDS()
        {
            // The table is rebuilt on every tick and holds only pictures below 100 percent, so its
            // row count is the number left. For example, three entries with one at 100 give 2 rows
            // and the title "2 left".
            downloadStatusDS1.Pictures.Clear();
            List<clsPicDownloadStatus> list = DownloadStatusVars.list;
			try {
                lock (list)
                foreach (clsPicDownloadStatus cs in list)
                {
                    if (cs.Percentage < 100)
                    {
                        DownloadStatusDS.PicturesRow dsrow = downloadStatusDS1.Pictures.NewPicturesRow();
                        dsrow.PicName = cs.PicName;
                        dsrow.PicURL = cs.PicURL;
                        dsrow.Percentage = cs.Percentage;
                        // Byte counts become KB here: 51200 bytes gives 50.
                        dsrow.SizeSoFar = cs.SizeSoFar / 1024;
                        dsrow.FullSize = cs.FullSize / 1024;
                        dsrow.Status = "Downloading";
                        downloadStatusDS1.Pictures.AddPicturesRow(dsrow);
                    }
                    foreach (ImageUserControl.DownloadProgressControl dpc in flowLayoutPanel1.Controls)
                    {
                        

                        // Controls are matched on name and URL together, and only the first match
                        // is updated.
                        if (dpc.PicName == cs.PicName && dpc.PicURL == cs.PicURL)
                        {
                            dpc.FullSize = cs.FullSize / 1024;
                            dpc.UpdateStatus((int)(cs.SizeSoFar / 1024), (int)cs.Percentage);
                            break;

                        }
                    }

                }
			}
			catch (System.Exception)
			{
			}
            // Closes as soon as the shared list holds no entry below 100 percent, and that
            // includes an empty list.
            if (downloadStatusDS1.Pictures.Rows.Count == 0)
                this.Close();


            // Any change in the remaining count stops the timeout and resets its counter; an
            // unchanged count lets the timeout run.
            if (downloadStatusDS1.Pictures.Rows.Count != PreviousNumberOfRows)
            {
                PreviousNumberOfRows = downloadStatusDS1.Pictures.Rows.Count;
                timerTimeOut.Enabled = false;
                TimeOutCounter = 0;
            }
            else
            {
                timerTimeOut.Enabled = true;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            FromStaticListToDS();
            this.Text = downloadStatusDS1.Pictures.Rows.Count.ToString() + " left";
           
        }

        private void timerTimeOut_Tick(object sender, EventArgs e)
        {
            TimeOutCounter++;
            // With a 6000 ms interval, 11 ticks without a reset is about 66 seconds.
            if (TimeOutCounter == 11)
                this.Close();

        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
    private void InitializeComponent()
    {
			this.components = new System.ComponentModel.Container();
            this.downloadStatusDS1 = new DownloadStatusDS();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timerTimeOut = new System.Windows.Forms.Timer(this.components);
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.downloadStatusDS1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // downloadStatusDS1
            // 
            this.downloadStatusDS1.DataSetName = "DownloadStatusDS";
            this.downloadStatusDS1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataMember = "Pictures";
            this.bindingSource1.DataSource = this.downloadStatusDS1;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timerTimeOut
            // 
            this.timerTimeOut.Interval = 6000;
            this.timerTimeOut.Tick += new System.EventHandler(this.timerTimeOut_Tick);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Silver;
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(715, 431);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // DownloadStatus2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(715, 431);
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadStatus2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Download Status";
            this.Load += new System.EventHandler(this.DownloadStatus2_Load);
            ((System.ComponentModel.ISupportInitialize)(this.downloadStatusDS1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.bindingSource1.Sort = "PicName";
            this.ResumeLayout(false);

    }
		#endregion
    }
}
