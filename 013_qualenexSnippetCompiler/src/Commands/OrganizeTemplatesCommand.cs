/*
 * Command that hands the configured templates path to the shell. For a folder path, this opens the
 * folder in the system's file browser.
 */
using System.Diagnostics;
using qualenex.SnippetCompiler.Services;


namespace qualenex.SnippetCompiler.Commands
{
	/// <summary>
	/// Command to open the path to our templates folder
	/// </summary>
	[AutoRegisterCommandAttribute]
	internal class OrganizeTemplatesCommand : CommandBase
	{
		public OrganizeTemplatesCommand() : base("Tools.OrganizeTemplats")
		{
		}

		public override string Text {
			get {
				return "Or&ganize Templates";
			}
		}

		public override void Execute()
		{
			// The path opens with whatever program the system associates with folders.
			Util.StartWithShell(ServiceManager.Settings.TemplatesPath);
		}
	}
}
