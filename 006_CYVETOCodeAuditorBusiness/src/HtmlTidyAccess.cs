/*
 * Runs the configured external validator on one file and keeps the text it writes to standard
 * error and its exit code. Empty settings are replaced by defaults, Tidy.exe in the application
 * folder and the arguments -q %s, and these defaults are written back into the configuration. When
 * the executable does not exist, StartTidy returns without running anything, leaving ResultText
 * null and ResponseCode 0.
 */
using System;
using System.IO;
using System.Diagnostics;
using CYVETO.CodeAuditor.Common;

namespace CYVETO.CodeAuditor.Business
{
	public class HtmlTidyAccess
	{
		// ReSharper disable InconsistentNaming
		protected string m_sResultText;
		protected int m_iResponseCode;
		protected string m_sFilename;
		// ReSharper restore InconsistentNaming

		public HtmlTidyAccess (string sFilename)
		{
			m_sFilename = sFilename;
		}

		public void StartTidy()
		{
    	    using (Process proc = new Process())
			{
			string strPath = AppDomain.CurrentDomain.BaseDirectory;
			string strExe  = CodeAuditorConfiguration.Instance.ValidatorExecutable;

			if(strExe.Length == 0)
			{
				strExe = System.IO.Path.Combine(strPath, @"Tidy.exe");
				CodeAuditorConfiguration.Instance.ValidatorExecutable = strExe;
			}
			
			string strArgs = CodeAuditorConfiguration.Instance.ValidatorArguments;

			if(strArgs == "")
			{
				strArgs = "-q %s";
				CodeAuditorConfiguration.Instance.ValidatorArguments = strArgs;
			}

			if (!File.Exists(strExe))
			{
				return;
			}

			proc.StartInfo                         = new ProcessStartInfo();
			proc.StartInfo.FileName				   = strExe;
			// Each %s becomes the quoted file name, so -q %s with C:\a b.htm gives -q "C:\a b.htm"
			// and names with spaces stay one argument.
			proc.StartInfo.Arguments			   = strArgs.Replace("%s", "\"" + m_sFilename + "\"");;
			proc.StartInfo.RedirectStandardError   = true;
			proc.StartInfo.UseShellExecute         = false;
			proc.StartInfo.CreateNoWindow          = true;
			proc.Start();

			// Standard error is read to its end before waiting, so the child process cannot stall
			// on a full pipe while this method waits.
			StreamReader tidyOutput = proc.StandardError;
			m_sResultText	        = tidyOutput.ReadToEnd();
			proc.WaitForExit(1000);
			m_iResponseCode         = proc.ExitCode;
			}
		}


		public string ResultText
		{
			get
			{
				return m_sResultText;
			}
		}

		public int ResponseCode
		{
			get
			{
				return m_iResponseCode;
			}
		}
	}
}
