/*
 * Chooses how report paths resolve: Relative as ".", and Fixed as the application's Reports
 * folder.
 */
namespace CYVETO.CodeAuditor.Common
{
    public enum LocationType
    {
        Relative = 0,
        Fixed = 1
    }
}
