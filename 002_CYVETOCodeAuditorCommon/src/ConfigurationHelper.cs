/*
 * Loads a project settings file into a shared args dataset and writes that dataset back out as
 * XML. Loading first trial-reads the file into a throwaway dataset, so a bad file is rejected
 * before the caller's dataset is cleared.
 */
using System;
using System.Configuration;
using System.IO;
using CYVETO.CodeAuditor.Data;


namespace CYVETO.CodeAuditor.Common
{
    public class ConfigurationHelper
    {
        public ConfigurationHelper()
        { }

        public static void WriteToFile(CodeAuditorArgsDataSet ds,String path)
        {
            ds.WriteXml(path);
        }

        public static void ConfigurationDataSet(string filePath, CodeAuditorArgsDataSet CaDs)
        {
            // A missing file is ignored, and CaDs is left untouched.
            if (File.Exists(filePath))
            {
                try
                {
                    // A file counts as a project file only if it yields at least one Args row. Any
                    // failure in this block, including this check, is rethrown as the
                    // schema-mismatch exception below.
                    CodeAuditorArgsDataSet checkDs = new CodeAuditorArgsDataSet();
                    checkDs.ReadXml(filePath);
                    if(checkDs.Args.Count == 0)
                    { throw new ApplicationException("Configuration File Error: Invalid project file."); }

                    CaDs.Clear(); //Reset existing data first
                    string codeAuditorArgsContent = File.ReadAllText(filePath);
                    // The next line replaces email tag because default dataset is automatically generate "Email" tag which causes conflicts.
                    codeAuditorArgsContent = codeAuditorArgsContent.Replace("<Email>", "<ShouldSendEmail>");
                    codeAuditorArgsContent = codeAuditorArgsContent.Replace("</Email>", "</ShouldSendEmail>");
                    CaDs.ReadXml(new StringReader(codeAuditorArgsContent));
                    // Guarantees one EmailDetails row with blank strings and false flags, so row
                    // zero exists after every successful load.
                    if (CaDs.EmailDetails.Rows.Count == 0)
                    {
                        CaDs.EmailDetails.AddEmailDetailsRow("", "", "", "", "", false, "", "", false);
                    }
                }
                catch
                {
                    throw new ApplicationException("Configuration File Error: Settings file schema not match. Please run CYVETO Code Auditor and create .TorteRia file again.");
                }
            }
        }
    }
}
