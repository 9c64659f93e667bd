// Stand-in for Debian's xsp4 (mono-xsp4 4.2): its xsp4.exe needs Mono.Security.Protocol.Tls, which
// Mono 6.8's Mono.Security no longer holds, so it stops with a TypeLoadException before it serves.
// This host takes xsp4's options (--address, --port, --root, --nonstop), hands the application
// folder to ASP.NET (System.Web.Hosting) in an application domain of its own, and answers HTTP
// requests through an HttpListener. It must be found from that domain: start it with its folder
// on MONO_PATH.
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web.Hosting;

namespace AspNetHost
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string address = "0.0.0.0";
            int port = 8080;
            string root = ".";
            bool nonstop = false;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--address": address = args[++i]; break;
                    case "--port": port = int.Parse(args[++i]); break;
                    case "--root": root = args[++i]; break;
                    case "--nonstop": nonstop = true; break;
                }
            }
            root = Path.GetFullPath(root);

            Host host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", root);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://" + (address == "0.0.0.0" ? "*" : address) + ":" + port + "/");
            listener.Start();
            Console.WriteLine("Listening on address: {0}", address);
            Console.WriteLine("Root directory: {0}", root);
            Console.WriteLine("Listening on port: {0}", port);

            Thread accept = new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    ThreadPool.QueueUserWorkItem(_ => Serve(host, context));
                }
            });
            accept.IsBackground = true;
            accept.Start();

            if (nonstop)
            {
                Thread.Sleep(Timeout.Infinite);
            }
            Console.WriteLine("Hit Return to stop the server.");
            Console.ReadLine();
            // ASP.NET ends the application and unloads its domain on threads of its own; Mono hangs
            // if the process ends while that is under way, so wait until the domain is gone.
            host.Unload();
            try
            {
                while (true)
                {
                    host.InitializeLifetimeService();
                    Thread.Sleep(50);
                }
            }
            catch (AppDomainUnloadedException)
            {
            }
        }

        private static void Serve(Host host, HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string[][] headers = new string[request.Headers.Count][];
            for (int i = 0; i < headers.Length; i++)
            {
                headers[i] = new string[] { request.Headers.GetKey(i), request.Headers.Get(i) };
            }
            byte[] body = new byte[0];
            if (request.HasEntityBody)
            {
                MemoryStream buffer = new MemoryStream();
                request.InputStream.CopyTo(buffer);
                body = buffer.ToArray();
            }
            string query = request.Url.Query.TrimStart('?');
            host.ProcessRequest(request.HttpMethod, Uri.UnescapeDataString(request.Url.AbsolutePath), query,
                "HTTP/" + request.ProtocolVersion, headers, body, request.RemoteEndPoint, request.LocalEndPoint,
                new Response(context.Response));
        }
    }

    /// <summary>
    /// The answer to one request, kept in the listener's domain; ASP.NET fills it from the
    /// application's domain and it is sent when the request ends.
    /// </summary>
    public class Response : MarshalByRefObject
    {
        private readonly HttpListenerResponse response;
        private readonly MemoryStream body = new MemoryStream();

        public Response(HttpListenerResponse response)
        {
            this.response = response;
        }

        public void Status(int code, string description)
        {
            response.StatusCode = code;
            response.StatusDescription = description;
        }

        public void Header(string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "content-length":
                case "transfer-encoding":
                case "connection":
                case "keep-alive":
                    break;
                case "content-type":
                    response.ContentType = value;
                    break;
                default:
                    response.AddHeader(name, value);
                    break;
            }
        }

        public void Write(byte[] data, int length)
        {
            body.Write(data, 0, length);
        }

        public void End()
        {
            response.ContentLength64 = body.Length;
            body.WriteTo(response.OutputStream);
            response.Close();
        }
    }
}
