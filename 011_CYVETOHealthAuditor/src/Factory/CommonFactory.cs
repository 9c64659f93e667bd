/*
 * Static helpers that hand out SQL Server data-access objects: a factory bound to the
 * ConnectionString app setting, a query builder, and a fixed network login. The private
 * constructor keeps the class from being instantiated.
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
			string  userName=  "CYVETOWebsiteLogin";

			// Every call returns a new credential built from the same fixed strings.
			return new System.Net.NetworkCredential(userName, "CYVETO2000", domain);
		}

		private CommonFactory()
		{
		}
	}
}
