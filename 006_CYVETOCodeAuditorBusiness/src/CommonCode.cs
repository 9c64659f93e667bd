/*
 * Shared helpers for the scanner: wildcard file filters checked against paths, a URL test that can
 * report problems to the user in message boxes, and access to the expression for projects in a
 * solution. A filter list is split into entries, each entry becomes a regex anchored at the end,
 * and the first entry that matches decides the outcome. A leading minus marks an entry as an
 * exclusion.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Net;
using System.IO;
using CYVETO.Framework.WindowsUI;

namespace CYVETO.CodeAuditor.Business
{
    /// <summary>Provides common testing functionality for the Code Auditor</summary>
    public static class CommonCode
    {
        /// <summary>A list of delimiters which can be used to csv filter values (;,)</summary>
        public static readonly char[] FilterSeperator = new char[] { ';', ',' };
        
        /// <summary>Checks a ';' separated list of filters against the value of <paramref name="filePath"/>.</summary>
        /// <param name="filters">A ';' separated list of filters to apply</param>
        /// <param name="filePath">The path of the file to do a test on</param>
        /// <returns>True if the file passes the filters</returns>
        public static bool CheckFilters(string filters, string filePath)
        {
            // Splits on both ';' and ',', so "*.cs,*.vb" and "*.cs;*.vb" mean the same.
            return CheckFilters(filters.Split(CommonCode.FilterSeperator), filePath);
        }

        /// <summary>Checks the value of <paramref name="filePath"/> against
        /// a set of regular expressions for a match.</summary>
        /// <param name="filters">A set of regular expressions for test against</param>
        /// <param name="filePath">The path of the file to do a test on</param>
        /// <returns>True if the file passes the filters</returns>
        /// <remarks>The match is case insensitive!</remarks>
        public static bool CheckFilters(string[] filters, string filePath)
        {
            // Order matters: with -*.Designer.cs;*.cs a designer file is rejected because the
            // exclusion matches first, while *.cs;-*.Designer.cs accepts it.
            foreach (string rawFilter in filters)
            {
                string filter = rawFilter.Trim();
                // After trimming, a leading minus turns the entry into an exclusion; a lone minus
                // or a blank entry is skipped.
                bool isExclude = filter.StartsWith("-");
                if (isExclude)
                    filter = filter.Remove(0, 1);

                if (filter.Length > 0)
                {
                    if (CheckFilter(filter, filePath))
                    {
                        return !isExclude;
                    }
                }
            }

            // A path that matches no entry fails, so an empty list rejects every path.
            return false;
        }

        /// <summary>Checks the value of <paramref name="filePath"/> against
        /// a regular expression for a match.</summary>
        /// <param name="filter">A regular expression to test against</param>
        /// <param name="filePath">The path of the file to do a test on</param>
        /// <returns>True if the file passes the filter</returns>
        /// <remarks>The match is case insensitive!</remarks>
        public static bool CheckFilter(string filter, string filePath)
        {
            StringBuilder regex = new StringBuilder(filter);
            regex.Replace("\\", "\\\\");
            // Dots are escaped before stars are expanded; in the other order the dot inside each
            // ".*" would also be escaped.
            regex.Replace(".", "\\.");
            regex.Replace("*", ".*");
            regex.Replace("+", "\\+");
            regex.Replace("$", "\\$");
            regex.Append("$");

            // A new Regex is built on every call, and a pattern that still fails to parse throws
            // an ArgumentException.
            Regex engine = new Regex(regex.ToString(), RegexOptions.IgnoreCase);
            return engine.Match(filePath).Success;
        }

        /// <summary>Checks whether the given URL is real or not.</summary>
        /// <param name="URL">The string to check</param>
        /// <param name="errMsg">out errMsg (if any)</param>
        /// <param name="isSilence">bool the test is silence or not</param>
        public static bool CheckURL(string URL, ref string errMsg, bool isSilence)
        {
            errMsg = string.Empty;
            //if the URL is empty, return false
            if (URL == "")
            {
                // An empty string returns false with no message and no error text.
                return false;
            }
            HttpWebRequest request;
            try
            {
                // This only creates the request; a failure at this stage shows a message unless
                // silent and leaves errMsg empty.
                request = (HttpWebRequest)WebRequest.Create(URL);
            }
            catch (NotSupportedException nse)
            {
                if (isSilence == false)
                {
                    MessageBoxHelper.ShowError(null, nse.Message);
                }
                return false;
            }
            catch (ArgumentNullException ane)
            {
                if (isSilence == false)
                {
                    MessageBoxHelper.ShowError(null, ane.Message);
                }
                return false;
            }
            catch (System.Security.SecurityException se)
            {
                if (isSilence == false)
                {
                    MessageBoxHelper.ShowError(null, se.Message);
                }
                return false;
            }
            catch (UriFormatException ure)
            {
                if (isSilence == false)
                {
                    MessageBoxHelper.ShowError(null, ure.Message);
                }
                return false;
            }

            // In silent mode a URL that merely parses counts as valid, and no request is sent.
            if (isSilence) { return true; }

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Uses the system default proxy with the current user's credentials.
                request.Proxy = System.Net.WebProxy.GetDefaultProxy();
                if (request.Proxy != null)
                {
                    request.Proxy.Credentials = CredentialCache.DefaultCredentials;
                }
                // Reads the whole body to confirm that the server answered, then discards the
                // content.
                using (WebResponse response = request.GetResponse())
                using (StreamReader objStream = new StreamReader(response.GetResponseStream()))
                {
                    objStream.ReadToEnd();
                    objStream.Close();
                }
                if (isSilence == false)
                {
                    // The message title shows the product name and the first two parts of its
                    // version, e.g. 1.2 for 1.2.3.4.
                    MessageBox.Show("Test was successful.",
                    Application.ProductName + " " + new Version(Application.ProductVersion).ToString(2),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (UriFormatException ufe)
            {
                if (isSilence == false)
                {
                    MessageBox.Show("The URL format is invalid.\n" + ufe.Message,
                        Application.ProductName + " " + new Version(Application.ProductVersion).ToString(2),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                errMsg = "The URL format is invalid.\n" + ufe.Message;
                return false;
            }
            catch (WebException we)
            {
                // Protocol errors, such as an HTTP error status, get their own message, and every
                // other status is reported by name; both cases return false with errMsg set.
                switch (we.Status)
                {
                    case WebExceptionStatus.ProtocolError:
                        errMsg = "There was a protocol error when trying to test this URL, the problem was:\n" + we.Message +
                            "\nNote, this may be a no index warning and hence not an issue.";
                        if (isSilence == false)
                        {
                            MessageBox.Show(errMsg,
                                Application.ProductName + " " + new Version(Application.ProductVersion).ToString(2),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        break;
                    default:
                        errMsg = "There was a problem when trying to test this URL, the returned status was:\n\"" +
                            we.Status + "\"";
                        if (isSilence == false)
                        {
                            MessageBox.Show(errMsg,
                                Application.ProductName + " " + new Version(Application.ProductVersion).ToString(2),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        break;
                }
                return false;
            }
            finally
            {
                // Restores the cursor whether the test passed or failed.
                Cursor.Current = Cursors.Default;
            }
            return true;
        }


        /// <summary>Gets the expression to retrieve projects from a visual studio solution file</summary>
        public static string GetProjectsInSolutionRegex
        {
            // Delegates to RegularExpression.GetProjectsInSolution.
            get { return RegularExpression.GetProjectsInSolution; }
        }



    }

}
