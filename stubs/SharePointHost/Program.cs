// Stand-in for the SharePoint web front end (IIS with SharePoint's ASP.NET application): an HttpListener on
// http://127.0.0.1:PORT/ hands each request to ASP.NET (System.Web's ApplicationHost with a SimpleWorkerRequest)
// for a site folder holding web.config, bin/ and _layouts/15/BelmeMex/*.aspx (served under every web's URL).
// Usage: SharePointHost.exe <siteFolder> <port>. Tests may run it in-process: using (Server.Start(folder, port)) { ... }
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Remoting;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace SharePointHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Usage: SharePointHost.exe <siteFolder> <port>");
                return 2;
            }
            using (Server.Start(args[0], int.Parse(args[1])))
            {
                Console.WriteLine("Serving {0} at http://127.0.0.1:{1}/ (Ctrl+C stops)", Path.GetFullPath(args[0]), args[1]);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }

    /// <summary>The listener and the ASP.NET application it feeds; Dispose stops both.</summary>
    public sealed class Server : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string siteFolder;
        private Gateway gateway;

        private Server(string siteFolder, int port)
        {
            this.siteFolder = Path.GetFullPath(siteFolder);
            gateway = CreateGateway();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public static Server Start(string siteFolder, int port) => new Server(siteFolder, port);

        public void Dispose()
        {
            listener.Close();
            try
            {
                AppDomain.Unload(gateway.Domain);
            }
            catch (AppDomainUnloadedException)
            {
            }
        }

        /// <summary>ASP.NET loads the gateway type into the site's AppDomain from the site's bin/, so this assembly is copied there.</summary>
        private Gateway CreateGateway()
        {
            string source = typeof(Gateway).Assembly.Location;
            string target = Path.Combine(siteFolder, "bin", Path.GetFileName(source));
            if (!File.Exists(target) || !File.ReadAllBytes(target).SequenceEqual(File.ReadAllBytes(source)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(source, target, true);
            }
            // As on Windows, "/path" is a relative URI for the pages (Mono reads this once per AppDomain).
            Environment.SetEnvironmentVariable("MONO_URI_DOTNETRELATIVEORABSOLUTE", "true");
            return (Gateway)ApplicationHost.CreateApplicationHost(typeof(Gateway), "/", siteFolder);
        }

        private void Listen()
        {
            while (true)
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
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        private void Serve(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                HostRequest request = HostRequest.From(context.Request);
                HostResponse result;
                try
                {
                    result = gateway.Process(request);
                }
                catch (Exception e) when (e is AppDomainUnloadedException || e is RemotingException)
                {
                    // ASP.NET unloads the site's AppDomain when bin/ or web.config change: start it anew.
                    gateway = CreateGateway();
                    result = gateway.Process(request);
                }
                response.StatusCode = result.Status;
                response.StatusDescription = result.StatusDescription;
                foreach (string[] header in result.Headers)
                {
                    if (header[0] == "Content-Type")
                    {
                        response.ContentType = header[1];
                    }
                    else if (header[0] == "Location")
                    {
                        response.RedirectLocation = header[1];
                    }
                    else if (!new[] { "Content-Length", "Transfer-Encoding", "Connection", "Keep-Alive", "Server", "Date" }.Contains(header[0], StringComparer.OrdinalIgnoreCase))
                    {
                        response.AppendHeader(header[0], header[1]);
                    }
                }
                response.ContentLength64 = result.Body.Length;
                response.OutputStream.Write(result.Body, 0, result.Body.Length);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                response.StatusCode = 500;
            }
            finally
            {
                response.Close();
            }
        }
    }

    [Serializable]
    internal sealed class HostRequest
    {
        public string Verb;
        public string Path;
        public string Query;
        public string RawUrl;
        public string[][] Headers;
        public byte[] Body;
        public int LocalPort;
        public string RemoteAddress;

        internal static HostRequest From(HttpListenerRequest request)
        {
            var body = new MemoryStream();
            request.InputStream.CopyTo(body);
            var headers = request.Headers.AllKeys
                .Where(name => !name.Equals("Content-Length", StringComparison.OrdinalIgnoreCase) && !name.Equals("Transfer-Encoding", StringComparison.OrdinalIgnoreCase))
                .Select(name => new[] { name, request.Headers[name] })
                .ToList();
            if (body.Length > 0)
            {
                headers.Add(new[] { "Content-Length", body.Length.ToString() });
            }
            return new HostRequest
            {
                Verb = request.HttpMethod,
                Path = Uri.UnescapeDataString(request.Url.AbsolutePath),
                Query = request.RawUrl.Contains("?") ? request.RawUrl.Substring(request.RawUrl.IndexOf('?') + 1) : string.Empty,
                RawUrl = request.RawUrl,
                Headers = headers.ToArray(),
                Body = body.ToArray(),
                LocalPort = request.LocalEndPoint.Port,
                RemoteAddress = request.RemoteEndPoint.Address.ToString()
            };
        }
    }

    [Serializable]
    internal sealed class HostResponse
    {
        public int Status = 200;
        public string StatusDescription = "OK";
        public List<string[]> Headers = new List<string[]>();
        public byte[] Body;
    }

    /// <summary>Lives in the site's ASP.NET AppDomain and runs requests there.</summary>
    public sealed class Gateway : MarshalByRefObject
    {
        public override object InitializeLifetimeService() => null;

        internal HostResponse Process(HostRequest request)
        {
            var worker = new Worker(request);
            HttpRuntime.ProcessRequest(worker);
            worker.Done.Wait();
            return worker.Response;
        }

        internal AppDomain Domain => AppDomain.CurrentDomain;
    }

    /// <summary>One request as ASP.NET sees it: verb, URL, headers and body in; status, headers and body out.</summary>
    internal sealed class Worker : SimpleWorkerRequest
    {
        private readonly HostRequest request;
        private readonly MemoryStream body = new MemoryStream();

        internal Worker(HostRequest request)
            : base(string.Empty, request.Query, TextWriter.Null)
        {
            this.request = request;
        }

        internal HostResponse Response { get; } = new HostResponse();

        internal ManualResetEventSlim Done { get; } = new ManualResetEventSlim();

        public override string GetHttpVerbName() => request.Verb;

        public override string GetUriPath() => request.Path;

        /// <summary>As in SharePoint, every web has the _layouts folder: /sub/_layouts/x.aspx runs _layouts/x.aspx with the URL kept.</summary>
        public override string GetFilePath()
        {
            int layouts = request.Path.IndexOf("/_layouts/", StringComparison.OrdinalIgnoreCase);
            return layouts > 0 ? request.Path.Substring(layouts) : request.Path;
        }

        /// <summary>
        /// Path info is always empty here, so a URL such as /x.aspx/more is treated as a file path
        /// as a whole, whereas IIS hands the part after the page to the page as path info.
        /// </summary>
        public override string GetPathInfo() => string.Empty;

        public override string GetQueryString() => request.Query;

        public override string GetRawUrl() => request.RawUrl;

        /// <summary>
        /// Always reports HTTP/1.1, whatever version the client used, whereas IIS reports the
        /// request's own version.
        /// </summary>
        public override string GetHttpVersion() => "HTTP/1.1";

        public override string GetRemoteAddress() => request.RemoteAddress;

        public override int GetLocalPort() => request.LocalPort;

        public override string GetServerName() => "127.0.0.1";

        public override string GetKnownRequestHeader(int index) => Header(GetKnownRequestHeaderName(index));

        public override string[][] GetUnknownRequestHeaders()
        {
            return request.Headers.Where(h => GetKnownRequestHeaderIndex(h[0]) < 0).ToArray();
        }

        public override string GetUnknownRequestHeader(string name) => Header(name);

        public override byte[] GetPreloadedEntityBody() => request.Body;

        public override int GetPreloadedEntityBodyLength() => request.Body.Length;

        public override bool IsEntireEntityBodyIsPreloaded() => true;

        public override int ReadEntityBody(byte[] buffer, int size) => 0;

        public override void SendStatus(int statusCode, string statusDescription)
        {
            Response.Status = statusCode;
            Response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value) => SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);

        public override void SendUnknownResponseHeader(string name, string value) => Response.Headers.Add(new[] { name, value });

        public override void SendResponseFromMemory(byte[] data, int length) => body.Write(data, 0, length);

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (FileStream file = File.OpenRead(filename))
            {
                file.Seek(offset, SeekOrigin.Begin);
                byte[] buffer = new byte[length < 0 ? file.Length - offset : length];
                int read = file.Read(buffer, 0, buffer.Length);
                body.Write(buffer, 0, read);
            }
        }

        /// <summary>
        /// Output is only collected here and reaches the client after EndOfRequest hands the whole
        /// body over, whereas IIS sends flushed output at once, so a page that flushes part of its
        /// output early is seen by the client only when the request ends.
        /// </summary>
        public override void FlushResponse(bool finalFlush)
        {
        }

        public override void EndOfRequest()
        {
            Response.Body = body.ToArray();
            Done.Set();
        }

        private string Header(string name) => request.Headers.FirstOrDefault(h => string.Equals(h[0], name, StringComparison.OrdinalIgnoreCase))?[1];
    }
}
