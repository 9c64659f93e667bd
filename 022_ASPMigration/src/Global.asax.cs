/*
 * ASP.NET binds these handlers to application, session and request events by their names; every
 * body is empty, so each event keeps the platform's default behaviour.
 */
using System;
using System.Web;
using System.Web.SessionState;

namespace ASPMigration
{
    public partial class Global : System.Web.HttpApplication
    {
        public Global()
        {
            InitializeComponent();
        }

        public void Application_Start(Object sender, EventArgs e)
        {
        }

        public void Session_Start(Object sender, EventArgs e)
        {
        }

        public void Application_BeginRequest(Object sender, EventArgs e)
        {
        }

        public void Application_AuthenticateRequest(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Nothing here clears or handles the error, so ASP.NET reports unhandled errors in its
        /// usual way.
        /// </summary>
        public void Application_Error(Object sender, EventArgs e)
        {
        }

        public void Session_End(Object sender, EventArgs e)
        {
        }

        public void Application_End(Object sender, EventArgs e)
        {
        }
    }
}
