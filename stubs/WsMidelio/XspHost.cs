// Stand-in for Debian's xsp4, which cannot start on Debian's Mono 6.8 (mono-xsp4 4.2's Server and XSPWebSource
// hold fields of Mono.Security's old TLS types, gone from Mono 6: TypeLoadException before Main).
// Like `xsp4 --port N --address A --root DIR`, it serves the ASP.NET application in DIR (here WsMidelio.asmx,
// with this assembly in DIR/bin) on http://A:N/ through HttpListener and Mono's System.Web hosting.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace NorteNix.Stubs
{
    public class XspHost : MarshalByRefObject
    {
        public static void Main(string[] args)
        {
            // These defaults differ from xsp4's, which listens on port 8080 on all addresses.
            Dictionary<string, string> opt = new Dictionary<string, string> { { "--port", "8790" }, { "--address", "127.0.0.1" }, { "--root", "." } };
            for (int i = 0; i + 1 < args.Length; i++)
                if (opt.ContainsKey(args[i])) opt[args[i]] = args[++i];
            XspHost host = (XspHost)ApplicationHost.CreateApplicationHost(typeof(XspHost), "/", Path.GetFullPath(opt["--root"]));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://" + opt["--address"] + ":" + opt["--port"] + "/");
            listener.Start();
            Console.WriteLine("Listening on http://" + opt["--address"] + ":" + opt["--port"] + "/, root " + opt["--root"]);
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Serve(host, ctx));
            }
        }

        private static void Serve(XspHost host, HttpListenerContext ctx)
        {
            try
            {
                MemoryStream body = new MemoryStream();
                ctx.Request.InputStream.CopyTo(body);
                List<string> headers = new List<string>();
                foreach (string name in ctx.Request.Headers)
                    headers.AddRange(new[] { name, ctx.Request.Headers[name] });
                int status;
                string[] sent;
                byte[] data = host.Process(ctx.Request.HttpMethod, ctx.Request.Url.AbsolutePath, ctx.Request.Url.Query.TrimStart('?'), headers.ToArray(), body.ToArray(), out status, out sent);
                ctx.Response.StatusCode = status;
                for (int i = 0; i + 1 < sent.Length; i += 2)
                {
                    if (sent[i] == "Content-Type") ctx.Response.ContentType = sent[i + 1];
                    else if (sent[i] != "Content-Length" && sent[i] != "Transfer-Encoding" && sent[i] != "Connection") ctx.Response.AddHeader(sent[i], sent[i + 1]);
                }
                ctx.Response.OutputStream.Write(data, 0, data.Length);
            }
            catch (Exception ex) { Console.Error.WriteLine(ex); ctx.Response.StatusCode = 500; }
            finally { ctx.Response.Close(); }
        }

        // runs in the application's domain
        public byte[] Process(string verb, string path, string query, string[] headers, byte[] body, out int status, out string[] sent)
        {
            Request req = new Request(verb, path, query, headers, body);
            HttpRuntime.ProcessRequest(req);
            req.Done.WaitOne();
            status = req.Status;
            sent = req.Sent.ToArray();
            return req.Output.ToArray();
        }

        public override object InitializeLifetimeService() { return null; }

        private class Request : SimpleWorkerRequest
        {
            private readonly string verb;
            private readonly string[] headers;
            private readonly byte[] body;
            public readonly MemoryStream Output = new MemoryStream();
            public readonly List<string> Sent = new List<string>();
            public readonly ManualResetEvent Done = new ManualResetEvent(false);
            public int Status = 200;

            public Request(string verb, string path, string query, string[] headers, byte[] body) : base(path.TrimStart('/'), query, TextWriter.Null)
            {
                this.verb = verb;
                this.headers = headers;
                this.body = body;
            }

            public override string GetHttpVerbName() { return verb; }
            public override string GetKnownRequestHeader(int index) { return GetUnknownRequestHeader(GetKnownRequestHeaderName(index)); }
            public override string GetUnknownRequestHeader(string name)
            {
                for (int i = 0; i + 1 < headers.Length; i += 2)
                    if (string.Equals(headers[i], name, StringComparison.OrdinalIgnoreCase)) return headers[i + 1];
                return null;
            }
            public override byte[] GetPreloadedEntityBody() { return body; }
            public override bool IsEntireEntityBodyIsPreloaded() { return true; }
            public override int GetTotalEntityBodyLength() { return body.Length; }
            public override int GetPreloadedEntityBodyLength() { return body.Length; }
            public override void SendStatus(int statusCode, string statusDescription) { Status = statusCode; }
            public override void SendKnownResponseHeader(int index, string value) { SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value); }
            public override void SendUnknownResponseHeader(string name, string value) { Sent.Add(name); Sent.Add(value); }
            public override void SendResponseFromMemory(byte[] data, int length) { Output.Write(data, 0, length); }
            public override void EndOfRequest() { Done.Set(); }
        }
    }
}
