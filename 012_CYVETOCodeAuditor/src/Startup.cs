/*
 * Decides at startup whether to open the wizard or run one scan silently, then runs that path and
 * returns 0 on success and -1 on any failure. Main installs the exception handlers, checks the
 * setting and database files, and calls ParseApplicationArguments to set the application's
 * RunType. With no arguments, or a config file as the first argument, the welcome form and its
 * message loop start. Otherwise CommandLineArgs turns the switches (and any setup file) into a job
 * name, folder, database and report options. RunCommandLine then runs that job and writes the
 * report. Errors reach the user through WriteError, on the error output and, in a desktop
 * session, in a message box; /? answers with the usage text the same way.
 */
namespace CYVETO.CodeAuditor
{
	using System;
	using System.IO;
	using System.Windows.Forms;
	using System.Text.RegularExpressions;

	using CYVETO.Framework.WindowsUI;

	using CYVETO.CodeAuditor.Business;
	using CYVETO.CodeAuditor.Common;
	using CYVETO.CodeAuditor.WindowsUI;
	using CYVETO.CodeAuditor.Data;

	using Microsoft.ApplicationBlocks.ExceptionManagement;

	using Path = CYVETO.CodeAuditor.Business.Path;


	/// <summary>
	/// Entry point of the application.
	/// </summary>
	public sealed class Startup
	{
		#region Command line usage

		private class CommandLineArgs
		{
			/// <summary>
			/// Parse and ParseSetup fill these fields; a null or empty string means the option was
			/// not given, and the code that reads them tests for that.
			/// </summary>
			private bool _shouldSendEmail;
			private string _reportPath;
			private string _directoryToScan;
			private string _jobName;
			private string _databasePath;

			public bool ShouldSendEmail
			{
				get{ return _shouldSendEmail;}
                set { _shouldSendEmail = value; }
			}

            public string ReportPath
            {
                get { return _reportPath; }
                set { _reportPath = value; }
            }

			public string DirectoryToScan
			{
				get{ return _directoryToScan;}
                set { _directoryToScan = value; }
            }

            public string JobName
            {
                get { return _jobName; }
                set { _jobName = value; }
            }

            public string DatabasePath
            {
                get { return _databasePath; }
                set { _databasePath = value; }
            }

			public bool Parse(string[] args, out string error)
			{
				error = "";
				RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture;
				// Each switch is "/" plus a name made of word characters or "?", then an optional
				// ":" and a value that runs to the end of the argument. For example,
				// "/job:Nightly" gives name "job" and value "Nightly", and "/email" gives an empty
				// value.
				Regex r = new Regex(@"/(?<name>[\w?]+)(?::(?<value>.*))?", options);
				
				// parse each argument
				for (int i = 0; i < args.Length; i++)
				{
					// match the argument
					Match m = r.Match(args[i]);

					if (m.Success)
					{
						// get the name and value of the argument
						string argName = (m.Groups["name"]==null? string.Empty:m.Groups["name"].Value);
						string argValue = (m.Groups["value"]==null? string.Empty:m.Groups["value"].Value);

						// Switches apply left to right, and a later one overwrites an earlier one.
						// Parsing stops at the first invalid switch, and its message is returned
						// in error.
						switch(argName.ToLower())
						{
							case "reportpath":
								// set report directory
								if (!ValidateDirectoryPath(argName, argValue, out error))
								{
									return false;
								}
								ReportPath = argValue;
								break;
							case "email":
								// email report
								ShouldSendEmail = true;
								break;
							case "directorytoscan":
								// scan directory
								if (!ValidateDirectoryPath(argName, argValue, out error))
								{
									return false;
								}
								DirectoryToScan = argValue;
								break;
							case "job":
								// specific job
								JobName = argValue;
								break;
                            case "database":
                                // custom database
                                if (!ValidateFilePath(argName, argValue, out error))
                                {
                                    return false;
                                }
                                DatabasePath = argValue;
                                break;
							case "setup":
								// specific setup
								if (!ValidateFilePath(argName, argValue, out error))
								{
									return false;
								}

								// The setup file always sets JobName and ShouldSendEmail, so it
								// overwrites "/job" or "/email" given before it. Switches after it
								// override the file.
								if (!ParseSetup(argValue, out error))
								{
									return false;
								}
								break;
							case "?":
								// Usage
								error = Messages.Usage;
								return false;
							default:
								error = string.Format("{0} - Unrecognized command line switch.",args[i]);
								return false;
						}
					}
					else
					{
                        error = string.Format("The arguments are not correct. Please use /? to know more detail.");
						return false;
					}
				}
				return true;
			}

