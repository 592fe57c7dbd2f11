/*
 * Holds the progress of the running picture downloads in a static list. Download callbacks and the
 * status window share this list, and every access to it is locked on the list itself.
 */
using System;
using System.Collections.Generic;

namespace GISO
{
    public class DownloadStatusVars
    {
        public static List<clsPicDownloadStatus> list = new List<clsPicDownloadStatus>();

        /// <summary>
        /// The status window resets this on load, and each completed download increments it.
        /// </summary>
        public static int DownloadedSoFar;

        public static void NewDownload(clsPicDownloadStatus cs)
        {
            
            lock (list)
                list.Add(cs);
            
        }

        public static void ClearList()
        {
            lock (list)
                list.Clear();
        }

        public static void UpdateDownload(string picname, string picurl, double percentage, double sizesofar, double fullsize)
        {
            try
            {
                lock (list)
                foreach (clsPicDownloadStatus cs in list)
                {

                    // Every entry matching both name and URL is updated, so duplicate entries
                    // change together.
                    if (cs.PicName == picname && cs.PicURL == picurl)
                    {
                        cs.Percentage = percentage;
                        cs.SizeSoFar = sizesofar;
                        cs.FullSize = fullsize;
                    }

                }
            }
            catch (System.Exception)
            {
            }
        }

    }
}
