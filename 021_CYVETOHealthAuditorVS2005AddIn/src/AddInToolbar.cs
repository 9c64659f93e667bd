/*
 * Manages the add-in's command bar: its buttons, their click handlers, and the layout saved
 * between sessions. Provider buttons are kept in a static array that pairs each button with its
 * audit provider. A click goes to the provider whose button has the clicked control's index. All
 * state is static, so every instance works on the same bar, which is looked up by name through
 * VSInstance.VSObject.
 */
using System;
using EnvDTE;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using Microsoft.VisualStudio.CommandBars;

using CYVETO.HealthAuditor.BaseVSAddIn;
using CYVETO.HealthAuditor.Business;
using CYVETO.HealthAuditor.Common;
using Configuration = CYVETO.HealthAuditor.Business.Configuration;

namespace CYVETO.HealthAuditor.VS2005AddIn
{
    public class AddInToolbar : BaseAddInToolbar
    {
        #region public methods

        /// <summary>
        /// Static bar that the save, load and remove methods work on; it must be set before any of
        /// them is called.
        /// </summary>
        public static CommandBar AddInCommandBar;

        /// <summary>
        /// Clears the provider list and deletes every control from position 3 onward, keeping the
        /// first two. It always deletes control 3 because each deletion shifts the rest down, so
        /// with 5 controls it deletes three times.
        /// </summary>
        public override void RemoveAllAuditProvidersButton()
        {
            int commandBarControlsCount = AddInCommandBar.Controls.Count;
                       
            apb = new auditProviderButton[0];

            for (int i = 3; i <= commandBarControlsCount; i++)
            {
                AddInCommandBar.Controls[3].Delete(null);
            }
        }

