/*
 * Checks that DownloadStatusVars updates only the entry whose name and URL both match, and that
 * DownloadProgressControl shows the KB so far, the full size and the percentage.
 */
using System.Linq;
using System.Windows.Forms;
using GISO;
using ImageUserControl;
using Xunit;

// DownloadStatusVars is static: the tests that touch it must not run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GISO.Tests
{
    public class DownloadStatusTests
    {
        [Fact]
        public void UpdateDownloadChangesOnlyTheMatchingPicture()
        {
            // Starts from an empty list, so entries from another test cannot be matched.
            DownloadStatusVars.ClearList();
            clsPicDownloadStatus cat = new clsPicDownloadStatus { PicName = "cat.jpg", PicURL = "http://a.example/cat.jpg" };
            // Same name with a different URL proves that the match uses the URL too.
            clsPicDownloadStatus otherCat = new clsPicDownloadStatus { PicName = "cat.jpg", PicURL = "http://b.example/cat.jpg" };
            DownloadStatusVars.NewDownload(cat);
            DownloadStatusVars.NewDownload(otherCat);

            // The arguments are name, URL, percentage, KB so far and full size, in the order the
            // assertion below reads them.
            DownloadStatusVars.UpdateDownload("cat.jpg", "http://a.example/cat.jpg", 50, 1024, 2048);

            Assert.Equal(new double[] { 50, 1024, 2048 }, new[] { cat.Percentage, cat.SizeSoFar, cat.FullSize });
            Assert.Equal(new double[] { 0, 0, 0 }, new[] { otherCat.Percentage, otherCat.SizeSoFar, otherCat.FullSize });
        }

        [Fact]
        public void UpdateStatusShowsKBSoFarOfTheFullSizeAndThePercentage()
        {
            DownloadProgressControl dpc = new DownloadProgressControl();
            dpc.PicName = "cat.jpg";
            dpc.FullSize = 200;

            dpc.UpdateStatus(50, 25);

            // The labels are private, so the expected text is searched for among all child
            // controls.
            Assert.Contains("50 KB of 200 KB", dpc.Controls.Cast<Control>().Select(c => c.Text));
            Assert.Equal(25, dpc.Controls.OfType<ProgressBar>().Single().Value);
        }
    }
}