			// check and fill invalid setting
			public bool ParseSetup(string setupPath, out string error)
			{
				error = "";

				// fill seteing args data set
				CodeAuditorConfiguration.CodeAuditorSettingDataSet = new CodeAuditorArgsDataSet();
				// This replaces the shared settings data set, so other code reading
				// CodeAuditorConfiguration sees this file's values from now on.
				CodeAuditorConfiguration.CodeAuditorSettingDataSet.ReadXml(setupPath);

				// fill setting data
				if (CodeAuditorConfiguration.CodeAuditorSettingDataSet.Args.Count > 0)
				{
					// Only the first Args row is used. A file with no rows leaves every field
					// unchanged and still returns true.
					CodeAuditorArgsDataSet.ArgsRow args = CodeAuditorConfiguration.CodeAuditorSettingDataSet.Args[0];
					JobName = args.Job;
					ShouldSendEmail = args.ShouldSendEmail;
					
					// check directory to scan
					if (!string.IsNullOrEmpty(args.DirectoryToScan))
					{
						if (ValidateDirectoryPath("DirectoryToScan", args.DirectoryToScan, out error))
						{
							DirectoryToScan = args.DirectoryToScan;
						}
						else
						{
							return false;
						}
					}

					// Unlike the "/reportpath" switch, which rejects a missing folder, a report
					// folder named in the setup file is created when it does not exist.
					if (args.ReportPath.Length > 0)
					{
						if (!Directory.Exists(args.ReportPath))
						{
							Directory.CreateDirectory(args.ReportPath);
						}
						ReportPath = args.ReportPath;
					}					

					// check database
					if (args.DbPath.Length > 0)
					{
						if (ValidateFilePath("Database", args.DbPath, out error))
						{
							DatabasePath = args.DbPath;
						}
						else
						{
							return false;
						}
					}
				}

				return true;
			}

			// check the existence of directory
			private bool ValidateDirectoryPath(string argName, string argValue, out string error)
			{
				if (Directory.Exists(argValue))
				{
					error = "";
					return true;
				}

				// argName is used as typed, so "/ReportPath:C:\x" gives "ReportPath directory
				// 'C:\x' not found."
				error = string.Format("{0} directory '{1}' not found.", argName, argValue);
				return false;
			}

			// check the existence of a file
			private bool ValidateFilePath(string argName, string argValue, out string error)
			{
				if (File.Exists(argValue))
				{
					error = "";
					return true;
				}
				error = string.Format("{0} file '{1}' not found.", argName, argValue);
				return false;
			}
		}
		#endregion

