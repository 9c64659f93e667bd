/*
 * Entry point that parses the command line and sets the shared unregister and silent flags. It
 * then dispatches to registration or removal and reports the outcome in a message box. Any
 * exception from that work is published through the exception manager and turned into a failure
 * message. With no arguments, or with /?, too many arguments or unknown ones, only the help text
 * is shown.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.ExceptionManagement;

namespace CYVETO.HealthAuditor.VSAddInRegistration
{
	/// <summary>
	/// Startup class
	/// </summary>
	public class Startup
	{
		/// <summary>
		/// Application has commenced.
		/// </summary>
		[STAThread]
		static void Main(string[] argv) 
		{
			// Both handlers only publish exceptions that escape the try block below, and they show
			// no message.
			Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

			if (argv.Length == 0)
			{
				showHelpMessage();
				return;
			}

			try
			{
				runCommandLine(argv);
			}
			catch (Exception ex)
			{
				ExceptionManager.Publish(ex);

				// Whichever flag was set during parsing before the exception decides whether a
				// register or unregister failure is reported.
				if (!Common.IsUnregister)
				{
					showRegisterMessage(false);
				}
				else
				{
					showUnregisterMessage(false);
				}
			}
		}

		static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			ExceptionManager.Publish(e.Exception);
		}

		static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			ExceptionManager.Publish((Exception) e.ExceptionObject);
		}

		static void runCommandLine(string[] argv)
		{
			if (argv.Length > 3)
			{
				showHelpMessage();
				return;
			}

			for (int i = 0; i <= argv.Length - 1; i++)
			{
				// Arguments are lowercased in place, so /AUTO /S matches the same as /auto /s.
				argv[i] = argv[i].ToLower();

				// /? anywhere among the arguments stops parsing and shows help, even after valid
				// arguments.
				if (argv[i] == "/?")
				{
					showHelpMessage();
					return;
				}

				// The first argument must be an IDE switch or /auto. Later ones may only be /u or
				// /s, and repeats are accepted.
				if (i == 0)
				{
					if (argv[0] != "/vs2003" && argv[0] != "/vs2005" && argv[0] != "/auto")
					{
						showHelpMessage(argv[i]);
						return;
					}
				}
				else if (argv[i] == "/u")
				{
					Common.IsUnregister = true;
				}
				else if (argv[i] == "/s")
				{
					Common.IsSilentMode = true;
				}
				else
				{
					showHelpMessage(argv[i]);
					return;
				}
			}

			// Each IDE switch goes to its own registration class; /auto picks by detection.
			switch (argv[0])
			{
				case "/vs2003":
					if (!Common.IsUnregister)
					{
						bool isSuccess = VS2003.Install();

						showRegisterMessage(isSuccess);
					}
					else
					{
						bool isSuccess = VS2003.Uninstall();

						showUnregisterMessage(isSuccess);
					}
					break;

				case "/vs2005":
					if (!Common.IsUnregister)
					{
						bool isSuccess = VS2005.Install();

						showRegisterMessage(isSuccess);
					}
					else
					{
						bool isSuccess = VS2005.Uninstall();

						showUnregisterMessage(isSuccess);
					}
					break;

				case "/auto":
					autoDetect();
					break;

				default:
					showHelpMessage();
					break;
			}
		}

		static void autoDetect()
		{
			// When registering, the add-in is installed only if the 2005 IDE is detected, yet
			// success is still reported either way. Removal runs without a detection check.
			if (!Common.IsUnregister)
			{
				bool isSuccess;
				isSuccess = true;

				if (Common.IsVS2005Installed())
				{
					isSuccess = VS2005.Install();
				}

				showRegisterMessage(isSuccess);
			}
			else
			{
				bool isSuccess = VS2005.Uninstall();

				showUnregisterMessage(isSuccess);
			}
		}

		static void showRegisterMessage(bool success)
		{
			// Silent mode hides only success messages, and errors always show.
			if (success)
			{
				if (!Common.IsSilentMode)
				{
					MessageBox.Show("Health Auditor has been registered successfully.", Common.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				MessageBox.Show("There was an error while trying to register Health Auditor.", Common.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		static void showUnregisterMessage(bool success)
		{
			if (success)
			{
				if (!Common.IsSilentMode)
				{
					MessageBox.Show("Health Auditor has been unregistered successfully.", Common.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				MessageBox.Show("There was an error while trying to unregister Health Auditor.", Common.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		static void showHelpMessage()
		{
			showHelpMessage(null);
		}

		static void showHelpMessage(string errorArgument)
		{
			string helpMessage = "You may use this command line interface to register or unregister Health Auditor.\r\n\r\nSyntax:\r\nCYVETO.HealthAuditor.VSAddInRegistration.exe (/vs2005 | /auto) [Options]\r\n\r\nArguments:\r\n    /vs2005: Register or unregister Health Auditor for Visual Studio 2005.\r\n    /auto: Auto detect installed Visual Studio version and register or unregister Health Auditor accordingly.\r\nOptions: (Optional)\r\n    /u: Unregister Health Auditor\r\n    /s: Silent mode. Prevents displaying of success messages\r\n\r\nExample:\r\nCYVETO.HealthAuditor.VSAddInRegistration.exe /auto /s\r\n";
			
			if (errorArgument != null)
			{
				// The unknown argument appears already lowercased.
				helpMessage = "Syntax error: " + errorArgument + " is an unknown argument.\n\n" + helpMessage;
			}

			MessageBox.Show(helpMessage, Common.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
	}
}
