/*
 * Chooses what a regular expression rule matches: file content 0, file name 1 or folder 2, with
 * labels for display.
 */
using System.ComponentModel;
using CYVETO.CodeAuditor.Business;
using CYVETO.CodeAuditor.Business.Targets;
using CYVETO.CodeAuditor.Business.Objects;
using CYVETO.CodeAuditor.Data;
using CYVETO.CodeAuditor.Common;

namespace CYVETO.CodeAuditor.Business.Rules
{
    public enum RegexSearchType : int
    {
        [DisplayName("File Content")] FileContent = 0,
        [DisplayName("File Name")] FileName = 1,
        [DisplayName("Folder")] Folder = 2
    };
}
