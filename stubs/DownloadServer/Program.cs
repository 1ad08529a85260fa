// Stand-in for the maker's download and update server, which App.config's addresses name (DOWNLOAD_SERVER_URL,
// UPDATE_URL1, UpdateOffer_URL) and which nothing here can reach: it serves the files of a folder over HTTP
// (HttpListener), the address's path being the file's path in the folder. Its build fills the folder "served" beside
// it (see DownloadServer.csproj). Usage: DownloadServer.exe [address [folder]], by default http://localhost:8080/
// (App.config's address) and "served".
using System;
using System.IO;
using System.Net;

namespace DownloadServerStandIn
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "http://localhost:8080/";
            string root = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "served"));
            var listener = new HttpListener();
            listener.Prefixes.Add(address);
            listener.Start();
            Console.WriteLine("Serving " + root + " at " + address);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    string file = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/')));
                    if (file.StartsWith(root) && File.Exists(file))
                    {
                        context.Response.ContentLength64 = new FileInfo(file).Length;
                        using (FileStream stream = File.OpenRead(file))
                            stream.CopyTo(context.Response.OutputStream);
                    }
                    else
                        context.Response.StatusCode = 404;
                    Console.WriteLine(context.Response.StatusCode + " " + context.Request.Url.AbsolutePath);
                    context.Response.Close();
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex.Message);
                }
            }
        }
    }
}
