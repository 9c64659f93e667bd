/*
 * Declares the enums shared across the business layer. Most members carry DisplayNameAttribute
 * labels, which DisplayConverter reads to show them; members without one are shown by their field
 * name. Where values are given explicitly, the numbers matter more than the order.
 */
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using CYVETO.CodeAuditor.Data;
using CYVETO.CodeAuditor.Common;

namespace CYVETO.CodeAuditor.Business
{
    /// <summary>
    /// Numbering starts at 1, so File is 1, Folder 2, Url 3, VSFile 4 and SingleUrl 5.
    /// </summary>
    public enum PathTypes : int { File = 1, Folder, Url, VSFile, SingleUrl };
    public enum ProjectLanguage : int {
        [DisplayName("All")] All,
        [DisplayName("Visual C#")] CSharp,
        [DisplayName("Visual Basic .NET")] VisualBasic,
        [DisplayName("Web")] Web };
    public enum ProjectType : int { 
        [DisplayName("All")] All, 
        [DisplayName("All .NET - Windows Forms and Web Forms")] AllNet, 
        [DisplayName(".NET Windows Forms")] WindowsForm, 
        [DisplayName(".NET Web Forms")] WebForm, 
        [DisplayName("Upgrading ASP .NET 1.1 to ASP .NET 2.0")] ASPNetUpgrade,
        [DisplayName("SQL Reporting Services")] SqlReportingServices,
        [DisplayName("SQL Script")] SqlScript,
        [DisplayName("Microsoft Access .mdb")] Access,
        [DisplayName("Visual Basic 6")] VB6,
    };
    public enum ProjectVersion : int{ 
        [DisplayName("All")] All, 
        [DisplayName(".NET 1.x")] NET1x, 
        [DisplayName(".NET 2.0")] NET20 };
	public enum RuleType : int
	{
		[DisplayName("Regular Expressions")] RegexRule, 
        [DisplayName("Wildcards")] WildcardRule, 
        [DisplayName("Xml Validate (using System.XML.XMLReader)")] XmlValidateRule,
        /// <summary>
        /// The snippet rule types are labelled only by language, so the same labels appear in
        /// SnippetLanguage.
        /// </summary>
        [DisplayName("Visual Basic .NET")] SnippetVisualBasicRule,
        [DisplayName("Visual C#")] SnippetCSharp,
	};
    public enum DataTableName : int { Rule, RuleTest, Job, JobRule, Path, RuleException, Report, VSProject, _zsVersion };
    /// <summary>
    /// Aborted is fixed at 0 and Successful at 1.
    /// </summary>
    public enum ExecutionResult : int { Aborted = 0, Successful = 1 };
    public enum ReportType : int { StandardReport, SummaryReport };
    /// <summary>
    /// Numbering starts at 1: Failed is 1, Passed 2 and so on up to CompilationError at 9.
    /// </summary>
    public enum RuleResultCode : int { Failed = 1, Passed, FileNotFound, FileAccessFailed, HttpFileNotFound, HttpUnknownError, FileIgnored, BailOut, CompilationError };

    /// <summary>
    /// These members use the framework DescriptionAttribute rather than DisplayNameAttribute, so
    /// DisplayConverter labels them VisualBasic and CSharp.
    /// </summary>
    public enum SnippetLanguage : int
    {
        [Description("Visual Basic .NET")]
        VisualBasic,

        [Description("Visual C#")]
        CSharp
    }
}

namespace CYVETO.CodeAuditor.Business.Rules
{
    /// <summary>
    /// The first four members replace and the last four skip, over the same four scopes from a
    /// single match to all files; values run from 0 to 7.
    /// </summary>
    public enum ReplaceModes : int
    {
        [DisplayName("In this instance")] ReplaceMatch, 
        [DisplayName("In this file")] ReplaceFile, 
        [DisplayName("In this rule")] ReplaceRule, 
        [DisplayName("In all files")] ReplaceAllFiles,
        [DisplayName("This instance")] SkipMatch,
        [DisplayName("This file")] SkipFile,
        [DisplayName("This rule")] SkipRule,
        [DisplayName("All files")] SkipAllFiles
    }

    /// <summary>
    /// All values are negative, from MaximumErrorReached at -5 to HttpError at -1.
    /// </summary>
    public enum SystemRuleId : int
    {
        MaximumErrorReached = -5,
        SkipFile = -4,
        AccessError = -3,
        FileError = -2,
        HttpError = -1,
    }
}
