-- The Code Auditor rules database, TorteRia2000.mdb: an SQLite file under the name the code uses.
-- The build runs this script through sqlite3 into bin/TorteRia2000.mdb.
--
-- Yes/No columns keep their Jet behaviour: a NULL written to them is stored as 0 (No).
-- Report rows are numbered by the database; every other key is given by the application.
-- Dates are written as 'yyyy-MM-dd HH:mm:ss', the form in which the application writes them back:
-- its saves find a row by comparing every column.

PRAGMA encoding = 'UTF-8';

BEGIN TRANSACTION;

CREATE TABLE [Job] (
    JobID INT NOT NULL PRIMARY KEY,
    JobName TEXT,
    JobNote TEXT,
    ProjectType SMALLINT,
    ProjectLanguage SMALLINT,
    ProjectVersion SMALLINT,
    IsShowNote BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    DateCreated DATETIME,
    EmpCreated TEXT,
    DateUpdated DATETIME,
    EmpUpdated TEXT,
    EmailXml TEXT,
    MaximumErrors INT
);

CREATE TABLE [Rule] (
    RuleID INT NOT NULL PRIMARY KEY,
    RuleName TEXT,
    ProjectType SMALLINT,
    ProjectLanguage SMALLINT,
    ProjectVersion SMALLINT,
    SearchString TEXT,
    RuleType INT,
    FileFilter TEXT,
    ShouldExist BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    CheckWhat SMALLINT,
    RuleNote TEXT,
    ShouldReplace BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    ReplaceString TEXT,
    ReplaceMode SMALLINT,
    TotalFileScanned INT,
    TotalTimeTaken INT,
    DateCreated DATETIME,
    EmpCreated TEXT,
    DateUpdated DATETIME,
    EmpUpdated TEXT,
    RuleURL TEXT,
    ErrorMessage TEXT
);

CREATE TABLE [RuleTest] (
    RuleTestID INT NOT NULL PRIMARY KEY,
    RuleID INT,
    Enabled BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    TestCaseName TEXT,
    TestCase TEXT,
    ShouldPass BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    DateCreated DATETIME,
    EmpCreated TEXT,
    DateUpdated DATETIME,
    EmpUpdated TEXT
);

CREATE TABLE [JobRule] (
    JobRuleID INT NOT NULL PRIMARY KEY,
    RuleID INT,
    JobID INT,
    IsEnabled BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    JobRuleNote TEXT,
    DateCreated DATETIME,
    EmpCreated TEXT,
    DateUpdated DATETIME,
    EmpUpdated TEXT
);

CREATE TABLE [Path] (
    PathID INT NOT NULL PRIMARY KEY,
    PathLoc TEXT,
    PathType SMALLINT,
    ShouldSearchSubfolders BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    PathEnabled BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    RootUrl TEXT,
    PathException TEXT,
    JobID INT
);

CREATE TABLE [RuleException] (
    RuleExceptionID INT NOT NULL PRIMARY KEY,
    RuleID INT,
    ExceptionName TEXT,
    SearchString TEXT,
    SearchIn INT,
    ShouldExist BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    DateCreated DATETIME,
    EmpCreated TEXT,
    DateUpdated DATETIME,
    EmpUpdated TEXT
);

CREATE TABLE [VSProject] (
    ProjectID INTEGER PRIMARY KEY,
    PathID INT,
    ProjectName TEXT
);

CREATE TABLE [Report] (
    ReportID INTEGER PRIMARY KEY AUTOINCREMENT,
    JobID INT NOT NULL,
    PathID INT,
    FileName TEXT,
    LineNumber TEXT,
    ReplacedLines TEXT,
    RuleID INT,
    IsIgnored BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    Notes TEXT,
    DateCreated DATETIME,
    EmpCreated TEXT,
    DateUpdated DATETIME,
    EmpUpdated TEXT
);

CREATE TABLE [_zsVersion] (
    DateCreated DATETIME,
    Version TEXT,
    Developer TEXT,
    RequiredChange INT,
    Note TEXT
);

-- The schema version: the application accepts a database whose version is at least its own
-- major.minor.
INSERT INTO [_zsVersion] (DateCreated, Version, Developer, RequiredChange, Note)
VALUES ('2007-01-01 00:00:00', '2.0.0.0', 'CYVETO', 0, 'Code Auditor 2.0 rules database.');

