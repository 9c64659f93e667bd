/*
 * Tells file targets from folder targets; File is 0 and Folder 1.
 */
namespace CYVETO.CodeAuditor.Business.Targets
{
    public enum TargetType : int { File, Folder };
}
