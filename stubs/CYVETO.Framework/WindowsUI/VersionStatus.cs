// Stand-in for CYVETO.Framework.WindowsUI.VersionStatus (the maker's shared framework). The real
// control asked the maker's download web service whether a newer version exists; update checks
// never reach the network here, so it shows the running version and that no check was made.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CYVETO.Framework.WindowsUI
{
    /// <summary>
    /// Shows the product's version status.
    /// </summary>
    public class VersionStatus : Label
    {
        /// <summary>Product families the download service knows.</summary>
        public enum prodType
        {
            CYVETOEngineer
        }

        public VersionStatus()
        {
            Text = "Version " + Application.ProductVersion;
        }

        /// <summary>The product's ID at the download service.</summary>
        [DefaultValue(null)]
        public string ProductDownloadID { get; set; }

        public prodType ProductType { get; set; }

        /// <summary>Address of the download service; not called.</summary>
        [DefaultValue(null)]
        public string ProductWebServiceURL { get; set; }
    }
}
