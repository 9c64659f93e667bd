/*
 * Supplies fixed settings rather than reading configuration: the web-service root address, and a
 * connection method that is always WebServices.
 */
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
				return "http://webservices.internal.example:81/CYVETOHealthAuditor/";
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
