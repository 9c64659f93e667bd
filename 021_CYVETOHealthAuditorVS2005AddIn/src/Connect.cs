/*
 * Entry point the IDE calls to load and unload the add-in. On connection it stores the automation
 * object in VSInstance.VSObject, passes a VSInstance and a new AddInToolbar to ConnectHelper,
 * builds the toolbar and restores its saved layout. On disconnection it saves that layout and
 * removes the bar. Setup runs only on a normal IDE start, and teardown only if setup finished.
 */
using System;
using System.Resources;
using System.Reflection;
using Extensibility;

using EnvDTE;
using EnvDTE80;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using CYVETO.HealthAuditor.BaseVSAddIn;
using CYVETO.HealthAuditor.Business;
using Configuration = CYVETO.HealthAuditor.Business.Configuration;

namespace CYVETO.HealthAuditor.VS2005AddIn
{
	/// <summary>The object for implementing an Add-in.</summary>
	/// <seealso class='IDTExtensibility2' />
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Connect : IDTExtensibility2
	{
		/// <summary>
		/// Set only after OnConnection finishes every step. OnDisconnection does nothing while it
		/// is false, so a failed or skipped load is never torn down.
		/// </summary>
		private bool isHealthAuditorLoaded;
		private DTE2 applicationObject;
		private AddIn addInInstance;
		private AddInToolbar Toolbar;

		/// <summary>
		/// Implements the constructor for the Add-in object.
		/// Place your initialization code within this method.
		/// </summary>
		public Connect()
		{
			// Exceptions published by the add-in are tagged with this name and with the version of
			// the assembly that holds Business.Common, plus a (VS 2005) suffix.
			string exeVersion = Assembly.GetAssembly(typeof(Business.Common)).GetName().Version.ToString();

			ExceptionManager.ApplicationName = "CYVETO Health Auditor";
            ExceptionManager.ApplicationVersion = exeVersion + " (VS 2005)";
		}

		/// <summary>Implements the OnConnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being loaded.</summary>
		/// <param term='application'>Root object of the host application.</param>
		/// <param term='connectMode'>Describes how the Add-in is being loaded.</param>
		/// <param term='addInInst'>Object representing this Add-in.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
		{
			#region Setup BaseVSInstance
			try
			{
				applicationObject = (DTE2)application;
				addInInstance = (AddIn)addInInst;

				// Setup runs only when the add-in loads at IDE startup or after it, and not when
				// the whole command line is exactly /setup or -embedding, compared without regard
				// to case. Any other connect mode returns with nothing set up.
				if (connectMode == ext_ConnectMode.ext_cm_Startup ||
					connectMode == ext_ConnectMode.ext_cm_AfterStartup)
				{
					if (applicationObject.CommandLineArguments.Equals("/setup", StringComparison.InvariantCultureIgnoreCase) || 
                        applicationObject.CommandLineArguments.Equals("-embedding", StringComparison.InvariantCultureIgnoreCase))
					{
						return;
					}
				}
				else
				{
					return;
				}

				// Must be assigned before VSInstance or the toolbar is used, since both read this
				// static field.
				VSInstance.VSObject = (DTE2)application;

				Toolbar = new AddInToolbar();
				ConnectHelper addIn = new ConnectHelper(new VSInstance(), Toolbar);
				addIn.InitializeVSAddIn();

				// The bar is created before its saved state is applied, because LoadToolbarState
				// writes to it.
				Toolbar.CreateCommandBar();
				Toolbar.LoadToolbarState();

				// Plugin Activation Tracker - to track the number of times the plugin is loaded
				if (VSInstance.VSObject != null)
				{
					// Counts successful loads in the configuration.
					Configuration.ActivationTrackingLoad = Configuration.ActivationTrackingLoad + 1;
				}

				isHealthAuditorLoaded = true;
			}
			catch (Exception e)
			{
				// Failures are published instead of thrown, which leaves isHealthAuditorLoaded
				// false.
				ExceptionManager.Publish(e);
			}
			#endregion
		}

		/// <summary>Implements the OnDisconnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being unloaded.</summary>
		/// <param term='disconnectMode'>Describes how the Add-in is being unloaded.</param>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom)
		{
			if (isHealthAuditorLoaded)
			{
				try
				{
					// save toolbar state
					if (AddInToolbar.GetExistingCommandBar != null)
					{
						Toolbar.SaveToolbarState();
						AddInToolbar.GetExistingCommandBar.Delete();
					}
				}
				catch (Exception ex)
				{
					// record error
					ExceptionManager.Publish(ex);
				}
			}
		}

		/// <summary>Implements the OnAddInsUpdate method of the IDTExtensibility2 interface. Receives notification when the collection of Add-ins has changed.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />		
		public void OnAddInsUpdate (ref Array custom)
		{
		}

		/// <summary>Implements the OnStartupComplete method of the IDTExtensibility2 interface. Receives notification that the host application has completed loading.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnStartupComplete(ref Array custom)
		{
		}

		/// <summary>Implements the OnBeginShutdown method of the IDTExtensibility2 interface. Receives notification that the host application is being unloaded.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnBeginShutdown(ref Array custom)
		{
		}
	}
}