		/// <summary>
		/// Main entry point for the application.
		/// </summary>
		[STAThread]
        public static int Main(string[] args)
        {			
			//Setup Exception Management
			ExceptionManager.ApplicationName = Application.ProductName;
			// These handlers are registered first, so failures in the later setup steps are also
			// routed to the exception manager.
			ExceptionManager.ApplicationVersion = Application.ProductVersion;
			Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(ExceptionManager.ThreadExceptionHandler);
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(ExceptionManager.UnhandledExceptionHandler);

			
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			if (!Settings.Default.Upgraded)
			{
				// Upgrade runs only while the Upgraded setting is false.
				Settings.Default.Upgrade();
				Settings.Default.Save();
			}

			try
			{
				// Only access-denied failures from these checks are caught here; they end the run
				// with -1.
				CommHelper.checksSettingFile();
				CommHelper.checksDatabaseFile();
			}
			catch (UnauthorizedAccessException ex) 
			{
				WriteError("{0}", ex.Message);
				return -1;
			}

            // Run the application
            var app = CodeAuditorApplication.Instance;
            bool isInteractive = false;
            try
            {
                // Apply command line arguments
                ParseApplicationArguments(app, args);
                // A config file given as the first argument (ProjectFile) also opens the wizard.
                // Only CommandLine, meaning plain switches, runs silently.
                switch (app.RunType)
                {
                    case RunType.CommandLine:
                        isInteractive = false;
                        break;
                    case RunType.ProjectFile:
                    case RunType.WindowsApplication:
                        isInteractive = true;
                        break;
                }
            }
            catch (ArgumentException ex)
            {
                // HelpFormat appends "(/? for help)" to the message.
                WriteError(Messages.HelpFormat, ex.Message);
                return -1;
            }            
			
            return isInteractive
                ? RunInteractive(app)
                : RunCommandLine(app, args);
        }

		/// <summary>
		/// Write the error to the error output, and display it as a message box if there is an
		/// interactive session
		/// </summary>
		private static void WriteError(string format, params object[] args)
		{
			// The message is built even when no box can be shown, so callers must pass a format
			// whose placeholders match args.
			string message = string.Format(format, args);
			Console.Error.WriteLine(message);

			// If there is an interactive session, display error box
			if (Environment.UserInteractive)
			{
				MessageBoxHelper.ShowError(null, message);
			}
		}

		/// <summary>
		/// Parse the command line arguments passed to the application
		/// </summary>
		private static void ParseApplicationArguments(CodeAuditorApplication application, string[] args)
		{
			// If there are no arguments, show the splash screen
			if (args.Length == 0)
			{
				// With no arguments, the splash screen and wizard are shown.
				application.RunType = RunType.WindowsApplication;
				return;
			}

			// Load config file
			if (File.Exists(args[0]))
			{
				// Load application from config file
				string configPath = args[0];
				application.RunType = RunType.ProjectFile;				
				// The config is loaded before CustomDbPath is read, because that value comes from
				// the config just loaded.
				application.LoadConfig(configPath);

				// Check if specify an custom db in the setting file
				string customDbPath = CodeAuditorConfiguration.Instance.CustomDbPath;

                // Load custom database
				application.ReloadDatabase(customDbPath);
			}
			else
			{
				// No file as first argument, so use command line syntax
				application.RunType = RunType.CommandLine;
			}
		}

		/// <summary>
		/// Run an interactive session
		/// </summary>
        private static int RunInteractive(CodeAuditorApplication application)
		{
			// The welcome form is centred in the primary screen's working area. For example, a
			// width of 1920 and a form width of 600 give X = 660.
			Form01WelcomeForm form = Form01WelcomeForm.GetForm01WelcomeForm;

			// Center the form
			form.Location = new System.Drawing.Point((Screen.PrimaryScreen.WorkingArea.Width - form.Width) / 2, 
                (Screen.PrimaryScreen.WorkingArea.Height - form.Height) / 2);

			// Show the form
			form.Show();

			// Log application start
			UsageLoggingHelper.LogApplicationStart(application.RunType, !application.IsRegistered);

			// Process events
			Application.Run();
			// Application.Run() without a form keeps the loop alive until the application exits
			// it, so closing the welcome form alone does not return here.
			return 0;
		}

