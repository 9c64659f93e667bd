/*
 * Command that toggles whether the errors/output pane is shown, keeping its own selected state and
 * the main window's pane in step with the ShowErrorsOutput setting. Execute only flips the
 * setting. The resulting PropertyChanged notification is what updates Selected and the pane, so
 * any other code that changes the setting gets the same effect.
 */
using System;

using qualenex.SnippetCompiler.Services;
using qualenex.SnippetCompiler.Forms;
using qualenex.SnippetCompiler.Controls;
using qualenex.SnippetCompiler.Configuration;

using Image = System.Drawing.Image;
using System.ComponentModel;

namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	class ViewOutputCommand : CommandBase
	{
		public ViewOutputCommand()
			: base("View.Output")
		{

		}

        protected override void OnInitialize()
        {
            this.Selected = ServiceManager.Settings.ShowErrorsOutput;
            ServiceManager.Settings.PropertyChanged +=
                new PropertyChangedEventHandler(Settings_PropertyChanged);
            ServiceManager.CommandManager.AssembliesRegistered +=
                new EventHandler(CommandManager_AssembliesRegistered);
        }

        void Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == SettingName.ShowErrorsOutput.ToString())
                SetState();
        }

        private void SetState()
        {
            // ServiceManager.Application must be a MainForm here, since the cast throws otherwise.
            this.Selected = ServiceManager.Settings.ShowErrorsOutput;
            ((MainForm)ServiceManager.Application).OutputVisible = this.Selected;
        }

		public override string Text
		{
			get { return "Show &Errors/Output"; }
		}

		public override void Execute()
		{
			ServiceManager.Settings.ShowErrorsOutput =
				!ServiceManager.Settings.ShowErrorsOutput;
		}

		public override Image SmallImage
		{
			get { return Images.Output; }
		}

		/// <summary>
		/// Runs once. The first AssembliesRegistered applies the stored setting to the pane, then
		/// the handler unsubscribes so later registrations leave the pane alone.
		/// </summary>
		void CommandManager_AssembliesRegistered(object sender, EventArgs e)
		{
			this.SetState();
			ServiceManager.CommandManager.AssembliesRegistered -= CommandManager_AssembliesRegistered;
		}
	}
}
