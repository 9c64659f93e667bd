// Stand-in for Microsoft.ApplicationBlocks.ExceptionManagement.ExceptionManager (the Exception
// Management Application Block). The block published exceptions to the Windows event log; this
// stand-in publishes them to standard error, which is what a Mono run has in its place.
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.ApplicationBlocks.ExceptionManagement
{
    /// <summary>
    /// Publishes exceptions with the application's name and version, and offers handlers for the
    /// application's unhandled exceptions.
    /// </summary>
    public sealed class ExceptionManager
    {
        private ExceptionManager()
        {
        }

        /// <summary>Name written with each published exception.</summary>
        public static string ApplicationName { get; set; }

        /// <summary>Version written with each published exception.</summary>
        public static string ApplicationVersion { get; set; }

        /// <summary>
        /// Writes the exception, its inner exceptions and stack traces to standard error.
        /// </summary>
        public static void Publish(Exception exception)
        {
            if (exception == null)
                return;

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0:u} {1} {2}: exception published", DateTime.Now, ApplicationName, ApplicationVersion);
            sb.AppendLine();
            sb.Append(exception.ToString());
            Console.Error.WriteLine(sb.ToString());
        }

        /// <summary>
        /// For Application.ThreadException: publishes the exception and tells the user.
        /// </summary>
        public static void ThreadExceptionHandler(object sender, ThreadExceptionEventArgs e)
        {
            Publish(e.Exception);
            MessageBox.Show(e.Exception.Message, ApplicationName ?? Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// For AppDomain.UnhandledException: publishes the exception.
        /// </summary>
        public static void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
            Publish(e.ExceptionObject as Exception);
        }
    }
}
