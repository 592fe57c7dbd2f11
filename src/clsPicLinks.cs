/*
 * A plain data holder for one picture found on a result page. It carries the picture's URL, file
 * name, dimensions, thumbnail address and size text. GetHTML.GetPicList fills it, and the download
 * form and clsDownload read it.
 */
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

        /// <summary>
        /// GetPicList stores the thumbnail address here with the picture URL appended.
        /// </summary>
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

        /// <summary>
        /// Holds text such as 47KB, not a number.
        /// </summary>
        public string PicSize
        {
            set { _picSize = value; }
            get { return _picSize; }
        }

    }
}
