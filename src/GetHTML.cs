/*
 * Loads a web page in a WebBrowser that has no parent form and turns its image-result links into
 * clsPicLinks entries. It uses clsLinkParser to read each link's query parameters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GISO
{
    public class GetHTML
    {

        public HtmlDocument GetHTMLFromString(string url)
        {
            WebBrowser Browser = new WebBrowser();
            Browser.Navigate(url);

            Application.DoEvents();
            // Pumps the message loop until the page reports Complete, because WebBrowser only
            // loads while messages are processed; the caller waits here until then.
            while (Browser.ReadyState != WebBrowserReadyState.Complete)
            {
                Application.DoEvents();
            }
            return Browser.Document;
        }

        public List<clsPicLinks> GetPicList(string url)
        {

            HtmlDocument hdoc = GetHTMLFromString(url);
            List<clsPicLinks> list = new List<clsPicLinks>();
            foreach (HtmlElement link in hdoc.Links)
            {
                // Only hrefs containing imgres? are kept, since their query carries the picture
                // URL, dimensions, size and thumbnail id.
                if (link.GetAttribute("href").IndexOf("imgres?") != -1)
                {
                    
                    

                    clsPicLinks cs = new clsPicLinks();
                    cs.PicURL = clsLinkParser.GetPicURL(link.GetAttribute("href"));
                    // The name is the text after the last slash. For a URL with no slash,
                    // LastIndexOf returns -1 and the whole URL is used.
                    cs.PicName = cs.PicURL.Substring(cs.PicURL.LastIndexOf(@"/") + 1);
                    cs.PicWidth = clsLinkParser.GetPicWidth(link.GetAttribute("href"));
                    cs.PicHeight = clsLinkParser.GetPicHeight(link.GetAttribute("href"));
                    cs.ThumbName = clsLinkParser.GetPicThumb(link.GetAttribute("href")) + cs.PicURL;
                    // The sz value gets a suffix: 47 becomes 47KB.
                    cs.PicSize = clsLinkParser.GetPicSize(link.GetAttribute("href")) + "KB";
                    list.Add(cs);
                }
            }
            return list;
        }
    }
}
