/*
 * Static helpers that hand out SQL Server data-access objects: a factory bound to the
 * ConnectionString app setting, a query builder, and the network login of the
 * CYVETOWebsiteUserName and CYVETOWebsitePassword app settings. The private constructor keeps the
 * class from being instantiated.
 */
using System.Configuration;
using System.Security.Cryptography;
using RAD.AppFramework.Data;
using RAD.AppFramework.QueryObjects;

namespace CYVETO.HealthAuditor.Factory
{
	/// <summary>
	/// Summary description for CommonFactory.
	/// </summary>
	public class CommonFactory
	{

		#region COMMENT
		public static DatabaseAccessObjectFactory CreateDataObjectFactory()
		{
			// The setting is read on every call, so factories created after a config change use
			// the new value; a missing key passes null to the factory.
			return new SqlDatabaseAccessObjectFactory(ConfigurationSettings.AppSettings["ConnectionString"]);
		}

		public static Query CreateQuery()
		{
			return new Query(new SqlServerQueryBuilder());				
		}

		#endregion COMMENT

		public static System.Net.NetworkCredential GetCYVETOCredentials()
		{
			string  domain=  "CYVETOWebsite";
			string  userName=  ConfigurationSettings.AppSettings["CYVETOWebsiteUserName"];

			// Every call returns a new credential built from the settings as they are then.
			return new System.Net.NetworkCredential(userName, ConfigurationSettings.AppSettings["CYVETOWebsitePassword"], domain);
		}

		private CommonFactory()
		{
		}
	}
}
