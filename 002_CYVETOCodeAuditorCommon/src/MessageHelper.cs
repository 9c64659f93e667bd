/*
 * Builds a display title from the entry assembly's identity and runtime version, for use in
 * message boxes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace CYVETO.CodeAuditor.Common
{
    /// <summary>
    /// Application name and version helpers.
    /// </summary>
    public class MessageHelper
    {
        public MessageHelper()
        { }

        /// <summary>
        /// To get the application Name and Version
        /// It could be used to display a message box
        /// </summary>
        public static String ApplicationName
        {
            get
            {
                // Returns the entry assembly's full display name, which carries its version,
                // culture and public key token, not just the product name.
                Assembly asm = Assembly.GetEntryAssembly();
                string ProductName = Application.ProductName;
                return asm.FullName;
            }
        }
        
        /// To get the runtime version of the application
        /// It could be used to display a message box
        public static String ApplicationVersion
        {
            get 
            {
                Assembly asm = Assembly.GetEntryAssembly();
                // This is the runtime version the assembly was built against, not the product's
                // own version.
                return asm.ImageRuntimeVersion;
            }
        }

        /// To get the application Name and Version
        public static String ApplicationTitle
        {
            get
            {
                // Joins the two values above with a single space.
                return ApplicationName + " " + ApplicationVersion;
            }
        }

        private static string getVersion(string str)
        {
            return string.Empty;
        }
    }
}
