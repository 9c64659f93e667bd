/*
 * Prepares every SOAP proxy by assigning fixed network credentials, taking the system default web
 * proxy and, when there is one, letting it authenticate as the current user.
 */
using System;

using System.Net;
using System.Web.Services.Protocols;

namespace CYVETO.HealthAuditor.WebServiceWrapper
{
	public abstract class WebServiceWrapperBase
		{
		
		//initialises authentication and web proxy credentials
		protected void InitializeInstance(SoapHttpClientProtocol instance)
			{
				instance.Credentials = new NetworkCredential("<username>", "<password>", "<domain>");

				instance.Proxy = WebProxy.GetDefaultProxy();
				if (instance.Proxy != null) instance.Proxy.Credentials = CredentialCache.DefaultCredentials;
				Console.WriteLine(instance.PreAuthenticate);
			}
		}
	}
