/*
 * Starts two in-process HTTP servers on loopback ports picked by FreePort and writes their
 * addresses into Global.curEvt. It also writes fixed credential, hospital and operator values into
 * Global. Sent lets a single test redirect one URL field to a throwaway listener that records
 * every JSON body it receives. The servers are created only on the first Start, while the Global
 * values are rewritten on every call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using DordaVik.Stubs;
using DordaVik.Variables;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DordaVik.Tests
{
    /// <summary>
    /// Starts the centre and IRIS stand-ins once on free loopback ports and points the settings at them.
    /// </summary>
    static class Servers
    {
        public const string PaasId = "dordavik-test";
        public const string Secret = "test-secret";
        /// <summary>
        /// Process-wide and null until the first Start, so every test class shares one pair of
        /// servers.
        /// </summary>
        static HttpListener center, iris;

        public static void Start()
        {
            if (center == null)
            {
                int centerPort = FreePort(), irisPort = FreePort();
                center = CenterServer.Start(centerPort, PaasId, Secret, null);
                // GetTempFileName creates an empty file, and deleting it leaves a unique path with
                // no file behind it for IrisServer.
                string db = Path.GetTempFileName();
                File.Delete(db);
                iris = IrisServer.Start(irisPort, db);
                Global.curEvt.URL = "http://127.0.0.1:" + centerPort + "/";
                Global.curEvt.irisURL = "http://127.0.0.1:" + irisPort + "/";
            }
            // Rewritten on each call so a test that changes a value, such as
            // CentreRefusesAWrongSecret setting the key to "wrong", does not carry it into the
            // next test.
            Global.inf.passid = PaasId;
            Global.inf.apiSecretKey = Secret;
            Global.inf.hospitalNO = "H44190000001";
            Global.inf.hospitalName = "测试医院";
            Global.inf.areaCode = "441900";
            Global.inf.hospitalDr = 1;
            Global.inf.interfaceDr = 1;
            Global.user.ID = "0001";
            Global.user.name = "测试员";
        }

        // Points url at a loopback listener answering status and reply while act runs; returns the JSON bodies it was sent.
        internal static List<JObject> Sent(ref string url, string reply, Action act, HttpStatusCode status = HttpStatusCode.OK)
        {
            List<JObject> sent = new List<JObject>();
            string old = url;
            HttpListener l = new HttpListener();
            // url is passed by ref, so this reassigns the caller's field, for example
            // Global.curEvt.URL, until the finally block puts it back.
            url = "http://127.0.0.1:" + FreePort() + "/";
            l.Prefixes.Add(url);
            l.Start();
            new System.Threading.Thread(() =>
            {
                try
                {
                    // GetContext blocks until a request arrives, and the response is closed after
                    // each one. When l.Close runs, GetContext throws, the catch swallows it and
                    // the thread ends.
                    for (HttpListenerContext c; (c = l.GetContext()) != null; c.Response.Close())
                    {
                        // A body that is not a JSON object makes Parse throw, which also ends the
                        // thread through the catch.
                        sent.Add(JObject.Parse(new StreamReader(c.Request.InputStream).ReadToEnd()));
                        byte[] b = Encoding.UTF8.GetBytes(reply);
                        c.Response.StatusCode = (int)status;
                        c.Response.OutputStream.Write(b, 0, b.Length);
                    }
                }
                catch (Exception) { } // closed
            }) { IsBackground = true }.Start();
            // The finally block restores url and stops the listener even when an assertion inside
            // act fails.
            try { act(); }
            finally { url = old; l.Close(); }
            return sent;
        }

        internal static int FreePort()
        {
            // Port 0 lets the operating system choose a free port. The listener is stopped
            // straight away so the caller can bind that port.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }
}