		/// <summary>
		/// Run a silent session directly to generate the report and exit
		/// </summary>
        private static int RunCommandLine(CodeAuditorApplication application, string[] args)
		{	
			// parse the command line arguments
			string errorMessage;
			CommandLineArgs commandLineArgs = new CommandLineArgs();
			bool reportStatus = false;
			
			// Switches are checked before the edition check, so a bad switch is reported even on
			// an unregistered copy.
			if (!commandLineArgs.Parse(args, out errorMessage))
			{
                WriteError(Messages.HelpFormat, errorMessage);
                return -1;
			}

			// Command line execution is not supported in the free edition
			if (!application.IsRegistered)
			{
				// This warning is shown directly, not through WriteError, so it appears even when
				// there is no interactive session.
				MessageBoxHelper.ShowWarning(null, 
				"Command line is not supported in this free edition of Code Auditor." + Environment.NewLine + 
				"Please register Code Auditor to enable this feature.",
				"CYVETO Code Auditor");
				return -1;
			}

			// custom DB specified In command line
			if (!string.IsNullOrEmpty(commandLineArgs.DatabasePath))
			{
				// A database given by switch or setup file replaces the one loaded at startup,
				// before the job list is read from it.
				application.ReloadDatabase(commandLineArgs.DatabasePath);
			}

			// list all the job
			JobCollection jobList = JobCollection.GetJobList();
			
            // Loop through the jobs in the job list
			Job job = null;
			foreach (Job currentJob in jobList)
			{
				// Names are compared exactly and case-sensitively, and the first match wins.
				// Without "/job", JobName is null.
				if (currentJob.JobName == commandLineArgs.JobName)
				{
					job = currentJob;
					break;
				}
			}

			if (job == null)
			{
				WriteError(Messages.HelpFormat, string.Format("Job with name '{0}' not found.", commandLineArgs.JobName));
                return -1;
			}

			// Disable all the paths, and add the directory to be scanned
			if (!string.IsNullOrEmpty(commandLineArgs.DirectoryToScan))
			{
				// When a folder is given, every saved path is disabled, so only the new directory
				// is scanned.
				foreach (Path path in job.Paths)
				{
					path.Enabled = false;
				}
			}

			// If a user specifies a directory to scan choose that
			if (!string.IsNullOrEmpty(commandLineArgs.DirectoryToScan))
			{
				// The new path is created through the job and given the folder as its location.
				Path path = Path.CreateNew(job);
				path.PathType = PathTypes.Folder;
				path.PathLocation = commandLineArgs.DirectoryToScan;
			}

			// And finally execute the job and find all the rules that need fixing!!
			JobResult jobResult = job.Execute();
			// An aborted scan returns -1 without a message or a report.
			if (jobResult.Aborted)
			{
				return -1;
			}

			// generate report
			ReportController reportController = new ReportController(jobResult);
			
			// set output directory if specified
			if (!string.IsNullOrEmpty(commandLineArgs.ReportPath))
			{
				reportController.ReportDirectory = commandLineArgs.ReportPath;
			}

			int returnCode;
			try
			{
				// The report layer also gets the folder as a one-item array, but only when a
				// folder was given.
				if (commandLineArgs.DirectoryToScan != null && commandLineArgs.DirectoryToScan.Length > 0)
					ReportFactory.DirectoryToScan = new string[]{commandLineArgs.DirectoryToScan}; 
				// ShouldSendEmail decides whether the command-line report is also emailed.
				reportController.GenerateReport(ReportType.StandardReport, commandLineArgs.ShouldSendEmail, 
					out reportStatus);
				returnCode = 0;
			}
			catch (IOException)
			{
                string errorMsg = "The new report could not be created because the existing report ({0}) is locked by another application.";
                // GetReportPath(true) names the existing report file in the message.
                WriteError(errorMsg, reportController.GetReportPath(true));
				returnCode = -1;
			}
			catch (UnauthorizedAccessException )
			{
                string errorMsg = "The new report could not be created because the existing report ({0}) is set as read-only.";
                WriteError(errorMsg, reportController.GetReportPath(true));
				returnCode = -1;
			}
            catch (ApplicationException ex)
            {
                WriteError(ex.Message);
                returnCode = -1;
            }
			catch
			{
				// Any other failure ends the run with -1 and no message.
				returnCode = -1;
			}

			return returnCode;
		}
	}
}