-- System results (SystemRuleId): the report names these when a run cannot check a file.
INSERT INTO [Rule] (RuleID, RuleName, ProjectType, ProjectLanguage, ProjectVersion, SearchString, RuleType, FileFilter, ShouldExist, CheckWhat, RuleNote, ShouldReplace, ReplaceString, ReplaceMode, TotalFileScanned, TotalTimeTaken, DateCreated, EmpCreated, DateUpdated, EmpUpdated, RuleURL, ErrorMessage) VALUES
(-1, 'HTTP Error', 0, 0, 0, '', 0, '', 0, 0, 'A web address or a folder of the job could not be reached.', 0, '', 0, 0, 0, '2007-01-01 00:00:00', 'CYVETO', '2007-01-01 00:00:00', 'CYVETO', '', ''),
(-2, 'File Error', 0, 0, 0, '', 0, '', 0, 0, 'A file or folder could not be read.', 0, '', 0, 0, 0, '2007-01-01 00:00:00', 'CYVETO', '2007-01-01 00:00:00', 'CYVETO', '', ''),
(-3, 'Access Error', 0, 0, 0, '', 0, '', 0, 0, 'Access to a file or folder was denied.', 0, '', 0, 0, 0, '2007-01-01 00:00:00', 'CYVETO', '2007-01-01 00:00:00', 'CYVETO', '', ''),
(-4, 'File Skipped', 0, 0, 0, '', 0, '', 0, 0, 'The file was skipped.', 0, '', 0, 0, 0, '2007-01-01 00:00:00', 'CYVETO', '2007-01-01 00:00:00', 'CYVETO', '', ''),
(-5, 'Maximum Errors Reached', 0, 0, 0, '', 0, '', 0, 0, 'The run stopped when it reached the maximum number of errors of its job.', 0, '', 0, 0, 0, '2007-01-01 00:00:00', 'CYVETO', '2007-01-01 00:00:00', 'CYVETO', '', '');

