/*
 * Finds the .NET SDK Bin folder from an installation-root value under
 * HKLM\SOFTWARE\Microsoft\.NETFramework and reports whether one was found. The other analyzers use
 * this path to locate ildasm and to build the metrics tool's arguments.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;

namespace CYVETO.HealthAuditor.ProjectAnalyzer
{
    public class Core
    {
        public Core()
        {
        }

        public bool IsSDKInstalled()
        {
            // GetSDKPath reads the registry on every access, so this check reads it twice; an
            // empty path means no SDK.
            return ! ( GetSDKPath == null || GetSDKPath == string.Empty );
        }


        /// <summary>
        /// The .NET SDK Bin directory on the local machine.
        /// </summary>
        public static String GetSDKPath
        {
            get
            {
                String sdkPath = string.Empty;

                sdkPath = Core.readRegistry( Registry.LocalMachine, @"SOFTWARE\Microsoft\.NETFramework", "sdkInstallRootv1.1" );

                // Example: a root of C:\SDK\ yields C:\SDK\Bin, while a missing or empty value
                // yields an empty string, never null.
                if ( ! string.IsNullOrEmpty( sdkPath ) )
                    // Return Bin For Some Reason,
                    // Has To Exist As SDK Exists
                    // With IldAsm.exe
                    return Path.Combine( sdkPath, "Bin" );
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns empty when the key is missing or when one of the two caught exceptions occurs,
        /// and otherwise returns the raw value. Registry value names are case-insensitive, so
        /// upper-casing the name still finds the value, and a missing value comes back as null.
        /// </summary>
        private static string readRegistry( RegistryKey baseRegistry, string subKey, string keyName )
        {
            try
            {
                RegistryKey root = baseRegistry;
                // OpenSubKey opens the key read-only and returns null when the key is absent,
                // which the next line handles.
                using ( RegistryKey appRootRegKey = root.OpenSubKey( subKey ) )
                {
                    /* if AppRoot entry was not found */
                    if ( appRootRegKey == null ) return string.Empty;

                    /* get root dir */
                    return (string) appRootRegKey.GetValue( keyName.ToUpper() );
                }

            }
            catch ( ObjectDisposedException ex )
            {
                // The error is shown to the user, and control then falls through to the
                // empty-string return.
                MessageBox.Show( ex.ToString(), "CYVETO Health Auditor", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
            catch ( System.Security.SecurityException ex )
            {
                MessageBox.Show( ex.ToString(), "CYVETO Health Auditor", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }

            /* if something went wrong, return empty string */
            return string.Empty;
        }
    }
}
