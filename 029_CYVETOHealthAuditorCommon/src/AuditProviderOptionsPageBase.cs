/*
 * Base control of every options page an audit provider hands to the host. The host docks a single
 * page to fill its tab; of several pages, it docks only those whose ShouldDock is set.
 */
using System.Windows.Forms;

namespace CYVETO.HealthAuditor.Common
{
	/// <summary>
	/// An options page of an audit provider.
	/// </summary>
	public class AuditProviderOptionsPageBase : UserControl
	{
		private bool shouldDock;

		public AuditProviderOptionsPageBase()
		{
		}

		/// <summary>
		/// Whether the page fills its place when it is one of several pages of a provider.
		/// </summary>
		public bool ShouldDock
		{
			get
			{
				return shouldDock;
			}
			set
			{
				shouldDock = value;
			}
		}
	}
}
