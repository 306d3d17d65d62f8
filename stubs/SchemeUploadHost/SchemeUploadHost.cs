// Stand-in for the web host that the command-line converter (003, -target-web) uploads schemes to: the host can't be
// had. It listens on http://127.0.0.1:<port>/ and takes the converter's two posts: /GPS/Schemes/Upload/Part/ with the
// zipped scheme (kept in memory under the upload's Client-UID header, else its Client-SchemeName), then
// /GPS/Schemes/Upload/End/ with the same headers, which writes the kept zip to <folder>/<UID or name>.zip and answers
// the scheme's number. A Part without a body or without a zip, or an End without its Part, is answered with ok=false
// and a message. Started by: mono stubs/SchemeUploadHost/bin/Debug/SchemeUploadHost.exe <port> <folder>
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace SchemeUploadHost
{
    public sealed class UploadHost : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, byte[]> parts = new Dictionary<string, byte[]>();
        private readonly string folder;
        private int lastID;

        public UploadHost(int port, string folder)
        {
            this.folder = folder;
            Directory.CreateDirectory(folder);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(serve) { IsBackground = true }.Start();
        }

        /// <summary>The log of the posts taken, one line each (path, scheme name, answer).</summary>
        public readonly List<string> Log = new List<string>();

        private void serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                string answer;
                try { answer = handle(ctx.Request); }
                catch (Exception e) { answer = reply(false, e.Message); }
                var bytes = Encoding.UTF8.GetBytes(answer);
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        private string handle(HttpListenerRequest request)
        {
            byte[] body;
            using (var ms = new MemoryStream())
            {
                request.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }
            string name = fromBase64(request.Headers["Client-SchemeName"]);
            string key = request.Headers["Client-UID"] ?? name;
            string path = request.Url.AbsolutePath;
            string answer;
            if (request.HttpMethod != "POST" || key == null)
                answer = reply(false, "POST with the scheme's headers expected");
            else if (path.EndsWith("/GPS/Schemes/Upload/Part/", StringComparison.OrdinalIgnoreCase))
            {
                // a zip starts with "PK"
                if (body.Length < 4 || body[0] != 'P' || body[1] != 'K')
                    answer = reply(false, "The upload holds no zip");
                else
                {
                    lock (parts) parts[key] = body;
                    answer = reply(true, null);
                }
            }
            else if (path.EndsWith("/GPS/Schemes/Upload/End/", StringComparison.OrdinalIgnoreCase))
            {
                byte[] zip;
                lock (parts)
                {
                    if (parts.TryGetValue(key, out zip))
                        parts.Remove(key);
                }
                if (zip == null)
                    answer = reply(false, "No part was uploaded for this scheme");
                else
                {
                    File.WriteAllBytes(Path.Combine(folder, safe(key) + ".zip"), zip);
                    Guid uid;
                    answer = "{\"ok\":true,\"ID\":" + Interlocked.Increment(ref lastID) + ",\"UID\":\"" +
                             (Guid.TryParse(key, out uid) ? uid : Guid.Empty) + "\",\"ServerVersion\":\"stand-in\"}";
                }
            }
            else
                answer = reply(false, "Unknown request " + path);
            lock (Log) Log.Add(path + " " + name + " " + answer);
            return answer;
        }

        private static string reply(bool ok, string msg)
        {
            return ok ? "{\"ok\":true}" : "{\"ok\":false,\"msg\":\"" + msg.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"}";
        }

        // the converter sends its texts as Base64 of UTF-16
        private static string fromBase64(string value)
        {
            return string.IsNullOrEmpty(value) ? null : Encoding.Unicode.GetString(Convert.FromBase64String(value));
        }

        private static string safe(string name)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
                name = name.Replace(c, '_');
            return name;
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    internal static class Program
    {
        private static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 47318;
            string folder = args.Length > 1 ? args[1] : Path.Combine(Environment.CurrentDirectory, "uploads");
            using (var host = new UploadHost(port, folder))
            {
                Console.WriteLine("Scheme upload stand-in on http://127.0.0.1:{0}/, keeping uploads in {1}; Enter stops it", port, folder);
                if (Console.IsInputRedirected) Thread.Sleep(Timeout.Infinite);
                Console.ReadLine();
            }
        }
    }
}
