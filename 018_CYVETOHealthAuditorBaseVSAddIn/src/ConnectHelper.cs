/*
 * Connects the add-in to the IDE. The constructor stores the IDE bridge and the toolbar in static
 * fields that AuditHelper, Core and AuditResultHelper read, and hooks the options form so toolbar
 * buttons follow provider changes. InitializeVSAddIn then makes sure the add-in settings file
 * exists and loads the provider libraries.
 */
using System;
using System.IO;
using System.Security;
using System.IO.IsolatedStorage;
using System.Resources;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Security.Policy;

using CYVETO.HealthAuditor.WindowsUI;
using CYVETO.HealthAuditor.Common;
using CYVETO.HealthAuditor.Business;

using C = CYVETO.HealthAuditor.Business.Common;


namespace CYVETO.HealthAuditor.BaseVSAddIn
{
    public class ConnectHelper
    {
        /// <summary>
        /// Static and set only by the constructor, so an instance must be built before any other
        /// helper here runs, or these fields are null.
        /// </summary>
        public static BaseVSInstance VSInstance;
        public static BaseAddInToolbar Toolbar;

        public ConnectHelper(BaseVSInstance vsInstance, BaseAddInToolbar toolbar)
        {
            VSInstance = vsInstance;
            Toolbar = toolbar;

            CYVETO.Framework.WindowsUI.MessageBoxHelper.ProductName = CYVETO.HealthAuditor.Business.Common.ProductName;
            CYVETO.Framework.WindowsUI.MessageBoxHelper.ProductVersion = new Version(CYVETO.HealthAuditor.Business.Common.ProductVersion);

            // Handlers are added to the singleton options form, so each constructed instance adds
            // another pair and each event then runs once per instance.
            OptionsForm.GetInstance.AddAuditProvidersButtonEvent += new OptionsForm.RefreshToolbarDelegate(AddAuditProvidersButtonEvent);
            OptionsForm.GetInstance.RemoveAuditProvidersButtonEvent += new OptionsForm.RefreshToolbarDelegate(RemoveAuditProvidersButtonEvent);
        }

        #region events
        private static void AddAuditProvidersButtonEvent()
        {
            Toolbar.LoadAuditProvidersButton();
        }

        private static void RemoveAuditProvidersButtonEvent()
        {
            Toolbar.RemoveAllAuditProvidersButton();
        }

        #endregion

        #region initialize
        public void InitializeVSAddIn()
        {
            CYVETO.HealthAuditor.Business.Configuration.AddinXmlFilename = System.IO.Path.Combine(C.GetConfigFolder, "Settings.config");

            // Failures to create the settings file are shown, not thrown, and provider loading
            // goes on regardless.
            if (!C.IsAddInXmlExists())
            {
                try
                {
                    C.CreateEmptyXml(CYVETO.HealthAuditor.Business.Configuration.AddinXmlFilename);
                }
                catch (SecurityException secEx)
                {
                    C.ShowErrorMessage(secEx);
                }
                catch (IOException ioEx)
                {
                    C.ShowErrorMessage(ioEx);
                }
            }

            AuditProviderHelper.LoadDlls();
        }
        #endregion
    }
}
