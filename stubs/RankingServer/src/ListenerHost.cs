/*
 * Part of the stand-in host of the ranking site. Lives in the ASP.NET application's domain, takes
 * requests from an HttpListener and hands each to HttpRuntime through ListenerWorkerRequest.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace RankingServer
{
	public class ListenerHost : MarshalByRefObject
	{
		HttpListener listener;

		public override object InitializeLifetimeService()
		{
			return null;
		}

		public void Start(string address, int port)
		{
			listener = new HttpListener();
			listener.Prefixes.Add("http://" + address + ":" + port + "/");
			listener.Start();
			Thread thread = new Thread(loop);
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop()
		{
			listener.Stop();
		}

		void loop()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (HttpListenerException)
				{
					return;
				}
				ThreadPool.QueueUserWorkItem(delegate { HttpRuntime.ProcessRequest(new ListenerWorkerRequest(context)); });
			}
		}
	}

	/// <summary>
	/// One request of the listener as the ASP.NET runtime sees it.
	/// </summary>
	public class ListenerWorkerRequest : SimpleWorkerRequest
	{
		readonly HttpListenerContext context;

		public ListenerWorkerRequest(HttpListenerContext context)
			: base(context.Request.Url.AbsolutePath.TrimStart('/'), context.Request.Url.Query.TrimStart('?'), TextWriter.Null)
		{
			this.context = context;
		}

		public override string GetHttpVerbName()
		{
			return context.Request.HttpMethod;
		}

		public override string GetRawUrl()
		{
			return context.Request.Url.PathAndQuery;
		}

		public override string GetKnownRequestHeader(int index)
		{
			return context.Request.Headers[GetKnownRequestHeaderName(index)];
		}

		public override string GetUnknownRequestHeader(string name)
		{
			return context.Request.Headers[name];
		}

		public override string[][] GetUnknownRequestHeaders()
		{
			string[][] headers = new string[context.Request.Headers.Count][];
			for (int i = 0; i < headers.Length; i++)
			{
				headers[i] = new string[] { context.Request.Headers.GetKey(i), context.Request.Headers.Get(i) };
			}
			return headers;
		}

		public override string GetRemoteAddress()
		{
			return context.Request.RemoteEndPoint.Address.ToString();
		}

		public override int GetRemotePort()
		{
			return context.Request.RemoteEndPoint.Port;
		}

		public override string GetLocalAddress()
		{
			return context.Request.LocalEndPoint.Address.ToString();
		}

		public override int GetLocalPort()
		{
			return context.Request.LocalEndPoint.Port;
		}

		public override bool IsEntireEntityBodyIsPreloaded()
		{
			return false;
		}

		public override byte[] GetPreloadedEntityBody()
		{
			return null;
		}

		public override int ReadEntityBody(byte[] buffer, int size)
		{
			return context.Request.InputStream.Read(buffer, 0, size);
		}

		public override void SendStatus(int statusCode, string statusDescription)
		{
			context.Response.StatusCode = statusCode;
			context.Response.StatusDescription = statusDescription;
		}

		public override void SendKnownResponseHeader(int index, string value)
		{
			// Unlike a header the runtime sends through AddHeader, Transfer-Encoding, Connection,
			// Date and Server are dropped here. HttpListenerResponse writes those itself, from
			// SendChunked, KeepAlive and its own defaults, so the runtime's values never reach the
			// client.
			switch (index)
			{
				case HeaderContentType:
					context.Response.ContentType = value;
					break;
				case HeaderContentLength:
					context.Response.ContentLength64 = long.Parse(value);
					break;
				case HeaderTransferEncoding:
				case HeaderConnection:
				case HeaderDate:
				case HeaderServer:
					break;
				default:
					context.Response.AddHeader(GetKnownResponseHeaderName(index), value);
					break;
			}
		}

		public override void SendUnknownResponseHeader(string name, string value)
		{
			context.Response.AddHeader(name, value);
		}

		public override void SendResponseFromMemory(byte[] data, int length)
		{
			context.Response.OutputStream.Write(data, 0, length);
		}

		public override void SendResponseFromFile(string filename, long offset, long length)
		{
			using (FileStream file = File.OpenRead(filename))
			{
				file.Seek(offset, SeekOrigin.Begin);
				byte[] data = new byte[length];
				int read = file.Read(data, 0, data.Length);
				SendResponseFromMemory(data, read);
			}
		}

		/// <summary>
		/// finalFlush is ignored. Every flush only pushes the buffered bytes to the client, and the
		/// response is closed only in EndOfRequest.
		/// </summary>
		public override void FlushResponse(bool finalFlush)
		{
			context.Response.OutputStream.Flush();
		}

		public override void EndOfRequest()
		{
			context.Response.Close();
		}
	}
}
