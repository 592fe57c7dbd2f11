/*
 * Downloads a picture into a folder named after the search, under downloads in the application's
 * startup folder. One constructor downloads at once and waits for the file. The other stores a
 * clsPicLinks and waits for DownloadAsync. DownloadAsync registers a status entry in
 * DownloadStatusVars and starts a WebClient download, whose progress and completion events update
 * that shared state.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.IO;

namespace GISO
{
    public class clsDownload
    {
        /// <summary>
        /// Copied from currentCS in DownloadAsync, so the progress handler can find its status
        /// entry by name and URL.
        /// </summary>
        string picName;

        string picURL;

        clsPicLinks currentCS;

        string SearchFolder;


        //only the part after the last '/' or '\', so the picture stays in its search folder
        static string FileName(string picname)
        {
            // For example, "a/b\c.jpg" gives "c.jpg"; with no separator, LastIndexOfAny returns -1
            // and the whole name is kept.
            return picname.Substring(picname.LastIndexOfAny(new char[] { '/', '\\' }) + 1);
        }

        public clsDownload(string url, string picname, string searchFolder)
        {
            if (!System.IO.Directory.Exists(Application.StartupPath + @"\downloads\" + searchFolder + @"\"))
            {
                System.IO.Directory.CreateDirectory(Application.StartupPath + @"\downloads\" + searchFolder + @"\");
            }
            WebClient client = new WebClient();
            try
            {
                // Waits until the file is written. Any exception is caught and ignored, so the
                // caller gets no sign of failure.
                client.DownloadFile(url, Application.StartupPath + @"\downloads\" + searchFolder + @"\" + FileName(picname));
            }
            catch(System.Exception)
            {

            }
        }

        public clsDownload(clsPicLinks c, string searchfolder)
        {
            currentCS = c;
            SearchFolder = searchfolder;

        }

        public void DownloadAsync()
        {

            WebClient client = new WebClient();
            Uri uri = new Uri(currentCS.PicURL);
            picName = currentCS.PicName;
            picURL = currentCS.PicURL;
            client.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);
            client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
            if (!System.IO.Directory.Exists(Application.StartupPath + @"\downloads\" + SearchFolder))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(Application.StartupPath + @"\downloads\" + SearchFolder);
                }
                catch (System.Exception)
                {
                }
            }

           

            clsPicDownloadStatus cs = new clsPicDownloadStatus();
            
            cs.PicName = currentCS.PicName;
            cs.PicURL = currentCS.PicURL;
            cs.Percentage = 0;
            cs.SizeSoFar = 0;
            cs.FullSize = 0;
            // The entry is added before the transfer starts, so UpdateDownload calls from the
            // progress handler have an entry to match.
            DownloadStatusVars.NewDownload(cs);

            client.DownloadFileAsync(uri, Application.StartupPath + @"\downloads\" + SearchFolder + @"\" + FileName(currentCS.PicName));
        }


        void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {

            // TotalBytesToReceive is -1 when the server sends no length, and that value is passed
            // on as FullSize.
            DownloadStatusVars.UpdateDownload(picName,picURL, e.ProgressPercentage, e.BytesReceived, e.TotalBytesToReceive);
        }

        void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
         

            // Counts every completion, including failed or cancelled ones, because e.Error is not
            // checked.
            DownloadStatusVars.DownloadedSoFar++;
        }

        
    }
}
