/*
 * Acts as the COM-registered add-in entry point that the IDE drives through IDTExtensibility2.
 * OnConnection shares the DTE object through the static VSInstance.VSObject, builds the toolbar
 * and passes both objects to ConnectHelper. It then creates the command bar and restores its saved
 * layout. OnBeginShutdown records that the IDE itself is closing, and OnDisconnection saves the
 * toolbar layout and deletes the command bar only when that flag is unset. Failures while
 * connecting or saving state are published through ExceptionManager instead of being passed back
 * to the host.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Extensibility;
using EnvDTE;
using Microsoft.ApplicationBlocks.ExceptionManagement;

using CYVETO.HealthAuditor.BaseVSAddIn;
using CYVETO.HealthAuditor.Business;
using CYVETO.HealthAuditor.Common;

namespace CYVETO.HealthAuditor.VS2003AddIn
{
	/// <summary>
	/// The object for implementing an Add-in.
	/// </summary>
	[ComVisible(true)]
	[Guid("256F1608-D7D9-435F-8807-34DBB1234BB9"), ProgId("CYVETOHealthAuditor.Connect")]
    public class Connect : IDTExtensibility2
    {
        /// <summary>
        /// Implements the constructor for the Add-in object. Place your initialization code within this method.
        /// </summary>
        public Connect()
        {
            //Get the version
            string productVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            //Expcetion manager configurations
            ExceptionManager.ApplicationName = "CYVETO Health Auditor";
            ExceptionManager.ApplicationVersion = productVersion + " (VS 2003)";
        }

        private _DTE applicationObject;
        private AddIn addInInstance;
        /// <summary>
        /// Set only by OnBeginShutdown, so it stays false when the add-in is unloaded while the IDE
        /// keeps running.
        /// </summary>
        private bool isVSClosing;
        /// <summary>
        /// The instance whose command bar is created at connection and whose layout is saved at
        /// disconnection.
        /// </summary>
        private AddInToolbar Toolbar;

        /// <summary>
        /// Implements the OnConnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being loaded.
        /// </summary>
        /// <param term='application'>Root object of the host application.</param>
        /// <param term='connectMode'>Describes how the Add-in is being loaded.</param>
        /// <param term='addInInst'>Object representing this Add-in.</param>
        public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
        {

            try
            {
                // The DTE object is stored and copied into the static VSInstance.VSObject before
                // ConnectHelper receives a VSInstance, because every VSInstance member reads that
                // static field.
                applicationObject = (_DTE)application;
                addInInstance = (AddIn)addInInst;

                //assign the VS object to the base & core object
                VSInstance.VSObject = applicationObject;

                //initialize the toolbar
                Toolbar = new AddInToolbar();

                //initialize the base & core object
                new ConnectHelper(new VSInstance(), Toolbar).InitializeVSAddIn();
                // The command bar must exist before its saved state is loaded, because
                // LoadToolbarState sets properties on AddInToolbar.AddInCommandBar.
                Toolbar.CreateCommandBar();
                Toolbar.LoadToolbarState();
            }
            catch (Exception ex)
            {
                // Errors are published and swallowed, so the host still sees a completed
                // connection even if setup stopped partway.
                ExceptionManager.Publish(ex);
            }

        }

        /// <summary>
        /// Implements the OnDisconnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being unloaded.
        /// </summary>
        /// <param term='disconnectMode'>Describes how the Add-in is being unloaded.</param>
        /// <param term='custom'>Array of parameters that are host application specific.</param>

        public void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom)
        {
            try
            {
                // Layout is saved only when a command bar exists. A failure here is published and
                // does not stop the removal below.
                if (AddInToolbar.AddInCommandBar != null)
                {
                    Toolbar.SaveToolbarState();
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
            }

            // During IDE shutdown the command bar is left in place. Otherwise it is deleted and
            // the static reference is cleared, so a later OnConnection starts with no bar.
            if (isVSClosing == false && AddInToolbar.AddInCommandBar != null)
            {
                AddInToolbar.AddInCommandBar.Delete();
                AddInToolbar.AddInCommandBar = null;
            }
        }

        /// <summary>
        /// Implements the OnBeginShutdown method of the IDTExtensibility2 interface. Receives notification that the host application is being unloaded.
        /// </summary>
        /// <param term='custom'>Array of parameters that are host application specific.</param>
        /// <seealso class='IDTExtensibility2' />
        public void OnBeginShutdown(ref Array custom)
        {
            isVSClosing = true;
        }

        /// <summary>
        /// Implements the OnAddInsUpdate method of the IDTExtensibility2 interface. Receives notification when the collection of Add-ins has changed.
        /// </summary>
        /// <param term='custom'>Array of parameters that are host application specific.</param>
        /// <seealso class='IDTExtensibility2' />
        public void OnAddInsUpdate(ref Array custom)
        {

        }

        /// <summary>
        /// Implements the OnStartupComplete method of the IDTExtensibility2 interface. Receives notification that the host application has completed loading.
        /// </summary>
        /// <param term='custom'>Array of parameters that are host application specific.</param>
        /// <seealso class='IDTExtensibility2' />
        public void OnStartupComplete(ref Array custom)
        {

        }

    }
}
