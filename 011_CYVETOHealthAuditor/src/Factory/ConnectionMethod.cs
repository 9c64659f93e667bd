/*
 * Selects how data is reached; Configuration.DataConnectionMethod always returns WebServices.
 */
namespace CYVETO.HealthAuditor.Factory
{
	public enum ConnectionMethod
	{
		WebServices,
		LocalAreaNetwork
	}
}
