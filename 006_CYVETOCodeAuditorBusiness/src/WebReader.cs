/*
 * Returns the text of a resource. When the argument is an absolute URI it downloads the resource
 * through one lazily created, shared WebClient; otherwise it reads the file from disk.
 */
using System;
using System.Data.OleDb;
using System.Text;
using System.Net;
using System.IO;

namespace CYVETO.CodeAuditor.Business
{    
    /// <summary>Provides a container for reading information straight from the web</summary>
    public class WebReader
    {
        private static WebClient _Web = null;
        /// <summary>Provides a default instance of the <see cref="WebClient"/></summary>
        protected static WebClient Web
        {
            get
            {
                // Created on first use and then reused by every later read in the process.
                if (_Web == null)
                {
                    _Web = new WebClient();
                }
                return _Web;
            }
        }
        
        /// <summary>Retrieves the contents of the web url specified</summary>
        /// <remarks>This method uses <see cref="System.Uri.IsWellFormedUriString"/> to determine whether a local file<br/>
        /// should be retrieved instead.</remarks>
        /// <param name="uri">The URL of the resource to retrieve</param>
        /// <returns>The text contents of the resource</returns>
        public static string ReadUri(string uri)
        {
            // Only well-formed absolute URIs go to the network; anything else is treated as a file
            // path.
            if (Uri.IsWellFormedUriString(uri, UriKind.Absolute))
            {
                StreamReader stream = null;
                try
                {
                    // The reader detects the encoding from a byte-order mark; closing it in
                    // finally also closes the response stream, even when reading fails.
                    stream = new StreamReader(Web.OpenRead(uri));
                    return stream.ReadToEnd();
                }
                finally
                {
                    if (stream != null)
                    {
                        stream.Close();
                    }
                }
            }
            else
            {
                // Local files are decoded with the system's default ANSI code page.
                return File.ReadAllText(uri, Encoding.Default);
            }
        }
    }
}
