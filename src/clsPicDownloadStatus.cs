/*
 * Holds one picture's download state in plain read-write fields with no checks. DownloadStatusVars
 * keeps these objects and updates them in place, as the tests show, so whoever holds an instance
 * sees the new values.
 */
namespace GISO
{
    public class clsPicDownloadStatus
    {
        string _picName;

        public string PicName
        {
            set { _picName = value; }
            get { return _picName; }
        }
        string _picUrl;

        public string PicURL
        {
            set { _picUrl = value; }
            get { return _picUrl; }
        }
        /// <summary>
        /// The numbers stay 0 until the first update.
        /// </summary>
        double _percentage;

        public double Percentage
        {
            set { _percentage = value; }
            get { return _percentage; }
        }
        double _sizeSoFar;

        public double SizeSoFar
        {
            set { _sizeSoFar = value; }
            get { return _sizeSoFar; }
        }
        double _fullSize;

        public double FullSize
        {
            set { _fullSize = value; }
            get { return _fullSize; }
        }

    }
}
