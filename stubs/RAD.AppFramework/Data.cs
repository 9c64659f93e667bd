// Stand-in for RAD.AppFramework.Data (data access object factories of the RAD.AppFramework data
// library): the factory bound to a SQL Server connection string.
namespace RAD.AppFramework.Data
{
	/// <summary>
	/// Hands out data access objects.
	/// </summary>
	public abstract class DatabaseAccessObjectFactory
	{
	}

	/// <summary>
	/// Data access objects over a SQL Server connection.
	/// </summary>
	public class SqlDatabaseAccessObjectFactory : DatabaseAccessObjectFactory
	{
		private string connectionString;

		public SqlDatabaseAccessObjectFactory(string connectionString)
		{
			this.connectionString = connectionString;
		}
	}
}
