/*
 * Persists add-in settings and per-solution settings as single-row tables in XML files, loaded
 * through ADO.NET DataSet. Every property and method reopens its file, reads or edits one column
 * of row 0 of a named table, and writes the whole file back when anything changes. Nothing is
 * cached in memory, so each access costs a full file read. Add-in-wide options live in the
 * CommonSettings table of the add-in file. Tab options and scan times live in caller-named tables
 * of the solution file. The file name properties must be set, and the files must exist, before any
 * setting is touched, because DataSet.ReadXml is called on the path first.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;

namespace CYVETO.HealthAuditor.Business
{
	/// <summary>
	/// Configuration class that reads and writes XML configuration file used by the HealthAuditor application.
	/// </summary>
	public sealed class Configuration
	{
		/// <summary>
		/// Name given to each untyped DataSet before a settings file is read into it.
		/// </summary>
		public static readonly string DataSetName = "HealthAuditor";
		/// <summary>
		/// Holds every add-in-wide setting as one column of its single row; each property in the
		/// General Properties region reads and writes one column here.
		/// </summary>
		private static readonly string AddinDataTableName = "CommonSettings";
		/// <summary>
		/// Backing fields for the file name properties; they stay null until assigned, and each
		/// read or write uses whatever path is current at that moment.
		/// </summary>
		private static string addinXmlFilename;
		private static string solutionXmlFilename;
		private static string solutionScanListXmlFilename;		

		private Configuration() {}

		#region General Properties
		
		#region VS2003Toolbar Position & Visibility Properties
		/// <summary>
		/// Toolbar values are stored and returned as raw strings. Visible defaults to "True" and
		/// Position to "1", while the geometry values return "" until something is written, so
		/// callers must handle "" before converting to numbers.
		/// </summary>
		public static string VS2003ToolbarVisible
		{
			get
			{
				return ReadXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2003ToolbarVisible", "True");
			}
			set
			{
				WriteXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2003ToolbarVisible", value);
			}
		}

		public static string VS2003ToolbarPosition
		{
			get
			{
				return ReadXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2003ToolbarPosition", "1");
			}
			set
			{
				WriteXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2003ToolbarPosition", value);
			}
		}

		public static string VS2003ToolbarRowIndex
		{
			get
			{
				return ReadXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2003ToolbarRowIndex", "");
			}
			set
			{
				WriteXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2003ToolbarRowIndex", value);
			}
		}

		public static string VS2003ToolbarLeft
		{
			get
			{
				return ReadXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2003ToolbarLeft", "");
			}
			set
			{
				WriteXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2003ToolbarLeft", value);
			}
		}

		public static string VS2003ToolbarTop
		{
			get
			{
				return ReadXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2003ToolbarTop", "");
			}
			set
			{
				WriteXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2003ToolbarTop", value);
			}
		}

		public static string VS2003ToolbarWidth
		{
			get
			{
				return ReadXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2003ToolbarWidth", "");
			}
			set
			{
				WriteXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2003ToolbarWidth", value);
			}
		}

		public static string VS2003ToolbarHeight
		{
			get
			{
				return ReadXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2003ToolbarHeight", "");
			}
			set
			{
				WriteXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2003ToolbarHeight", value);
			}
		}
		#endregion

		#region VS2005Toolbar Position & Visibility Properties
		/// <summary>
		/// Same layout as the VS2003 group but under separate column names, so both toolbars keep
		/// independent values in the one CommonSettings row.
		/// </summary>
		public static string VS2005ToolbarVisible
		{
			get
			{
				return ReadXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2005ToolbarVisible", "True");
			}
			set
			{
				WriteXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2005ToolbarVisible", value);
			}
		}

		public static string VS2005ToolbarPosition
		{
			get
			{
				return ReadXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2005ToolbarPosition", "1");
			}
			set
			{
				WriteXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2005ToolbarPosition", value);
			}
		}

		public static string VS2005ToolbarRowIndex
		{
			get
			{
				return ReadXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2005ToolbarRowIndex", "");
			}
			set
			{
				WriteXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2005ToolbarRowIndex", value);
			}
		}

		public static string VS2005ToolbarLeft
		{
			get
			{
				return ReadXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2005ToolbarLeft", "");
			}
			set
			{
				WriteXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2005ToolbarLeft", value);
			}
		}

		public static string VS2005ToolbarTop
		{
			get
			{
				return ReadXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2005ToolbarTop", "");
			}
			set
			{
				WriteXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2005ToolbarTop", value);
			}
		}

		public static string VS2005ToolbarWidth
		{
			get
			{
				return ReadXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2005ToolbarWidth", "");
			}
			set
			{
				WriteXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2005ToolbarWidth", value);
			}
		}

		public static string VS2005ToolbarHeight
		{
			get
			{
				return ReadXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2005ToolbarHeight", "");
			}
			set
			{
				WriteXml(AddinXmlFilename, Configuration.AddinDataTableName, "VS2005ToolbarHeight", value);
			}
		}
		#endregion

		/// <summary>
		/// Stores bool.ToString() output ("True" or "False") and parses it back with bool.Parse,
		/// which ignores case but throws FormatException for values like "" or "yes"; a missing
		/// column yields "True".
		/// </summary>
		public static bool ShouldAutomaticCheckForUpdates
		{
			get
			{
				return bool.Parse(ReadXml(AddinXmlFilename, Configuration.AddinDataTableName, "AutomaticCheckForUpdates", "True"));
			}
			set
			{
				WriteXml(AddinXmlFilename, Configuration.AddinDataTableName, "AutomaticCheckForUpdates", value.ToString());
			}
		}

		public static bool ShouldShowResultsAfterAudit
		{
			get
			{
				return bool.Parse(ReadXml(AddinXmlFilename, Configuration.AddinDataTableName, "ShowResultsAfterAudit", "True"));
			}
			set
			{
				WriteXml(AddinXmlFilename, Configuration.AddinDataTableName, "ShowResultsAfterAudit", value.ToString());
			}
		}

		public static bool ShouldOpenReportsAfterAudit
		{
			get
			{
				return bool.Parse(ReadXml(AddinXmlFilename, Configuration.AddinDataTableName, "OpenReportsAfterAudit", "True"));
			}
			set
			{
				WriteXml(AddinXmlFilename, Configuration.AddinDataTableName, "OpenReportsAfterAudit", value.ToString());
			}
		}

		public static bool ShouldCallWebService
		{
			get
			{
				return bool.Parse(ReadXml(AddinXmlFilename, Configuration.AddinDataTableName, "CallWebService", "True"));
			}
			set
			{
				WriteXml(AddinXmlFilename, Configuration.AddinDataTableName, "CallWebService", value.ToString());
			}
		}

		/// <summary>
		/// Number of times the add-in has been loaded; a missing column yields 0.
		/// </summary>
		public static int ActivationTrackingLoad
		{
			get
			{
				return int.Parse(ReadXml(AddinXmlFilename, Configuration.AddinDataTableName, "ActivationTrackingLoad", "0"));
			}
			set
			{
				WriteXml(AddinXmlFilename, Configuration.AddinDataTableName, "ActivationTrackingLoad", value.ToString());
			}
		}

		public static bool ShouldShowProjectsToScan
		{
			get
			{
				return bool.Parse(ReadXml(AddinXmlFilename, Configuration.AddinDataTableName, "ShowProjectsToScan", "True"));
			}
			set
			{
				WriteXml(AddinXmlFilename, Configuration.AddinDataTableName, "ShowProjectsToScan", value.ToString());
			}
		}
		#endregion

		/// <summary>
		/// Fills the dictionary in place from the tabName table of the solution file. The caller
		/// supplies the keys, and each value becomes the stored one, or "" for a new column, which
		/// ReadXml also adds to the file.
		/// </summary>
		public static void LoadTabSettings(string tabName, System.Collections.Specialized.StringDictionary optionsDictionary)
		{
			// Keys are copied first because assigning a value while enumerating the Keys
			// collection changes the underlying Hashtable version and would invalidate the
			// enumerator.
			string[] stringArray = new string[optionsDictionary.Count];
			optionsDictionary.Keys.CopyTo(stringArray, 0);

			foreach (string key in stringArray)
			{
				optionsDictionary[key] = ReadXml(SolutionXmlFilename, tabName, key);
			}
		}

		/// <summary>
		/// Each entry costs one full read and write of the file, so five options rewrite it five
		/// times. StringDictionary keys come back lower-cased, so the stored column names are
		/// lower-case and match the keys LoadTabSettings reads. Values must be non-null, since
		/// ToString is called on each.
		/// </summary>
		public static void SaveTabSettings(string TabName, System.Collections.Specialized.StringDictionary OptionsItem)
		{
			if(OptionsItem == null)
			{
				throw new ArgumentNullException();
			}

			foreach (System.Collections.DictionaryEntry de in OptionsItem)
			{
				WriteXml(SolutionXmlFilename, TabName, de.Key.ToString(), de.Value.ToString());
			}
		}

		#region Properties
		/// <summary>
		/// Path of the add-in-wide file used by every toolbar and option property.
		/// </summary>
		public static string AddinXmlFilename
		{
			get
			{
				return addinXmlFilename;
			}
			set
			{
				addinXmlFilename = value;
			}
		}

		/// <summary>
		/// Path of the per-solution file holding tab settings and last scan times.
		/// </summary>
		public static string SolutionXmlFilename
		{
			get
			{
				return solutionXmlFilename;
			}
			set
			{
				solutionXmlFilename = value;
			}
		}

		/// <summary>
		/// Stored only; the projects-to-scan methods below take the file name as a parameter rather
		/// than reading this.
		/// </summary>
		public static string SolutionScanListXmlFilename
		{
			get
			{
				return solutionScanListXmlFilename;
			}
			set
			{
				solutionScanListXmlFilename = value;
			}
		}
		#endregion

		/// <summary>
		/// The column name is the provider name with spaces removed plus "ScanTime", so "Code
		/// Metrics" becomes CodeMetricsScanTime. Two names that differ only in spaces share one
		/// column.
		/// </summary>
		public static void SaveAuditTime(string auditProviderName, string timeTaken)
		{
			auditProviderName = auditProviderName.Replace(" ", "") + "ScanTime";

			Configuration.WriteXml(SolutionXmlFilename, "HealthAuditorLastScanTime", auditProviderName, timeTaken);
		}

		/// <summary>
		/// Uses the same name transformation as SaveAuditTime. A provider with no saved time
		/// returns "00:00:00", and that first read also writes the value to the file.
		/// </summary>
		public static string LoadAuditTime(string auditProviderName)
		{
			auditProviderName = auditProviderName.Replace(" ", "") + "ScanTime";

			return Configuration.ReadXml(SolutionXmlFilename, "HealthAuditorLastScanTime", auditProviderName, "00:00:00");
		}


		#region Read & Write Xml
		/// <summary>
		/// Tab-settings overload: a missing column is created holding an empty string.
		/// </summary>
		private static string ReadXml(string XmlFile, string tableName, string item)
		{
			return ReadXml(XmlFile, tableName, item, "");
		}

		/// <summary>
		/// Creates the table, column and first row as needed. Only a missing column gets the
		/// default stored and the file rewritten. An existing column is returned as it is, so an
		/// empty stored value comes back as "" rather than the default.
		/// </summary>
		private static string ReadXml(string fileName, string tableName, string item, string defaultValue)
		{
			DataSet dataSet = new DataSet(DataSetName);
			dataSet.ReadXml(fileName);

			if (!dataSet.Tables.Contains(tableName))
			{
				CreateDataTable(dataSet, tableName);
			}

			if (!dataSet.Tables[tableName].Columns.Contains(item))
			{
				dataSet.Tables[tableName].Columns.Add(item, typeof(string));

				// A table read from the file with columns but no rows gets its first row here, so
				// Rows[0] exists below.
				if (dataSet.Tables[tableName].Rows.Count == 0)
				{
					DataRow newRow = dataSet.Tables[tableName].NewRow();
					dataSet.Tables[tableName].Rows.Add(newRow);
				}

				dataSet.Tables[tableName].Rows[0][item] = defaultValue;
				dataSet.Tables[tableName].AcceptChanges();

				dataSet.WriteXml(fileName);
			}

			// Only row 0 is ever read; further rows in the file are ignored.
			return dataSet.Tables[tableName].Rows[0][item].ToString();
		}

		/// <summary>
		/// Sets column item of row 0 and rewrites the whole file. No row is added here, so an
		/// existing table must already hold at least one row, either from the file or from
		/// CreateDataTable.
		/// </summary>
		private static void WriteXml(string fileName, string tableName, string item, string data)
		{
			DataSet dataSet = new DataSet(DataSetName);
			dataSet.ReadXml(fileName);

			if (!dataSet.Tables.Contains(tableName))
			{
				CreateDataTable(dataSet, tableName);
			}

			if (!dataSet.Tables[tableName].Columns.Contains(item))
			{
				dataSet.Tables[tableName].Columns.Add(item, typeof(string));
				dataSet.Tables[tableName].AcceptChanges();
			}

			dataSet.Tables[tableName].Rows[0][item] = data;
			dataSet.WriteXml(fileName);
		}

		/// <summary>
		/// Adds an empty table with exactly one row, giving ReadXml and WriteXml a row 0 before any
		/// column exists.
		/// </summary>
		private static void CreateDataTable(DataSet dataSet, string tableName)
		{
			dataSet.Tables.Add(new DataTable(tableName));
			DataRow newRow = dataSet.Tables[tableName].NewRow();
			dataSet.Tables[tableName].Rows.Add(newRow);

			dataSet.AcceptChanges();
		}
		#endregion

		/// <summary>
		/// A SecurityException is shown to the user and null is returned, so callers must check for
		/// null; other errors, such as a missing file, propagate.
		/// </summary>
		public static ProjectsToScanDataSet.ProjectsDataTable ReadProjectsToScanXml(string filename)
		{			
			try
			{
				ProjectsToScanDataSet dataSet = new ProjectsToScanDataSet();
				dataSet.ReadXml(filename);

				return dataSet.Projects;
			}
			catch (System.Security.SecurityException ex)
			{
				Common.ShowErrorMessage(ex);
			}

			return null;
		}

		/// <summary>
		/// ImportRow copies rows from a table that may belong to another DataSet into a fresh typed
		/// DataSet, and the file is overwritten with only those rows.
		/// </summary>
		public static void WriteProjectsToScanXml(string fileName, ProjectsToScanDataSet.ProjectsDataTable table)
		{
			ProjectsToScanDataSet newDataSet = new ProjectsToScanDataSet();

			foreach(ProjectsToScanDataSet.ProjectsRow row in table)
			{
				newDataSet.Projects.ImportRow(row);
			}

			newDataSet.WriteXml(fileName);
		}
	}
}
