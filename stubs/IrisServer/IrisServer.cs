// Stands in for the hospital's IRIS platform: HTTP on 127.0.0.1, one endpoint taking the JSON that
// invokeInsuService posts ({code, params, pagination, session}) and answering {errorCode, errorMessage, result}.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DordaVik.Stubs
{
    public static class IrisServer
    {
        /// <summary>
        /// Starts listening on http://127.0.0.1:port/ and returns the listener (Stop/Close it to end).
        /// dbFile null means iris.db next to the exe; a missing file is created from schema.sql and seed.sql.
        /// </summary>
        public static HttpListener Start(int port, string dbFile)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            if (string.IsNullOrEmpty(dbFile))
                dbFile = Path.Combine(dir, "iris.db");
            Iris iris = new Iris(dir, dbFile);

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();

            Thread loop = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); }
                    catch (Exception) { break; } // listener stopped
                    try { Handle(ctx, iris); }
                    catch (Exception ex) { Console.Error.WriteLine("IrisServer: " + ex.Message); }
                }
                iris.Close();
            });
            loop.IsBackground = true;
            loop.Start();
            return listener;
        }

        // IrisServer.exe --port N [--db file]
        public static int Main(string[] args)
        {
            int port = 0;
            string db = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--db": db = args[i + 1]; break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            if (port <= 0)
            {
                Console.Error.WriteLine("usage: IrisServer.exe --port N [--db file]");
                return 2;
            }
            Start(port, db);
            Console.WriteLine("IrisServer listening on http://127.0.0.1:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        static void Handle(HttpListenerContext ctx, Iris iris)
        {
            string body;
            using (StreamReader sr = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                body = sr.ReadToEnd();

            JObject reply = iris.Dispatch(body);

            byte[] bytes = Encoding.UTF8.GetBytes(reply.ToString(Formatting.None));
            ctx.Response.StatusCode = 200;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }
    }
}
