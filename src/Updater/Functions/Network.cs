/*
 * Downloads from the update server by HTTP GET, either as a string or as an Icon built from the
 * response bytes, and each call opens and disposes its own WebClient.
 */
using System.Drawing;
using System.IO;
using System.Net;

namespace LazyLauncher.Updater.Functions
{
    /// <summary>
    /// HTTP GETs against the update server.
    /// </summary>
    public static class Network
    {
        public static string Get(string url)
        {
            using (var client = new WebClient())
            {
                return client.DownloadString(url);
            }
        }

        public static Icon GetIcon(string url)
        {
            using (var client = new WebClient())
            {
                return new Icon(new MemoryStream(client.DownloadData(url)));
            }
        }
    }
}
