/*
 * Holds the add-in's command bar and buttons as static state shared by every instance, and Connect
 * reads AddInCommandBar directly. RemoveAllAuditProvidersButton keeps the first two controls and
 * treats every later control as a provider button. Provider buttons are tracked in an array that
 * pairs each provider with its button, so a click can be routed back by control index. Visibility,
 * position and size are saved to Configuration as strings and restored only when numeric, and a
 * COM error while restoring the size is ignored.
 */
using System;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using Microsoft.Office.Core;
using CYVETO.HealthAuditor.BaseVSAddIn;
using CYVETO.HealthAuditor.Business;
using CYVETO.HealthAuditor.Common;

namespace CYVETO.HealthAuditor.VS2003AddIn
{
    public class AddInToolbar : BaseAddInToolbar
    {
        #region properties & variables

        /// <summary>
        /// Static and public so Connect can check, delete and clear it; null until a bar has been
        /// created.
        /// </summary>
        public static CommandBar AddInCommandBar = null;

        private static CommandBarButton auditButton;

        private static CommandBarButton optionsButton;

        /// <summary>
        /// Pairs a provider with the button created for it, so the shared click handler can find
        /// whose button was pressed.
        /// </summary>
        private struct auditProviderButton
        {
            public IAuditProvider AuditProvider;
            public CommandBarButton Button;
        }
        private static auditProviderButton[] apb = new auditProviderButton[0];

        #endregion

        public AddInToolbar()
            : base()
        {
        }

        //add the audit provider a new button
        private static void createAuditProviderButton(AddInToolbar.auditProviderButton NewButton)
        {
            //populate the array
            AddInToolbar.auditProviderButton[] New = new AddInToolbar.auditProviderButton[apb.Length + 1];
            // Copies the existing pairs into an array one slot longer and puts the new pair last,
            // so the pairs stay in creation order.
            Array.Copy(apb, New, apb.Length);
            New[New.Length - 1] = NewButton;
            apb = New;
        }

        public override void RemoveAllAuditProvidersButton()
        {
            int cbControlCount = AddInCommandBar.Controls.Count;
            // The pair array is emptied too, so removed buttons can no longer be matched by a
            // click.
            apb = new auditProviderButton[0];
            // Count is read before deleting, and control 3 is deleted each time because the
            // controls after it shift down; with 5 controls the loop runs for i = 3, 4, 5 and
            // leaves controls 1 and 2. Controls are 1-based.
            for (int i = 3; i <= cbControlCount; i++)
            {
                AddInCommandBar.Controls[3].Delete(null);
            }
        }

        /// <summary>
        /// Takes the bar of the toolbar name when the IDE kept it from an earlier session, or adds
        /// it at the top. Its buttons are made anew: Audit, Options, then the providers'.
        /// </summary>
        public override void CreateCommandBar()
        {
            CommandBars commandBars = (CommandBars)VSInstance.VSObject.CommandBars;

            try
            {
                AddInCommandBar = commandBars[BaseAddInToolbar.toolbarName];
            }
            catch (ArgumentException)
            {
                AddInCommandBar = null;
            }

            if (AddInCommandBar == null)
            {
                AddInCommandBar = commandBars.Add(BaseAddInToolbar.toolbarName, MsoBarPosition.msoBarTop, Type.Missing, Type.Missing);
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
                    AddInToolbar.auditProviderButton newButton = new AddInToolbar.auditProviderButton();
                    newButton.AuditProvider = auditProvider;
                    newButton.Button = createCommandBarButton(AddInCommandBar, vsButton.Text, vsButton.ImageID, new _CommandBarButtonEvents_ClickEventHandler(auditProviderButton_Click));
                    createAuditProviderButton(newButton);
                }
            }
        }

