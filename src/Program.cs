/*
 * Turns the command-line URLs into clsPicLinks entries and runs the DownloadStatus2 form with them
 * and the folder in args[0], so at least that one argument is needed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GISO
{
    static class Program
    {
        //usage: GISO.exe <search folder> <picture URL>...
        [STAThread]
        static void Main(string[] args)
        {
            List<clsPicLinks> picList = new List<clsPicLinks>();
            for (int i = 1; i < args.Length; i++)
            {
                clsPicLinks cs = new clsPicLinks();
                cs.PicURL = args[i];
                cs.PicName = cs.PicURL.Substring(cs.PicURL.LastIndexOf(@"/") + 1);
                picList.Add(cs);
            }
            DownloadStatus2 dlS = new DownloadStatus2();
            dlS.GetPicList = picList;
            dlS.SaveFolder = args[0];
            Application.Run(dlS);
        }
    }
}
