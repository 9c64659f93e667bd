// Stand-in for RAD.AppFramework.Reflection (schema attributes of the RAD.AppFramework data
// library): they map an enum to a table and its members to columns.
using System;
using System.Data;

namespace RAD.AppFramework.Reflection
{
	/// <summary>
	/// Names the database table an enum stands for.
	/// </summary>
	[AttributeUsage(AttributeTargets.Enum | AttributeTargets.Class)]
	public class DatabaseTableAttribute : Attribute
	{
		private string tableName;

		public DatabaseTableAttribute(string tableName)
		{
			this.tableName = tableName;
		}
	}

	/// <summary>
	/// Names the column an enum member stands for, with its type, nullability and length.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class DatabaseColumnAttribute : Attribute
	{
		private string columnName;
		private DbType dbType;
		private bool allowDBNull = true;
		private int length;

		public DatabaseColumnAttribute(string columnName, DbType dbType)
		{
			this.columnName = columnName;
			this.dbType = dbType;
		}

		public bool AllowDBNull
		{
			get { return allowDBNull; }
			set { allowDBNull = value; }
		}

		public int Length
		{
			get { return length; }
			set { length = value; }
		}
	}
}
