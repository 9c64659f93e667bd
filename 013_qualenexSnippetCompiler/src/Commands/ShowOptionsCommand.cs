/*
 * Command registered as "Tools.Options". It asks the application service to show the options
 * dialog with the General page selected.
 */
using qualenex.SnippetCompiler.Services;


namespace qualenex.SnippetCompiler.Commands
{
	/// <summary>
	/// Command to pop-up the Options dialog for editing users options.
	/// </summary>
	[AutoRegisterCommandAttribute]
	public class ShowOptionsCommand : CommandBase
	{
		public ShowOptionsCommand() : base("Tools.Options")
		{
		}

		public override string Text {
			get {
				return "&Options...";
			}
		}

		public override void Execute() {
			IApplication app = (IApplication)ServiceContainer.GetService(typeof(IApplication));
			// The path is matched without regard to case against the text of the tree's top-level
			// nodes.
			app.ShowOptions("General");
		}
	}
}