		/// <summary>
		/// Takes the bar of the toolbar name when the IDE still holds it from an earlier load, or
		/// adds it at the top. Its buttons are made anew: Audit, Options, then the providers'.
		/// </summary>
		public override void CreateCommandBar()
		{
			AddInCommandBar = GetExistingCommandBar;

			if (AddInCommandBar == null)
			{
				CommandBars commandBars = (CommandBars)VSInstance.VSObject.CommandBars;
				AddInCommandBar = commandBars.Add(BaseAddInToolbar.toolbarName, MsoBarPosition.msoBarTop, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
			}
			else
			{
				// Buttons kept from an earlier load no longer call this instance.
				while (AddInCommandBar.Controls.Count > 0)
				{
					AddInCommandBar.Controls[1].Delete(null);
				}
			}

			auditButton = createCommandBarButton(AddInCommandBar, "Audit", 2143, new _CommandBarButtonEvents_ClickEventHandler(auditButton_Click));
			optionsButton = createCommandBarButton(AddInCommandBar, "Options", 548, new _CommandBarButtonEvents_ClickEventHandler(optionsButton_Click));

			LoadAuditProvidersButton();
		}

		/// <summary>
		/// Adds a button after Audit and Options for each toolbar button of each loaded provider.
		/// </summary>
		public override void LoadAuditProvidersButton()
		{
			foreach (IAuditProvider auditProvider in AuditProviderHelper.AuditProviders)
			{
				foreach (VSButton vsButton in auditProvider.GetToolbarButtons())
				{
					auditProviderButton newButton = new auditProviderButton();
					newButton.AuditProvider = auditProvider;
					newButton.Button = createCommandBarButton(AddInCommandBar, vsButton.Text, vsButton.ImageID, new _CommandBarButtonEvents_ClickEventHandler(auditProviderButton_Click));
					createAuditProviderButton(newButton);
				}
			}
		}
		#endregion

		#region Local variables

		private struct auditProviderButton
		{
			public IAuditProvider AuditProvider;
			public CommandBarButton Button;
		}

		private static auditProviderButton[] apb = new auditProviderButton[0];

		private static CommandBarButton auditButton;
		private static CommandBarButton optionsButton;
		#endregion

		#region Local methods

		/// <summary>
		/// Appends by copying into an array one element longer, so 2 entries become 3 with the new
		/// one last.
		/// </summary>
		private static void createAuditProviderButton(auditProviderButton NewButton)
		{
			auditProviderButton[] numApb = new auditProviderButton[apb.Length + 1];
			Array.Copy(apb, numApb, apb.Length);
			//add new auditProviderButton to the array
			numApb[numApb.Length - 1] = NewButton;
			//point apb to tha new array so all data is kept
			apb = numApb;
		}

		/// <summary>
		/// Sends a click to the first provider whose button has the same Index as the clicked
		/// control, passing the button's caption. Errors are shown to the user.
		/// </summary>
		private static void auditProviderButton_Click(CommandBarButton Ctrl, ref bool CancelDefault)
		{
			try
			{
				foreach (auditProviderButton tempApb in apb)
				{
					if (tempApb.Button.Index == Ctrl.Index)
					{
						tempApb.AuditProvider.OnToolbarButtonClicked(tempApb.Button.Caption);
						break;
					}
				}
			}
			catch (Exception ex)
			{
				Business.Common.ShowErrorMessage(ex);
			}
		}

        /// <summary>
        /// Calls CommandBars.Item with the toolbar name through late binding. It returns null when
        /// the host throws ArgumentException because no bar has that name.
        /// </summary>
        public static CommandBar GetExistingCommandBar
		{
			get
			{
				try
				{
					object[] parameters = { BaseAddInToolbar.toolbarName };
					return (CommandBar)Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(VSInstance.VSObject.CommandBars, null, "Item", parameters, null, null, null);
				}
				catch (ArgumentException)
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Errors from the audit run are published, not shown to the user.
		/// </summary>
		private static void auditButton_Click(CommandBarButton Ctrl, ref bool CancelDefault)
		{
			try
			{
				Core.ExecuteAudit();
			}
			catch (Exception ex)
			{
				ExceptionManager.Publish(ex);
			}
		}

		/// <summary>
		/// Errors from opening the options window are published, not shown to the user.
		/// </summary>
		private static void optionsButton_Click(CommandBarButton Ctrl, ref bool CancelDefault)
		{
			try
			{
				Core.OpenOptionsWindow();
			}
			catch (Exception ex)
			{
				ExceptionManager.Publish(ex);
			}
		}

		/// <summary>
		/// Optional COM arguments are passed as Missing.Value so the host uses its defaults. The
		/// button shows both icon and caption and gets the given click handler.
		/// </summary>
		private static CommandBarButton createCommandBarButton(CommandBar CommandBar, string Caption,
			int FaceId, _CommandBarButtonEvents_ClickEventHandler ClickEventHandler)
		{
			object BeginGroup = System.Reflection.Missing.Value;
			object Id = System.Reflection.Missing.Value;
			object Tag = System.Reflection.Missing.Value;
			object Visible = System.Reflection.Missing.Value;
			object custom = System.Reflection.Missing.Value;

			CommandBarButton tempButton = (CommandBarButton)CommandBar.Controls.Add(MsoControlType.msoControlButton, custom, Tag, BeginGroup, Visible);
			tempButton.Caption = Caption;
			tempButton.FaceId = FaceId;
			tempButton.Style = MsoButtonStyle.msoButtonIconAndCaption;

			tempButton.Click += ClickEventHandler;
			return tempButton;
		}

		/// <summary>
		/// Saves the CommandBar state to the configuration.
		/// </summary>
		public override void SaveToolbarState()
		{
			// Each setting is stored as a string: visibility as True or False, and position, row,
			// left, top, width and height as integers.
			Configuration.VS2005ToolbarVisible = (AddInCommandBar.Visible ? "True" : "False");
			int CommandBarPosition = (int)AddInCommandBar.Position;
			Configuration.VS2005ToolbarPosition = CommandBarPosition.ToString();
			int CommandBarRowIndex = AddInCommandBar.RowIndex;
			Configuration.VS2005ToolbarRowIndex = CommandBarRowIndex.ToString();
			int CommandBarLeft = AddInCommandBar.Left;
			Configuration.VS2005ToolbarLeft = CommandBarLeft.ToString();
			int CommandBarTop = AddInCommandBar.Top;
			Configuration.VS2005ToolbarTop = CommandBarTop.ToString();
			int CommandBarWidth = AddInCommandBar.Width;
			Configuration.VS2005ToolbarWidth = CommandBarWidth.ToString();
			Configuration.VS2005ToolbarHeight = AddInCommandBar.Height.ToString();
		}

		/// <summary>
		/// Loads the CommandBar state from the configuration.
		/// </summary>
		public override void LoadToolbarState()
		{
			// Only the exact string True makes the bar visible. Each position or size value is
			// applied only if IsNumeric accepts it, so a missing setting keeps the bar's current
			// value.
			AddInCommandBar.Visible = (Configuration.VS2005ToolbarVisible.Equals("True") ? true : false);

			string CommandBarPosition = Configuration.VS2005ToolbarPosition;
			if (Business.Common.IsNumeric(CommandBarPosition))
			{
				// The stored integer is turned back into an MsoBarPosition.
				AddInCommandBar.Position = (MsoBarPosition)Enum.ToObject(typeof(MsoBarPosition), int.Parse(CommandBarPosition));
			}

			string CommandBarRowIndex = Configuration.VS2005ToolbarRowIndex;
			if (Business.Common.IsNumeric(CommandBarRowIndex))
			{
				AddInCommandBar.RowIndex = int.Parse(CommandBarRowIndex);
			}

			string CommandBarLeft = Configuration.VS2005ToolbarLeft;
			if (Business.Common.IsNumeric(CommandBarLeft))
			{
				AddInCommandBar.Left = int.Parse(CommandBarLeft);
			}

			string CommandBarTop = Configuration.VS2005ToolbarTop;
			if (Business.Common.IsNumeric(CommandBarTop))
			{
				AddInCommandBar.Top = int.Parse(CommandBarTop);
			}

			// A COMException while setting width or height is ignored, and the values already
			// applied stay in place.
			try
			{
				string CommandBarWidth = Configuration.VS2005ToolbarWidth;
				if (Business.Common.IsNumeric(CommandBarWidth))
				{
					AddInCommandBar.Width = int.Parse(CommandBarWidth);
				}

				string CommandBarHeight = Configuration.VS2005ToolbarHeight;
				if (Business.Common.IsNumeric(CommandBarHeight))
				{
					AddInCommandBar.Height = int.Parse(CommandBarHeight);
				}
			}
			catch (System.Runtime.InteropServices.COMException)
			{
			}
		}

		#endregion
	}
}
