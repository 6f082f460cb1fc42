using System.Net;
using System.Net.Sockets;
using DordaVik.Stubs;
using DordaVik.Variables;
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
        static HttpListener center, iris;

        public static void Start()
        {
            if (center == null)
            {
                int centerPort = FreePort(), irisPort = FreePort();
                center = CenterServer.Start(centerPort, PaasId, Secret, null);
                string db = System.IO.Path.GetTempFileName();
                System.IO.File.Delete(db);
                iris = IrisServer.Start(irisPort, db);
                Global.curEvt.URL = "http://127.0.0.1:" + centerPort + "/";
                Global.curEvt.irisURL = "http://127.0.0.1:" + irisPort + "/";
            }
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

        internal static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }
}
