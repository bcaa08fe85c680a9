// Stand-in for the inspection-supervision platforms' servers: a small HTTP server on 127.0.0.1
// that records every request it takes and answers it through the handler the platform's stand-in gives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs.Platforms
{
    public class PlatformRequest
    {
        public string Method;
        public string Path;
        public string ContentType;
        public string SoapAction;
        public string Body;
    }

    public class PlatformServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Func<PlatformRequest, string> answer;
        private readonly string contentType;
        public readonly List<PlatformRequest> Requests = new List<PlatformRequest>();
        public readonly string Url;

        /// <summary>
        /// Starts on a free port of 127.0.0.1; answer turns a request into the body of the reply.
        /// </summary>
        public PlatformServer(Func<PlatformRequest, string> answer, string contentType)
        {
            this.answer = answer;
            this.contentType = contentType;
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                PlatformRequest request = new PlatformRequest();
                request.Method = context.Request.HttpMethod;
                request.Path = context.Request.Url.PathAndQuery;
                request.ContentType = context.Request.ContentType;
                request.SoapAction = context.Request.Headers["SOAPAction"];
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    request.Body = reader.ReadToEnd();
                lock (Requests) Requests.Add(request);
                byte[] reply = Encoding.UTF8.GetBytes(answer(request) ?? "");
                context.Response.ContentType = contentType;
                context.Response.ContentLength64 = reply.Length;
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
