/*
 * Supplies the settings of the ranking services: the web-service root address, read from the
 * WebServiceRootUrl application setting with the fixed address as its default, and a connection
 * method that is always WebServices.
 */
using System.Configuration;

namespace CYVETO.HealthAuditor.Factory
{
	/// <summary>
	/// Summary description for Configuration.
	/// </summary>
	public class Configuration
	{
		#region CONSTRUCTORS
		public Configuration()
		{
		}
		#endregion CONSTRUCTORS

		#region PROPERTIES

		public static string WebServiceRootUrl
		{
			get
			{
				// The trailing slash lets relative service names be appended directly.
				string rootUrl = ConfigurationManager.AppSettings["WebServiceRootUrl"];
				if (string.IsNullOrEmpty(rootUrl))
				{
					rootUrl = "http://webservices.internal.example:81/CYVETOHealthAuditor/";
				}
				return rootUrl;
			}
		}

		public static ConnectionMethod DataConnectionMethod
		{
			get
			{
				return ConnectionMethod.WebServices;
			}
		}
		#endregion PROPERTIES		
	}
}