-- One sample rule of each rule type: 0 regular expression, 1 wildcard, 2 XML validation,
-- 3 Visual Basic snippet, 4 C# snippet.
INSERT INTO [Rule] (RuleID, RuleName, ProjectType, ProjectLanguage, ProjectVersion, SearchString, RuleType, FileFilter, ShouldExist, CheckWhat, RuleNote, ShouldReplace, ReplaceString, ReplaceMode, TotalFileScanned, TotalTimeTaken, DateCreated, EmpCreated, DateUpdated, EmpUpdated, RuleURL, ErrorMessage) VALUES
(1, 'No empty catch blocks', 0, 1, 0, 'catch\s*(\([^)]*\))?\s*\{\s*\}', 0, '*.cs', 0, 0, 'An empty catch block hides every error it catches: handle, log or rethrow the exception.', 0, '', 0, 0, 0, '2007-01-01 00:00:00', 'CYVETO', '2007-01-01 00:00:00', 'CYVETO', '', ''),
(2, 'No message boxes in library code', 0, 0, 0, 'MessageBox.Show(*)', 1, '*.cs;*.vb', 0, 0, 'Library code reports to its caller and leaves showing messages to the user interface.', 0, '', 0, 0, 0, '2007-01-01 00:00:00', 'CYVETO', '2007-01-01 00:00:00', 'CYVETO', '', ''),
(3, 'XML files are valid', 0, 0, 0, '', 2, '*.xml;*.xslt', 0, 0, 'XML files are well formed and valid against the DTD they declare.', 0, '', 0, 0, 0, '2007-01-01 00:00:00', 'CYVETO', '2007-01-01 00:00:00', 'CYVETO', '', ''),
(4, 'Lines are at most 120 characters long', 0, 1, 0, 'using System;
using CYVETO.CodeAuditor.Business;
using CYVETO.CodeAuditor.Business.Rules;
using CYVETO.CodeAuditor.Business.Targets;

namespace CYVETO.CodeAuditor.CustomRules
{
    /// <summary>
    /// Reports each line of the file that is longer than 120 characters.
    /// </summary>
    public class LineLengthRule : IRuleSnippet
    {
        private const int MaximumLength = 120;

        public void Check(ITarget content, TargetCollection targets, RuleResult result)
        {
            string text = content.TextContent;
            int start = 0;
            while (start < text.Length)
            {
                int end = text.IndexOf("\n", start);
                if (end < 0)
                    end = text.Length;
                if (end - start > MaximumLength && text.Substring(start, end - start).TrimEnd().Length > MaximumLength)
                    result.LineNumbers.Add(new LineObject(start));
                start = end + 1;
            }

            if (result.LineNumbers.Count > 0)
            {
                result.ResultCode = RuleResultCode.Failed;
                result.Notes = "The file has lines longer than " + MaximumLength + " characters.";
            }
            else
            {
                result.ResultCode = RuleResultCode.Passed;
            }
        }
    }
}', 4, '*.cs', 0, 0, 'Long lines are hard to read and to compare: break them up.', 0, '', 0, 0, 0, '2007-01-01 00:00:00', 'CYVETO', '2007-01-01 00:00:00', 'CYVETO', '', ''),
(5, 'Files end with a line break', 0, 2, 0, 'Imports System
Imports CYVETO.CodeAuditor.Business
Imports CYVETO.CodeAuditor.Business.Rules
Imports CYVETO.CodeAuditor.Business.Targets

Namespace CYVETO.CodeAuditor.CustomRules

    Public Class LastLineRule
        Implements IRuleSnippet

        Public Sub Check(ByVal content As ITarget, ByVal targets As TargetCollection, ByVal result As RuleResult) Implements IRuleSnippet.Check
            Dim text As String = content.TextContent
            If text.Length > 0 AndAlso Not text.EndsWith(vbLf) Then
                result.LineNumbers.Add(New LineObject(text.Length - 1))
                result.ResultCode = RuleResultCode.Failed
                result.Notes = "The last line of the file has no line break."
            Else
                result.ResultCode = RuleResultCode.Passed
            End If
        End Sub

    End Class

End Namespace', 3, '*.vb', 0, 0, 'A last line without a line break is joined to whatever is appended to the file.', 0, '', 0, 0, 0, '2007-01-01 00:00:00', 'CYVETO', '2007-01-01 00:00:00', 'CYVETO', '', '');

-- The sample rules' test cases: ShouldPass tells whether the rule passes on the sample text.
INSERT INTO [RuleTest] (RuleTestID, RuleID, Enabled, TestCaseName, TestCase, ShouldPass, DateCreated, EmpCreated, DateUpdated, EmpUpdated) VALUES
(1, 1, 1, 'Empty catch', 'try { Save(); } catch { }', 0, '2007-01-01 00:00:00', 'CYVETO', '2007-01-01 00:00:00', 'CYVETO'),
(2, 1, 1, 'Empty catch of one type', 'catch (IOException ex) {}', 0, '2007-01-01 00:00:00', 'CYVETO', '2007-01-01 00:00:00', 'CYVETO'),
(3, 1, 1, 'Catch that logs', 'catch (IOException ex) { Log(ex); }', 1, '2007-01-01 00:00:00', 'CYVETO', '2007-01-01 00:00:00', 'CYVETO'),
(4, 2, 1, 'Message box', 'MessageBox.Show("Saved");', 0, '2007-01-01 00:00:00', 'CYVETO', '2007-01-01 00:00:00', 'CYVETO'),
(5, 2, 1, 'Console output', 'Console.WriteLine("Saved");', 1, '2007-01-01 00:00:00', 'CYVETO', '2007-01-01 00:00:00', 'CYVETO'),
(6, 3, 1, 'Valid document', '<?xml version="1.0"?>
<!DOCTYPE note [<!ELEMENT note (#PCDATA)>]>
<note>Saved</note>', 1, '2007-01-01 00:00:00', 'CYVETO', '2007-01-01 00:00:00', 'CYVETO'),
(7, 3, 1, 'Element the DTD does not allow', '<?xml version="1.0"?>
<!DOCTYPE note [<!ELEMENT note (#PCDATA)>]>
<note><b>Saved</b></note>', 0, '2007-01-01 00:00:00', 'CYVETO', '2007-01-01 00:00:00', 'CYVETO'),
(8, 4, 1, 'Short line', 'int count = 0;', 1, '2007-01-01 00:00:00', 'CYVETO', '2007-01-01 00:00:00', 'CYVETO'),
(9, 4, 1, 'Line of 130 characters', 'string text = "xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx";', 0, '2007-01-01 00:00:00', 'CYVETO', '2007-01-01 00:00:00', 'CYVETO'),
(10, 5, 1, 'Last line ends', 'Dim count As Integer = 0
', 1, '2007-01-01 00:00:00', 'CYVETO', '2007-01-01 00:00:00', 'CYVETO'),
(11, 5, 1, 'Last line open', 'Dim count As Integer = 0', 0, '2007-01-01 00:00:00', 'CYVETO', '2007-01-01 00:00:00', 'CYVETO');

-- The sample job: the Samples folder that comes with the program, checked by every sample rule.
INSERT INTO [Job] (JobID, JobName, JobNote, ProjectType, ProjectLanguage, ProjectVersion, IsShowNote, DateCreated, EmpCreated, DateUpdated, EmpUpdated, EmailXml, MaximumErrors) VALUES
(1, 'Sample Job', 'Checks the sample files in the Samples folder of the program with one rule of each type.', 0, 0, 0, 0, '2007-01-01 00:00:00', 'CYVETO', '2007-01-01 00:00:00', 'CYVETO', NULL, 200);

INSERT INTO [Path] (PathID, PathLoc, PathType, ShouldSearchSubfolders, PathEnabled, RootUrl, PathException, JobID) VALUES
(1, '~\Samples', 2, 1, 1, '', '', 1);

INSERT INTO [JobRule] (JobRuleID, RuleID, JobID, IsEnabled, JobRuleNote, DateCreated, EmpCreated, DateUpdated, EmpUpdated) VALUES
(1, 1, 1, 1, '', '2007-01-01 00:00:00', 'CYVETO', '2007-01-01 00:00:00', 'CYVETO'),
(2, 2, 1, 1, '', '2007-01-01 00:00:00', 'CYVETO', '2007-01-01 00:00:00', 'CYVETO'),
(3, 3, 1, 1, '', '2007-01-01 00:00:00', 'CYVETO', '2007-01-01 00:00:00', 'CYVETO'),
(4, 4, 1, 1, '', '2007-01-01 00:00:00', 'CYVETO', '2007-01-01 00:00:00', 'CYVETO'),
(5, 5, 1, 1, '', '2007-01-01 00:00:00', 'CYVETO', '2007-01-01 00:00:00', 'CYVETO');

COMMIT;
