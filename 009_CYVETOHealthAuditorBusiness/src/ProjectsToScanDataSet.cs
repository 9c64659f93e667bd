/*
 * Typed dataset of the solution's scan list (SolutionScanList.config): one Projects row per
 * project ticked for an audit provider, with the project's fields kept as text. The options form
 * writes it from the projects grid; the audit reads it back to pick each provider's projects.
 */
using System;
using System.Collections;
using System.Data;

namespace CYVETO.HealthAuditor.Business
{
	/// <summary>
	/// Projects chosen for each audit provider.
	/// </summary>
	public class ProjectsToScanDataSet : DataSet
	{
		/// <summary>
		/// Created once in the constructor and added to Tables, so Projects always returns this
		/// same table.
		/// </summary>
		private ProjectsDataTable tableProjects;

		public ProjectsToScanDataSet()
		{
			this.DataSetName = "ProjectsToScanDataSet";
			this.tableProjects = new ProjectsDataTable();
			// Adding the table to Tables makes it part of the dataset, so whatever the dataset
			// reads or writes includes it.
			this.Tables.Add(this.tableProjects);
		}

		public ProjectsDataTable Projects
		{
			get { return this.tableProjects; }
		}

		public class ProjectsDataTable : DataTable, IEnumerable
		{
			public ProjectsDataTable() : base("Projects")
			{
				// These column names must match the strings the ProjectsRow properties index by;
				// renaming one here makes that property's indexer throw ArgumentException.
				this.Columns.Add("AuditProvider", typeof(string));
				this.Columns.Add("Name", typeof(string));
				this.Columns.Add("ProjectFile", typeof(string));
				this.Columns.Add("ProjectType", typeof(string));
				this.Columns.Add("ProjectPath", typeof(string));
				this.Columns.Add("AssemblyFile", typeof(string));
				this.Columns.Add("WebPath", typeof(string));
				this.Columns.Add("WebStartPage", typeof(string));
			}

			public ProjectsRow NewProjectsRow()
			{
				// NewRow builds the row through NewRowFromBuilder, so this cast holds; the row
				// stays detached until AddProjectsRow.
				return (ProjectsRow)this.NewRow();
			}

			public void AddProjectsRow(ProjectsRow row)
			{
				this.Rows.Add(row);
			}

			/// <summary>
			/// Yields the rows as DataRow objects, each of them a ProjectsRow.
			/// </summary>
			public IEnumerator GetEnumerator()
			{
				return this.Rows.GetEnumerator();
			}

			/// <summary>
			/// Copies and clones of the table come from here, so they keep the typed table and its
			/// columns.
			/// </summary>
			protected override DataTable CreateInstance()
			{
				return new ProjectsDataTable();
			}

			protected override Type GetRowType()
			{
				return typeof(ProjectsRow);
			}

			/// <summary>
			/// Makes every row of this table a ProjectsRow, which the typed properties rely on.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new ProjectsRow(builder);
			}
		}

		public class ProjectsRow : DataRow
		{
			internal ProjectsRow(DataRowBuilder builder) : base(builder)
			{
			}

			public string AuditProvider
			{
				// A column that was never set holds DBNull on a new row, and casting that to
				// string throws InvalidCastException; the other properties behave the same way.
				get { return (string)this["AuditProvider"]; }
				set { this["AuditProvider"] = value; }
			}

			public string Name
			{
				get { return (string)this["Name"]; }
				set { this["Name"] = value; }
			}

			public string ProjectFile
			{
				get { return (string)this["ProjectFile"]; }
				set { this["ProjectFile"] = value; }
			}

			public string ProjectType
			{
				get { return (string)this["ProjectType"]; }
				set { this["ProjectType"] = value; }
			}

			public string ProjectPath
			{
				get { return (string)this["ProjectPath"]; }
				set { this["ProjectPath"] = value; }
			}

			public string AssemblyFile
			{
				get { return (string)this["AssemblyFile"]; }
				set { this["AssemblyFile"] = value; }
			}

			public string WebPath
			{
				get { return (string)this["WebPath"]; }
				set { this["WebPath"] = value; }
			}

			public string WebStartPage
			{
				get { return (string)this["WebStartPage"]; }
				set { this["WebStartPage"] = value; }
			}
		}
	}
}
