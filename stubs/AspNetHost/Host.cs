// Stand-in for Debian's xsp4 (see Program.cs): the object that lives in the application's domain
// and runs each request through ASP.NET's HttpRuntime.
using System;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Hosting;

namespace AspNetHost
{
    /// <summary>
    /// Runs HTTP requests through ASP.NET from inside the application's domain. Host.ProcessRequest
    /// wraps each request's verb, path, query, headers, whole body and endpoints in a WorkerRequest
    /// and passes it to HttpRuntime. ASP.NET then calls back into the WorkerRequest, which passes
    /// status, headers and body bytes on to the Response object, and only the final flush calls
    /// Response.End. Returning null from InitializeLifetimeService gives Host no lease, so it stays
    /// reachable from the listener's domain until Unload.
    /// </summary>
    public class Host : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>Ends the application and unloads its domain, as xsp4 does when it stops.</summary>
        public void Unload()
        {
            HttpRuntime.UnloadAppDomain();
        }

        public void ProcessRequest(string verb, string path, string query, string protocol, string[][] headers,
            byte[] body, IPEndPoint remote, IPEndPoint local, Response response)
        {
            HttpRuntime.ProcessRequest(new WorkerRequest(verb, path, query, protocol, headers, body, remote, local, response));
        }
    }

    /// <summary>
    /// One request as ASP.NET sees it: SimpleWorkerRequest maps the path into the application,
    /// this adds the verb, headers and body, and hands status, headers and body to the response.
    /// </summary>
    public class WorkerRequest : SimpleWorkerRequest
    {
        private readonly string verb;
        private readonly string protocol;
        private readonly string[][] headers;
        private readonly byte[] body;
        private readonly IPEndPoint remote;
        private readonly IPEndPoint local;
        private readonly Response response;

        public WorkerRequest(string verb, string path, string query, string protocol, string[][] headers,
            byte[] body, IPEndPoint remote, IPEndPoint local, Response response)
            : base(path.TrimStart('/'), query, TextWriter.Null)
        {
            this.verb = verb;
            this.protocol = protocol;
            this.headers = headers;
            this.body = body;
            this.remote = remote;
            this.local = local;
            this.response = response;
        }

        public override string GetHttpVerbName() { return verb; }
        public override string GetHttpVersion() { return protocol; }
        public override string GetRemoteAddress() { return remote.Address.ToString(); }
        public override int GetRemotePort() { return remote.Port; }
        public override string GetLocalAddress() { return local.Address.ToString(); }
        public override int GetLocalPort() { return local.Port; }
        public override byte[] GetPreloadedEntityBody() { return body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }

        public override string GetKnownRequestHeader(int index)
        {
            return GetUnknownRequestHeader(GetKnownRequestHeaderName(index));
        }

        public override string GetUnknownRequestHeader(string name)
        {
            foreach (string[] header in headers)
            {
                if (string.Equals(header[0], name, StringComparison.OrdinalIgnoreCase))
                {
                    return header[1];
                }
            }
            return null;
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            return headers;
        }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            response.Status(statusCode, statusDescription);
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            response.Header(GetKnownResponseHeaderName(index), value);
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            response.Header(name, value);
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            response.Write(data, length);
        }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (FileStream file = File.OpenRead(filename))
            {
                SendResponseFromStream(file, offset, length);
            }
        }

        public override void SendResponseFromFile(IntPtr handle, long offset, long length)
        {
            using (FileStream file = new FileStream(new Microsoft.Win32.SafeHandles.SafeFileHandle(handle, false), FileAccess.Read))
            {
                SendResponseFromStream(file, offset, length);
            }
        }

        private void SendResponseFromStream(Stream file, long offset, long length)
        {
            byte[] data = new byte[length];
            file.Seek(offset, SeekOrigin.Begin);
            int read = file.Read(data, 0, data.Length);
            response.Write(data, read);
        }

        /// <summary>
        /// The last flush ends the answer: ASP.NET makes it both at the end of a request and when it
        /// finishes one with an error page.
        /// </summary>
        public override void FlushResponse(bool finalFlush)
        {
            if (finalFlush)
            {
                response.End();
            }
        }

        public override void EndOfRequest()
        {
        }
    }
}
