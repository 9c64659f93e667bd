/*
 * Abstract toolbar contract for concrete add-ins; ConnectHelper calls the two provider-button
 * methods when the options form adds or removes providers.
 */
using System.Windows.Forms;

using CYVETO.HealthAuditor.Business;
using CYVETO.HealthAuditor.Common;

namespace CYVETO.HealthAuditor.BaseVSAddIn
{
    public abstract class BaseAddInToolbar
    {
        protected internal static string toolbarName = "CYVETO Health Auditor Toolbar";
        public abstract void LoadToolbarState();
        public abstract void SaveToolbarState();
        public abstract void CreateCommandBar();
        public abstract void LoadAuditProvidersButton();
        public abstract void RemoveAllAuditProvidersButton();
    }
}
