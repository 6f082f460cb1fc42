// Stands in for the national medical-insurance centre: HTTP on 127.0.0.1, checks the x-tif
// headers and signature that InvokeRestCenter sends, and hands the envelope to Center.
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DordaVik.Stubs
{
    public static class CenterServer
    {
        /// <summary>
        /// Starts listening on http://127.0.0.1:port/ and returns the listener (Stop/Close it to end).
        /// seedFile null means seed.json next to the exe.
        /// </summary>
        public static HttpListener Start(int port, string paasid, string secret, string seedFile)
        {
            if (string.IsNullOrEmpty(seedFile))
                seedFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json");
            Center center = new Center(seedFile);

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();

            // One thread takes the requests one after another, so trades never run at the same time.
            Thread loop = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); }
                    catch (Exception) { break; } // listener stopped
                    try { Handle(ctx, center, paasid, secret); }
                    catch (Exception ex) { Console.Error.WriteLine("CenterServer: " + ex.Message); }
                }
            });
            loop.IsBackground = true;
            loop.Start();
            return listener;
        }

        // CenterServer.exe --port N --paasid P --secret S [--seed file]
        public static int Main(string[] args)
        {
            int port = 0;
            string paasid = null, secret = null, seed = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--paasid": paasid = args[i + 1]; break;
                    case "--secret": secret = args[i + 1]; break;
                    case "--seed": seed = args[i + 1]; break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            if (port <= 0 || paasid == null || secret == null)
            {
                Console.Error.WriteLine("usage: CenterServer.exe --port N --paasid P --secret S [--seed file]");
                return 2;
            }
            Start(port, paasid, secret, seed);
            Console.WriteLine("CenterServer listening on http://127.0.0.1:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        static void Handle(HttpListenerContext ctx, Center center, string paasid, string secret)
        {
            JObject reply;
            string error = CheckHeaders(ctx.Request, paasid, secret);
            if (error != null)
            {
                reply = Center.Reply(-1, error, null);
            }
            else
            {
                string body;
                using (StreamReader sr = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                    body = sr.ReadToEnd();
                // 9102 answers with the file itself
                byte[] file = center.FileOf(body);
                if (file != null)
                {
                    ctx.Response.StatusCode = 200;
                    ctx.Response.ContentType = "application/octet-stream";
                    ctx.Response.ContentLength64 = file.Length;
                    ctx.Response.OutputStream.Write(file, 0, file.Length);
                    ctx.Response.Close();
                    return;
                }
                reply = center.Dispatch(body);
            }

            byte[] bytes = Encoding.UTF8.GetBytes(reply.ToString(Formatting.None));
            ctx.Response.StatusCode = 200;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        // Returns null when the request passes, else the message that says which check failed.
        static string CheckHeaders(HttpListenerRequest req, string paasid, string secret)
        {
            foreach (string h in new[] { "x-tif-paasid", "x-tif-timestamp", "x-tif-nonce", "x-tif-signature" })
            {
                if (string.IsNullOrEmpty(req.Headers[h]))
                    return "缺少请求头" + h;
            }
            if (req.Headers["x-tif-paasid"] != paasid)
                return "paasid校验失败:" + req.Headers["x-tif-paasid"];

            string ts = req.Headers["x-tif-timestamp"];
            string expected = Sha256Hex(ts + secret + req.Headers["x-tif-nonce"] + ts);
            if (!string.Equals(req.Headers["x-tif-signature"], expected, StringComparison.Ordinal))
                return "签名校验失败";
            return null;
        }

        static string Sha256Hex(string s)
        {
            using (SHA256 sha = SHA256.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in sha.ComputeHash(Encoding.UTF8.GetBytes(s)))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
