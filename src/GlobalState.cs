using System.Windows.Forms;


namespace GISO
{
    public class clsPicLinks{
        string _picUrl;

        public string PicURL{
            set { _picUrl = value; }
            get { return _picUrl; }
        }
        string _picName;

        public string PicName
        {
            set { _picName = value; }
            get { return _picName; }
        }
        int _width;

        public int PicWidth
        {
            set { _width = value; }
            get { return _width; }
        }
        int _height;

        public int PicHeight
        {
            set { _height = value; }
            get { return _height; }
        }

        string _thumb;

        public string ThumbName
        {
            set { _thumb = value; }
            get { return _thumb; }
        }

        string _localThumb;

        public string LocalThumb
        {
            set { _localThumb = value; }
            get { return _localThumb; }
        }

        string _picSize;

        public string PicSize
        {
            set { _picSize = value; }
            get { return _picSize; }
        }

    }

    public static class GlobalState
    {
        //href: ...imgres?imgurl=<picture URL>&imgrefurl=...&h=375&w=500&sz=47&...&tbnid=<id>&...
        static string GetParam(string href, string name)
        {
            string query = href.Substring(href.IndexOf("imgres?") + "imgres?".Length);
            foreach (string pair in query.Split('&'))
            {
                if (pair.StartsWith(name + "="))
                    return pair.Substring(name.Length + 1);
            }
            return null;
        }

        public static string GetPicURL(string href)
        {
            return GetParam(href, "imgurl");
        }

        public static int GetPicWidth(string href)
        {
            return int.Parse(GetParam(href, "w"));
        }

        public static int GetPicHeight(string href)
        {
            return int.Parse(GetParam(href, "h"));
        }

        public static string GetPicSize(string href)
        {
            return GetParam(href, "sz");
        }

        public static string GetPicThumb(string href)
        {
            return href.Substring(0, href.IndexOf("imgres?")) + "images?q=tbn:" + GetParam(href, "tbnid");
        }
    }
}
