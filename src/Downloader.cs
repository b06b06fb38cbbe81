/*
 * Streams a URL to a local file in 64 KB chunks. Before each chunk is written it polls
 * OnCancelCheck, and after each write it raises OnProgress. Both events are optional; with no
 * handlers the download simply runs to the end.
 */
using System.IO;
using System.Net;

namespace Installer
{
    public delegate void Progress(int Percentage, string Action);

    public delegate bool CheckCancel();

    public class Downloader
    {
        public event Progress OnProgress;
        public event CheckCancel OnCancelCheck;

        public void Init(string url, string file, string description)
        {
            using (WebResponse response = WebRequest.Create(url).GetResponse())
            using (Stream input = response.GetResponseStream())
            using (FileStream output = File.Create(file))
            {
                byte[] buffer = new byte[65536];
                long total = response.ContentLength;
                long done = 0;
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    if (OnCancelCheck != null && OnCancelCheck())
                    {
                        // A cancel leaves the partial file on disk and returns normally, just as a
                        // finished download does.
                        return;
                    }
                    output.Write(buffer, 0, read);
                    done += read;
                    if (OnProgress != null)
                    {
                        // ContentLength is -1 when the server sends no length, so -1 is reported
                        // instead of a percentage. For example, 32768 of 131072 bytes gives 25.
                        OnProgress(total > 0 ? (int)(done * 100 / total) : -1, "Downloading " + description);
                    }
                }
            }
        }
    }
}
