using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace 网站监控.Tests
{
    /// <summary>
    /// A web server on 127.0.0.1 for the tests: a file big.* is 600000 bytes, missing.* gives 404, any
    /// other path 100 bytes. It takes any Host, so it also serves as the web proxy, and keeps the
    /// bodies of the POSTs it gets.
    /// </summary>
    sealed class BenDiFuWu : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public readonly string url;
        public readonly List<string> posts = new List<string>();

        public BenDiFuWu()
        {
            TcpListener t = new TcpListener(IPAddress.Loopback, 0);
            t.Start();
            int port = ((IPEndPoint)t.LocalEndpoint).Port;
            t.Stop();
            url = "http://127.0.0.1:" + port;
            listener.Prefixes.Add("http://+:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext c;
                try { c = listener.GetContext(); } catch { return; }
                try
                {
                    string path = c.Request.Url.AbsolutePath;
                    if (c.Request.HttpMethod == "POST")
                    {
                        using (StreamReader sr = new StreamReader(c.Request.InputStream, Encoding.UTF8))
                        {
                            lock (posts) posts.Add(sr.ReadToEnd());
                        }
                    }
                    if (path.Contains("/missing."))
                    {
                        c.Response.StatusCode = 404;
                    }
                    byte[] body = new byte[path.Contains("/big.") ? 600000 : 100];
                    c.Response.ContentLength64 = body.Length;
                    if (c.Request.HttpMethod != "HEAD")
                    {
                        c.Response.OutputStream.Write(body, 0, body.Length);
                    }
                    c.Response.Close();
                }
                catch
                {
                    // the client may close before the whole body is read
                }
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
