/*
 * Persists the shared typed dataset and the scan reports in a local SQLite database through one
 * connection. Configuration tables are loaded and saved one by one through adapters whose SQL is
 * built from each table's name, with a command builder supplying the write commands. Reports are
 * written per job inside a transaction that first deletes the job's earlier rows and then inserts
 * the new ones. Each counting method opens the connection, runs one aggregate query for a job,
 * closes the connection again and returns 0 on any error. Commands made by CreateCommand join
 * whatever transaction is current.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

using CYVETO.CodeAuditor.Business;
using CYVETO.CodeAuditor.Business.Rules;

namespace CYVETO.CodeAuditor.Data
{	
	/// <summary>
	/// The data manipulation class for the postback testing internal database
	/// </summary>
    public class Data
    {
        /// <summary>
        /// One connection serves every method, and each method opens and closes it around its own
        /// work.
        /// </summary>
        private SqliteConnection _DbConnection;
        /// <summary>
        /// Set by SaveReport while its transaction runs; every command from CreateCommand is
        /// attached to it.
        /// </summary>
        private SqliteTransaction _DbTransaction;

        /// <summary>
        /// Fixed list and order of the tables that LoadDataSet and SaveDataSet process; the enum
        /// names must match the dataset's table names, because tables are looked up by ToString.
        /// </summary>
        private DataTableName[] _DefaultTableNames = { DataTableName.Job,
                                                DataTableName.Rule,
                                                DataTableName.RuleTest,
                                                DataTableName.JobRule,
                                                DataTableName.Path,
                                                DataTableName.RuleException,
                                                DataTableName.VSProject,
                                                DataTableName._zsVersion };

        /// <summary>
        /// Starts true, and only LoadDataSet can turn it false; nothing sets it back.
        /// </summary>
        private bool _IsValid = true;
        /// <summary>IsValid is used by the Import/Export model to determine 
        /// whether a valid database loaded or not.</summary>
        public bool IsValid
        {
            get
            {
                return _IsValid;
            }
        }

        /// <summary>Create an instance of this data object</summary>
        /// <param name="connectionString"></param>
        public Data(string connectionString)
        {
            this.Init(connectionString);
        }

        /// <summary>
        /// Init the _DbConnection
        /// </summary>
        /// <param name="connectionString">The string to be used</param>
        protected void Init(string connectionString)
        {
            _DbConnection = new SqliteConnection(GetSqliteConnectionString(connectionString));
        }

        /// <summary>
        /// Builds the SQLite connection string from the Data Source of the given one. The native
        /// open takes the path as it is, so backslashes become slashes, and a missing file is an
        /// error rather than a new empty database.
        /// </summary>
        /// <param name="connectionString">A connection string naming the database file</param>
        /// <returns>The connection string for <see cref="SqliteConnection"/></returns>
        public static string GetSqliteConnectionString(string connectionString)
        {
            DbConnectionStringBuilder source = new DbConnectionStringBuilder();
            source.ConnectionString = connectionString;
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder["Data Source"] = source["Data Source"].ToString().Replace('\\', '/');
            builder["Version"] = 3;
            builder["FailIfMissing"] = true;
            return builder.ConnectionString;
        }

        /// <summary>
        /// Creates a command using the connection context
        /// </summary>
        /// <returns>The Database Command</returns>
        public SqliteCommand CreateCommand()
        {
            // Passing the current transaction means that commands created during SaveReport run
            // inside it.
            return new SqliteCommand(string.Empty, _DbConnection, _DbTransaction);
        }

        /// <summary>
        /// Creates the DataAdapter to be used for the given <see cref="DataTable"/>
        /// </summary>
        /// <param name="dt">The table to be manipulated</param>
        /// <returns>The Data Adapter to be used</returns>
        public SqliteDataAdapter CreateDataAdapter(DataTable dt)
        {
            // Prepare Command & Adapters
            string SQLCommand = string.Format("SELECT * FROM [{0}]", dt.TableName);

            // The table name comes from the DataTable itself and is bracketed so that it is quoted
            // as an identifier in the SQL.
            SqliteCommand dbcommand = CreateCommand();
            dbcommand.CommandType = CommandType.Text;
            dbcommand.CommandText = SQLCommand;

            SqliteDataAdapter adapter = new SqliteDataAdapter(dbcommand);
            // Constructing the command builder registers it with the adapter, which then derives
            // INSERT, UPDATE and DELETE commands from the SELECT when Update runs; the local
            // variable is never read.
            SqliteCommandBuilder builder = new SqliteCommandBuilder(adapter);

            return adapter;
        }

        /// <summary>
        /// Loads the Given DataTable from Storage
        /// </summary>
        /// <param name="dt">The Table to be loaded</param>
        public void LoadDataTable(DataTable dt)
        {
            SqliteDataAdapter adapter = CreateDataAdapter(dt);
            // Fill opens the connection itself when it is closed and closes it again afterwards.
            adapter.Fill(dt);
        }

        /// <summary>
        /// Loads the given DataSet
        /// </summary>
        /// <param name="dst">The typed dataset to be loaded of type <see cref="CodeAuditorDataSet"/></param>
        public void LoadDataSet(CodeAuditorDataSet dst)
        {
            try
            {
                // Turning constraints off lets child tables load before, or without, their
                // parents; they are not turned back on here.
                dst.EnforceConstraints = false;
                foreach (DataTableName dtname in _DefaultTableNames)
                {
                    // The first table that fails stops the loop and marks the data invalid; tables
                    // already filled keep their rows.
                    LoadDataTable(dst.Tables[dtname.ToString()]);
                }
            }
            catch
            { _IsValid = false; }
        }

        /// <summary>
        /// Saves the Indicated DataTable
        /// </summary>
        /// <param name="dt">The Table to be saved</param>
        public void SaveDataTable(DataTable dt)
        {
            SqliteDataAdapter adapter = CreateDataAdapter(dt);
            // Update writes only the rows that were added, changed or deleted since the table's
            // changes were last accepted.
            adapter.Update(dt);
        }

        /// <summary>
        /// Saves the Given DataSet
        /// </summary>
        /// <param name="dst">The typed DataSet to be saved of type <see cref="CodeAuditorDataSet"/></param>
        public void SaveDataSet(CodeAuditorDataSet dst)
        {
            foreach (DataTableName dtname in _DefaultTableNames)
            {
                // Tables are saved in the fixed list order, with one adapter per table.
                SaveDataTable(dst.Tables[dtname.ToString()]);
            }
        }

        /// <summary>
        /// Loads the report datatable, specified by a specific job
        /// </summary>
        /// <param name="jobID">The job ID value</param>
        /// <param name="dt">The report datatable to load into</param>
        public void LoadReport(int jobID, CodeAuditorDataSet.ReportDataTable dt)
        {
            // The named placeholder takes the single value added below.
            string SQLCommand = string.Format("SELECT * FROM [Report] WHERE JobID=@JobID");

            SqliteCommand cmd = CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = SQLCommand;
            cmd.Parameters.AddWithValue("@JobID", jobID);

            SqliteDataAdapter da = new SqliteDataAdapter(cmd);
            da.Fill(dt);
        }

        /// <summary>
        /// Removes all entries in the report table where JobID matches the given value
        /// </summary>
        /// <param name="jobID">The job ID value</param>
        public void DeleteReport(int jobID)
        {
            // Opens the connection only if it is closed and closes it only in that case, so inside
            // SaveReport the delete reuses the open connection and its transaction.
            bool connOpenByRequest = _DbConnection.State == ConnectionState.Closed;
            try
            {
                if (connOpenByRequest) _DbConnection.Open();

                SqliteCommand cmd = CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "DELETE FROM Report WHERE JobID=@JobID";
                cmd.Parameters.AddWithValue("@JobID", jobID);
                cmd.ExecuteNonQuery();
            }
            finally
            {
                if (connOpenByRequest) _DbConnection.Close();
            }
        }
        
        /// <summary>
        /// Returns the line numbers in a collection, where they're not ignore
        /// </summary>
        /// <param name="LineNo">collection of line numbers</param>
        /// <returns>string of the line numbers, where they're not ignored</returns>
        private string LineMessage(LineNumberCollection LineNo)
        {
            string lineMessage = string.Empty;

            foreach (LineObject line in LineNo)
            {
                if (line.IsIgnored == false)
                {
                    if (lineMessage == string.Empty)
                        lineMessage += line.LineNumber;
                    else
                        lineMessage += ", " + line.LineNumber;
                }
            }
            return lineMessage;
        }
        /// <summary>
        /// Check if the linenumbers are all ignored.
        /// </summary>
        /// <param name="LineNo">collection of line numbers</param>
        /// <returns>The value check if the linenumbers are all ignored.</returns>
        private bool isCheckResultIgnored(LineNumberCollection LineNo)
        {
            // An empty collection counts as not ignored, so results without line numbers, such as
            // missing-folder results, are still stored.
            if (LineNo.Count == 0)
                return false;

            foreach (LineObject line in LineNo)
            {
                if (line.IsIgnored == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Stores the given list of rule results into the given report datatable
        /// </summary>
        /// <param name="jobID">The jobID</param>
        /// <param name="dt">The report datatable to be saved</param>
        /// <param name="results">The List of results</param>
        public void SaveReport(int jobID, CodeAuditorDataSet.ReportDataTable dt, List<RuleResult> results)
        {
            CodeAuditorDataSet.ReportRow row;
            foreach (RuleResult result in results)
            {
                // A row is built for every result, but it is added to the table only when at least
                // one of its line numbers is not ignored.
                row = dt.NewReportRow();
                row.JobID = jobID;
                row.PathID = result.PathId;
                row.FileName = result.Filename;
                row.LineNumber = LineMessage(result.LineNumbers);
                row.ReplacedLines = LineMessage(result.ReplaceLineNumbers);
                
                //Don't add the RuleResult if all the check box
                //are ignored.
                if (!isCheckResultIgnored(result.LineNumbers)) 
                {
                    // RuleId 0 is stored as a database null; other values, including the negative
                    // codes that Path uses for folder problems, are stored as they are.
                    if (result.RuleId == 0)
                        row.SetRuleIDNull();
                    else
                        row.RuleID = result.RuleId;
                    row.Notes = result.Notes;
                    // Marks the row ignored when the whole file was ignored; the warning and
                    // ignore counts below rely on this flag.
                    row.IsIgnored = result.ResultCode == RuleResultCode.FileIgnored;
                    row.DateCreated = row.DateUpdated = System.DateTime.Now;
                    row.EmpCreated = row.EmpUpdated = System.Environment.MachineName;
                    dt.AddReportRow(row);
                }

            }
            // Persists every row in the table, not only the rows added here.
            SaveReport(jobID, dt);
        }

        /// <summary>
        /// Stores the given report database into storage
        /// </summary>
        /// <param name="jobID">The jobId</param>
        /// <param name="dt">The report database to save</param>
        public void SaveReport(int jobID, CodeAuditorDataSet.ReportDataTable dt)
        {
            try
            {
                // Opens unconditionally, so the connection must be closed when this method is
                // entered.
                _DbConnection.Open();
                _DbTransaction = _DbConnection.BeginTransaction();

                // Created after the transaction begins so that its commands are attached to it.
                SqliteDataAdapter da = CreateDataAdapter(dt);
                // The database numbers the inserted rows; each row takes its number, so that a
                // later delete of the row (Job.Delete) finds it.
                da.RowUpdated += delegate(object sender, RowUpdatedEventArgs e)
                {
                    if (e.StatementType == StatementType.Insert)
                    {
                        SqliteCommand cmd = CreateCommand();
                        cmd.CommandText = "SELECT last_insert_rowid()";
                        e.Row["ReportID"] = cmd.ExecuteScalar();
                    }
                };
                // Deleting the job's old rows and inserting the new ones in the same transaction
                // replaces the report as a whole; a failure rolls back both steps.
                DeleteReport(jobID);
                da.Update(dt);

                _DbTransaction.Commit();
            }
            catch
            {
                // Undoes both the delete and any inserts, then rethrows the original exception.
                if (_DbTransaction != null) _DbTransaction.Rollback(); throw;
            }
            finally
            {
                // Later commands must not join the finished transaction.
                _DbTransaction = null;
                _DbConnection.Close();
            }
        }
        
        /// <summary>
        /// Counts the number of Failed Files in this report
        /// </summary>
        /// <param name="job">The Job to report failures for</param>
        /// <returns>Returns the total number of failed files</returns>
        public int FailedFiles(CodeAuditorDataSet.JobRow job)
        {
            // Connect to Report Database
            try
            {
                SqliteCommand cmd = CreateCommand();
                cmd.CommandType = CommandType.Text;
                // Access SQL has no COUNT(DISTINCT ...), so distinct file names are selected in a
                // subquery and counted outside it; every row of the job counts, ignored or not.
                cmd.CommandText = 
                    "SELECT COUNT(*) FROM (SELECT DISTINCT Report.FileName\r\n" +
                    "\t\t\t\t\t  FROM Report \r\n" +
                    "\t\t\t\t\t  WHERE JobID = @JobID)";
                cmd.Parameters.AddWithValue("@JobID", job.JobID);

                _DbConnection.Open();
                return Convert.ToInt32(cmd.ExecuteScalar().ToString());
            }
            catch
            {
                // Any failure, including a missing table, yields 0 instead of an exception.
                return 0;
            }
            finally
            {
                _DbConnection.Close();
            }            
        }
        
        /// <summary>
        /// Counts the number of Failed rules in this report
        /// </summary>
        /// <param name="job">The Job to report failures for</param>
        /// <returns>Returns the total number of failed rules</returns>
        public int FailedRules(CodeAuditorDataSet.JobRow job)
        {
            // Connect to Report Database
            try
            {
                SqliteCommand cmd = CreateCommand();
                cmd.CommandType = CommandType.Text;
                // Counts distinct rule IDs above zero that have at least one row not ignored; null
                // and negative rule IDs are left out.
                cmd.CommandText =
                    "SELECT COUNT(*) FROM (SELECT DISTINCT Report.RuleID\r\n" +
                    "\t\t\t\t\t  FROM Report \r\n" +
                    "\t\t\t\t\t  WHERE RuleID > 0\r\n" +
                    "                      AND IsIgnored = false\r\n" +
                    "                      AND JobID = @JobID)";
                cmd.Parameters.AddWithValue("@JobID", job.JobID);

                _DbConnection.Open();
                return Convert.ToInt32(cmd.ExecuteScalar().ToString());
            }
            catch
            {
                return 0;
            }
            finally
            {
                _DbConnection.Close();
            }            
        }
        /// <summary>
        /// Counts the number of Warnings in this report
        /// </summary>
        /// <param name="job">The Job to report failures for</param>
        /// <returns>Returns the total number of Warnings</returns>
        public int Warnings(CodeAuditorDataSet.JobRow job)
        {
            // Connect to Report Database
            try
            {
                SqliteCommand cmd = CreateCommand();
                cmd.CommandType = CommandType.Text;
                // Counts every row of the job that is not ignored, with no distinct step and
                // regardless of rule ID, so one file failing three rules counts three times.
                cmd.CommandText =
                    "SELECT COUNT(*)\r\n" +
                    "\t\t\t\t\t  FROM Report \r\n" +
                    "\t\t\t\t\t  WHERE IsIgnored = false\r\n" +
                    "                      AND JobID = @JobID";
                cmd.Parameters.AddWithValue("@JobID", job.JobID);

                _DbConnection.Open();
                return Convert.ToInt32(cmd.ExecuteScalar().ToString());
            }
            catch
            {
                return 0;
            }
            finally
            {
                _DbConnection.Close();
            }
        }

        /// <summary>
        /// Counts the number of Ignored rules in this report
        /// </summary>
        /// <param name="job">The Job to report failures for</param>
        /// <returns>Returns the total number of Ignored rules</returns>
        public int IgnoredRules(CodeAuditorDataSet.JobRow job)
        {
            // Connect to Report Database
            try
            {
                SqliteCommand cmd = CreateCommand();
                cmd.CommandType = CommandType.Text;
                // Counts the rules whose rows for this job are all ignored: a rule ignored in one
                // file but failing in another is not counted.
                cmd.CommandText =
                  "SELECT COUNT(*) FROM\r\n" +
					"\t\t\t\t\t(SELECT DISTINCT Report.RuleID FROM Report\r\n" +
					"\t\t\t\t\tWHERE IsIgnored = true\r\n" +
					"\t\t\t\t\tAND JobID = @JobID\r\n" +
					"\t\t\t\t\tAND Report.RuleID NOT IN (SELECT DISTINCT Report.RuleID\r\n" +
					"\t\t\t\t\tFROM Report \r\n" +
					"\t\t\t\t\tWHERE JobID = @JobID2\r\n" +
					"\t\t\t\t\tAND IsIgnored = false))";
                cmd.Parameters.AddWithValue("@JobID", job.JobID);
                // The job ID is added twice because positional binding needs one value per
                // placeholder, in the order the placeholders appear.
                cmd.Parameters.AddWithValue("@JobID2", job.JobID);

                _DbConnection.Open();
                return Convert.ToInt32(cmd.ExecuteScalar().ToString());
            }
            catch
            {
                return 0;
            }
            finally
            {
                _DbConnection.Close();
            }
        }

        /// <summary>
        /// Counts the number of Ignored files in this report
        /// </summary>
        /// <param name="job">The Job to report failures for</param>
        /// <returns>Returns the total number of Ignored rules</returns>
        public int IgnoredFiles(CodeAuditorDataSet.JobRow job)
        {
            // Connect to Report Database
            try
            {
                SqliteCommand cmd = CreateCommand();
                cmd.CommandType = CommandType.Text;
                // Counts distinct files with at least one ignored row for a rule ID above zero;
                // such a file may also be counted by FailedFiles.
                cmd.CommandText =
                    "SELECT COUNT(*) FROM (SELECT DISTINCT Report.FileName\r\n" +
                    "\t\t\t\t\tFROM Report \r\n" +
                    "\t\t\t\t\tWHERE IsIgnored = true\r\n" +
                    "\t\t\t\t\tAND RuleID > 0\r\n" +
                    "\t\t\t\t\tAND JobID = @JobID)";
                cmd.Parameters.AddWithValue("@JobID", job.JobID);
                
                _DbConnection.Open();
                return Convert.ToInt32(cmd.ExecuteScalar().ToString());
            }
            catch
            {
                return 0;
            }
            finally
            {
                _DbConnection.Close();
            }
        }
              
    }
}
