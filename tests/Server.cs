using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

// The catalogue is one static set and the proxy is global: no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Free_Movies_Box.Tests
{
    /// <summary>
    /// Answers for the servers the program names: it becomes every WebRequest's proxy at 127.0.0.1,
    /// and a null body from the handler answers 404. The wildcard prefix is needed because Mono
    /// matches a prefix's host against the proxied request's host.
    /// </summary>
    public sealed class Server : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        public int Requests;

        public Server(Func<HttpListenerRequest, string> handler)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint) probe.LocalEndpoint).Port;
            probe.Stop();
            _listener.Prefixes.Add("http://*:" + port + "/");
            _listener.Start();
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
            new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = _listener.GetContext(); }
                    catch (Exception) { return; }
                    Requests++;
                    string body = handler(context.Request);
                    context.Response.StatusCode = body == null ? 404 : 200;
                    byte[] bytes = Encoding.UTF8.GetBytes(body ?? "");
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