        private static void auditProviderButton_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            try
            {
                foreach (auditProviderButton apbutton in apb)
                {
                    // Buttons are matched by their position on the bar, not by object identity.
                    // The first pair whose button has the clicked control's Index handles the
                    // click, and that button's caption is passed to the provider.
                    if (apbutton.Button.Index == Ctrl.Index)
                    {
                        apbutton.AuditProvider.OnToolbarButtonClicked(apbutton.Button.Caption);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Provider errors are shown to the user, while errors from the audit and options
                // handlers are only published.
                Business.Common.ShowErrorMessage(ex);
            }
            
        }

        //add new button
        private static CommandBarButton createCommandBarButton(CommandBar CommandBar, string Caption, int FaceId, _CommandBarButtonEvents_ClickEventHandler ClickEventHandler)
        {
            // setup command on CommandBar (Caption, faceid, style)
            CommandBarButton NewButton = (CommandBarButton)CommandBar.Controls.Add(MsoControlType.msoControlButton, Type.Missing, Type.Missing, Type.Missing, true);
            // The final true passed to Controls.Add marks the control as temporary in the Office
            // command bar model.
            NewButton.Caption = Caption;
            NewButton.FaceId = FaceId;
            NewButton.Style = MsoButtonStyle.msoButtonIconAndCaption;

            // Wiring the handler here means every button made by this helper raises the given
            // delegate when clicked.
            NewButton.Click += ClickEventHandler;
            return NewButton;
        }

        private static void auditButton_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            try
            {
                CYVETO.HealthAuditor.BaseVSAddIn.Core.ExecuteAudit();
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
            }
        }

        private static void optionsButton_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            try
            {
                CYVETO.HealthAuditor.BaseVSAddIn.Core.OpenOptionsWindow();
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
            }
        }

        #region command bar state save/load

        public override void SaveToolbarState()
        {
            // Each value is stored as a string: visibility as "True" or "False", and position as
            // the integer value of MsoBarPosition.
            Configuration.VS2003ToolbarVisible = AddInCommandBar.Visible == true ? "True" : "False";
            Configuration.VS2003ToolbarPosition = ((int)AddInCommandBar.Position).ToString();
            Configuration.VS2003ToolbarRowIndex = AddInCommandBar.RowIndex.ToString();
            Configuration.VS2003ToolbarLeft = AddInCommandBar.Left.ToString();
            Configuration.VS2003ToolbarTop = AddInCommandBar.Top.ToString();
            Configuration.VS2003ToolbarWidth = AddInCommandBar.Width.ToString();
            Configuration.VS2003ToolbarHeight = AddInCommandBar.Height.ToString();
        }

        public override void LoadToolbarState()
        {
            // The bar is made visible only when the stored text is exactly "True"; any other
            // value, including an empty one, hides it.
            AddInCommandBar.Visible = Configuration.VS2003ToolbarVisible.Equals("True") == true ? true : false;
            string position = Configuration.VS2003ToolbarPosition;
            // Each stored value is applied only if IsNumeric accepts it, so a missing or garbled
            // entry leaves that property unchanged.
            if (Business.Common.IsNumeric(position) == true)
            {
                AddInCommandBar.Position = (MsoBarPosition)Enum.ToObject(typeof(MsoBarPosition), int.Parse(position));
            }
            string rowIndex = Configuration.VS2003ToolbarRowIndex;
            if (Business.Common.IsNumeric(rowIndex) == true)
            {
                AddInCommandBar.RowIndex = int.Parse(rowIndex);
            }
            string left = Configuration.VS2003ToolbarLeft;
            if (Business.Common.IsNumeric(left) == true)
            {
                AddInCommandBar.Left = int.Parse(left);
            }
            string top = Configuration.VS2003ToolbarTop;
            if (Business.Common.IsNumeric(top) == true)
            {
                AddInCommandBar.Top = int.Parse(top);
            }

            //allow to fail
            try
            {
                // Width and height share one try block, so a COMException from setting Width also
                // skips Height, and either failure leaves the bar at its current size. Other
                // exception types still propagate.
                string width = Configuration.VS2003ToolbarWidth;
                if (Business.Common.IsNumeric(width) == true)
                {
                    AddInCommandBar.Width = int.Parse(width);
                }
                string height = Configuration.VS2003ToolbarHeight;
                if (Business.Common.IsNumeric(height) == true)
                {
                    AddInCommandBar.Height = int.Parse(height);
                }
            }
            catch (System.Runtime.InteropServices.COMException)
            {
            }
        }

        #endregion
    }
}
