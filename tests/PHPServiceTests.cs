using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using PHPServiceStub;
using SelsaLin;
using Xunit;

namespace Tests
{
    public class PHPServiceTests
    {
        readonly List<string> events = new List<string>();
        readonly PHPService svc = new PHPService();

        public PHPServiceTests()
        {
            svc.ResponseData += (s, e) => events.Add("Data:" + string.Join("|", e.strL));
            svc.Regist += (s, e) => events.Add("Regist:" + e.ErrorString);
            svc.ChangePass += (s, e) => events.Add("ChangePass:" + e.ErrorString);
            svc.ErrorResp += (s, e) => events.Add("Error:" + e.Answer);
        }

        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>Runs the message loop, which PHPService's timer needs, until n events came.</summary>
        void Wait(int n)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (events.Count < n && sw.ElapsedMilliseconds < 20000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        [Fact]
        public void RegistersAnswersDataChangesPasswordAndRefusesOldOne()
        {
            int port = FreePort();
            StubService stub = new StubService(port);
            stub.Start();
            svc.Url = "http://127.0.0.1:" + port + "/";
            svc.RequestRegistration("u", PHPService.GetMD5("a"));
            svc.RequestRegistration("u", PHPService.GetMD5("b"));
            svc.Login = "u";
            svc.md5Pass = PHPService.GetMD5("a");
            svc.RequestData(PHPService.GetPostParam("x", "1~2") + PHPService.GetPostParam("y", "a&b+c"));
            svc.RequestChangePass(PHPService.GetMD5("c"));
            svc.RequestData(PHPService.GetPostParam("x", "1"));
            Wait(5);
            stub.Stop();
            svc.Dispose();
            Assert.Equal(new[] { "Regist:", "Regist:Такой логин уже существует", "Data:DONE|1~2|a&b+c", "ChangePass:", "Error:ErrorLogin" }, events);
        }

        [Fact]
        public void NothingListeningGivesConnectError()
        {
            svc.Url = "http://127.0.0.1:" + FreePort() + "/";
            svc.RequestData("");
            Wait(1);
            svc.Dispose();
            Assert.Equal(new[] { "Error:ErrorConnect" }, events);
        }
    }
}
