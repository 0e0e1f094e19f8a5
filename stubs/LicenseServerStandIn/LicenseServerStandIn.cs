// PLAIN STAND-IN for the licence server (the vendor's server cannot be had). It ALWAYS REFUSES:
// no licence, key or passcode is ever issued. It listens on http://127.0.0.1:18740/, where the
// program's settings (GALNOTO.Auth.Properties.Settings: LicenseUrlBase, ActivateEvnelorUrlBase)
// point, and answers in the formats the program's client parses:
//   POST .../activate, POST .../deactivate, anything else  -> 400 {"Message": refusal}
//                                                             (LicenseServer throws it as HttpRequestException)
//   GET /api/auto (status check, no query)                   -> 200 (the server is up)
//   GET /api/auto?name=...&key=register                      -> 200 {"errormessage": refusal}, no licence data
// Started by the tests (new LicenseServerStandIn().Start()) or by its tiny program (Program.cs).
using System;
using System.Net;
using System.Text;
using System.Threading;

namespace Stubs.LicenseServer
{
    public sealed class LicenseServerStandIn : IDisposable
    {
        public const int DefaultPort = 18740;

        public const string RefusalMessage = "このライセンスは認証できません。(ライセンスサーバー代替: 常に拒否します)";

        private readonly HttpListener listener = new HttpListener();

        public LicenseServerStandIn(int port = DefaultPort)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public LicenseServerStandIn Start()
        {
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
            return this;
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                Answer(context);
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            var url = context.Request.Url;
            int status = 400;
            string body = "{\"Message\":\"" + RefusalMessage + "\"}";
            if (url.AbsolutePath.TrimEnd('/').EndsWith("/api/auto"))
            {
                status = 200;
                body = string.IsNullOrEmpty(url.Query) ? "OK" : "{\"errormessage\":\"" + RefusalMessage + "\"}";
            }
            var bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.OutputStream.Close();
        }

        public void Dispose()
        {
            if (listener.IsListening)
            {
                listener.Stop();
            }
            listener.Close();
        }
    }
}
