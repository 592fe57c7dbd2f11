/*
 * Runs real downloads against a local HTTP server that serves two fixed byte arrays, and checks
 * the saved files byte for byte. Saved builds the path where downloads end up, under the
 * application's startup folder. Each test uses a fresh GUID-named folder and deletes it at the
 * end. The server is disposed by using, which stops its serving thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using GISO;
using Xunit;

namespace GISO.Tests
{
    public class DownloadTests
    {
        static readonly byte[] small = Picture(3000);
        static readonly byte[] large = Picture(200000);

        static byte[] Picture(int length)
        {
            byte[] data = new byte[length];
            // Seeding with the length makes each array the same on every run.
            new Random(length).NextBytes(data);
            return data;
        }

        static string Saved(string folder, string name)
        {
            // With an empty name this gives the folder itself, ending in a backslash, which the
            // tests then delete.
            return Application.StartupPath + @"\downloads\" + folder + @"\" + name;
        }

        [Fact]
        public void DialogDownloadsEachPictureAndClosesByItself()
        {
            using (PictureServer server = new PictureServer())
            {
                string folder = "dialog" + Guid.NewGuid().ToString("N");
                List<clsPicLinks> picList = new List<clsPicLinks>();
                foreach (string name in new[] { "small.png", "large.png" })
                    picList.Add(new clsPicLinks { PicName = name, PicURL = server.BaseURL + name });
                // a name taken from a link may hold path characters: the picture still lands in its folder
                picList.Add(new clsPicLinks { PicName = @"..\copy.png", PicURL = server.BaseURL + "small.png" });
                DownloadStatus2 dlS = new DownloadStatus2();
                dlS.GetPicList = picList;
                dlS.SaveFolder = folder;

                // Application.Run returns only when the form closes, so the test hangs unless the
                // dialog closes itself after its downloads.
                Application.Run(dlS);

                // Comparing the whole arrays checks both the small and the large download end to
                // end.
                Assert.Equal(small, File.ReadAllBytes(Saved(folder, "small.png")));
                Assert.Equal(large, File.ReadAllBytes(Saved(folder, "large.png")));
                Assert.Equal(small, File.ReadAllBytes(Saved(folder, "copy.png")));
                Directory.Delete(Saved(folder, ""), true);
            }
        }

        [Fact]
        public void SingleDownloadSavesThePictureAndLetsA404Pass()
        {
            using (PictureServer server = new PictureServer())
            {
                string folder = "single" + Guid.NewGuid().ToString("N");

                // The constructor finishes the download before it returns, since the file is read
                // on the next line.
                new clsDownload(server.BaseURL + "small.png", "small.png", folder);

                Assert.Equal(small, File.ReadAllBytes(Saved(folder, "small.png")));
                new clsDownload(server.BaseURL + "large.png", @"..\large.png", folder);
                Assert.Equal(large, File.ReadAllBytes(Saved(folder, "large.png")));
                // Record.Exception returns null when nothing is thrown, so a 404 must pass without
                // an exception.
                Assert.Null(Record.Exception(() => new clsDownload(server.BaseURL + "missing.png", "missing.png", folder)));
                Directory.Delete(Saved(folder, ""), true);
            }
        }

        // Serves small.png and large.png on 127.0.0.1, with Content-Length; 404 for anything else.
        class PictureServer : IDisposable
        {
            HttpListener listener = new HttpListener();
            public string BaseURL;

            public PictureServer()
            {
                // Port 0 lets the system pick a free port, and the probe is stopped so
                // HttpListener can bind to that port.
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                BaseURL = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
                free.Stop();
                listener.Prefixes.Add(BaseURL);
                listener.Start();
                // A background thread does not keep the process alive.
                new Thread(Serve) { IsBackground = true }.Start();
            }

            void Serve()
            {
                try
                {
                    while (true)
                    {
                        // GetContext blocks until a request arrives. Once the listener is closed
                        // it throws, and the catch ends the loop.
                        HttpListenerContext context = listener.GetContext();
                        string name = context.Request.Url.AbsolutePath;
                        byte[] data = name == "/small.png" ? small : name == "/large.png" ? large : null;
                        if (data == null)
                            context.Response.StatusCode = 404;
                        else
                        {
                            // The length is set before any body bytes are written, because the
                            // response headers cannot change once writing starts.
                            context.Response.ContentLength64 = data.Length;
                            context.Response.OutputStream.Write(data, 0, data.Length);
                        }
                        // Close ends every response, including a 404 with no body, so the client
                        // is not left waiting.
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                    // the listener was closed
                }
            }

            public void Dispose()
            {
                listener.Close();
            }
        }
    }
}
