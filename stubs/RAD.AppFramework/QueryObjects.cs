// Stand-in for RAD.AppFramework.QueryObjects (query objects of the RAD.AppFramework data library).
// A Query is sent to the ranking web services as a SOAP parameter, so it keeps a public
// parameterless constructor for the XML serializer. It carries no criteria: a service answers it
// with every row.
namespace RAD.AppFramework.QueryObjects
{
	/// <summary>
	/// Builds the SQL Server text of a query.
	/// </summary>
	public class SqlServerQueryBuilder
	{
		public SqlServerQueryBuilder()
		{
		}
	}

	/// <summary>
	/// A query over one table.
	/// </summary>
	public class Query
	{
		private SqlServerQueryBuilder builder;

		public Query()
		{
		}

		public Query(SqlServerQueryBuilder builder)
		{
			this.builder = builder;
		}
	}
}
