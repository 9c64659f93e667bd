/*
 * Subclasses HttpApplication for site-wide events; the constructor runs InitializeComponent, and
 * every application, session, request, authentication and error handler below is empty.
 */
namespace ASPMigrationa
{

    public partial class Global : System.Web.HttpApplication
    {

        public Global()
        {
            InitializeComponent();
        }
        /// <summary>
        /// ASP.NET binds these handlers by method name, so renaming one silently stops it from
        /// running.
        /// </summary>
        public void Application_Start(object sender, System.EventArgs e)
        {
        }

        public void Session_Start(object sender, System.EventArgs e)
        {
        }

        public void Application_BeginRequest(object sender, System.EventArgs e)
        {
        }

        public void Application_AuthenticateRequest(object sender, System.EventArgs e)
        {
        }

        public void Application_Error(object sender, System.EventArgs e)
        {
        }

        public void Session_End(object sender, System.EventArgs e)
        {
        }

        public void Application_End(object sender, System.EventArgs e)
        {
        }
    }


}
