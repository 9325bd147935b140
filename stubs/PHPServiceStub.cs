// STAND-IN, not the real service: a small replacement for the PHP web service that
// SelsaLin.PHPService posts to, written from PHPService's side of the exchange alone.
// It listens on 127.0.0.1 at the port given when it starts and keeps its users (login and the
// MD5 of the password) in memory while it runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace PHPServiceStub
{
    public class StubService
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, string> users = new Dictionary<string, string>();

        public StubService(int port)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            listener.BeginGetContext(OnContext, null);
        }

        public void Stop()
        {
            listener.Close();
        }

        private void OnContext(IAsyncResult ar)
        {
            HttpListenerContext ctx;
            try
            {
                ctx = listener.EndGetContext(ar);
            }
            catch (Exception)
            {
                return; // stopped
            }
            listener.BeginGetContext(OnContext, null);
            string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
            byte[] buf = Encoding.UTF8.GetBytes(ctx.Request.HttpMethod == "POST" ? Answer(body) : "ERROR~");
            ctx.Response.ContentType = "text/plain; charset=utf-8";
            ctx.Response.ContentLength64 = buf.Length;
            ctx.Response.OutputStream.Write(buf, 0, buf.Length);
            ctx.Response.Close();
        }

        /// <summary>
        /// Answers one form-encoded POST body. Every answer has at least two '~'-separated parts,
        /// as PHPService.ParseAnswer expects.
        /// </summary>
        public string Answer(string body)
        {
            List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
            foreach (string pair in body.Split('&'))
            {
                if (pair == "") continue;
                int eq = pair.IndexOf('=');
                if (eq <= 0) return "ERROR~";
                fields.Add(new KeyValuePair<string, string>(WebUtility.UrlDecode(pair.Substring(0, eq)), WebUtility.UrlDecode(pair.Substring(eq + 1))));
            }
            string l = Get(fields, "l"), p = Get(fields, "p"), pn = Get(fields, "pn"), reg = Get(fields, "reg");
            if (l == null) return "ERROR~";
            lock (users)
            {
                if (reg == "1")
                {
                    if (pn == null) return "ERROR~";
                    if (users.ContainsKey(l)) return "LOGIN_EXIST~";
                    users[l] = pn;
                    return "REGIST_OK~";
                }
                string pass;
                if (!users.TryGetValue(l, out pass) || pass != p) return "NOT_LOGIN~";
                if (reg == "2")
                {
                    if (pn == null) return "ERROR~";
                    users[l] = pn;
                    return "CHANGE_PASS_OK~";
                }
                if (reg != null) return "ERROR~";
            }
            // DONE and the posted fields besides l and p, with '~' escaped as GetStringList reads it
            StringBuilder sb = new StringBuilder("DONE");
            foreach (KeyValuePair<string, string> f in fields)
                if (f.Key != "l" && f.Key != "p") sb.Append('~').Append(f.Value.Replace("~", "\\~"));
            if (sb.Length == 4) sb.Append('~');
            return sb.ToString();
        }

        private static string Get(List<KeyValuePair<string, string>> fields, string name)
        {
            foreach (KeyValuePair<string, string> f in fields)
                if (f.Key == name) return f.Value;
            return null;
        }

        /// <summary>Usage: PHPServiceStub.exe [port], 8080 by default; runs until stopped.</summary>
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            new StubService(port).Start();
            Console.WriteLine("PHP service stand-in at http://127.0.0.1:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
