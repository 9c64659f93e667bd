using System;
using System.Windows.Forms;
using System.Threading;

namespace qualenex.SnippetCompiler
{
    public class StartUp
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for dialogs and
        /// clipboard use.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both handlers go in before the form is created: ThreadException covers exceptions on
            // the UI message loop, the domain handler the rest, where the process still ends after
            // reporting.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

            Application.Run(new MainForm());
        }

        static private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            HandleException(e.Exception);
        }

        static private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            HandleException((Exception)e.ExceptionObject);
        }

        static private void HandleException(Exception e)
        {
            // Only the message is shown, not the type or stack trace.
            Util.ShowErrorMessageBox("Oops.  SnippetCompiler has experienced an unhandled exception.  Please let me know at feedback@toolmaker.example.  Thanks!\n\n{0}", e.Message);
        }
    }
}
