/*
 * Creates the Build and Text Editor toolbars. Each method asks the application's toolbar
 * collection for a new visible toolbar, looks up the registered commands by type in the command
 * manager, and adds a button for each one in the order listed.
 */
using qualenex.SnippetCompiler.Commands;
using qualenex.SnippetCompiler.Controls;
using qualenex.SnippetCompiler.Services;


namespace qualenex.SnippetCompiler
{
	internal class ToolBarBuilder
	{
		public static void CreateBuildToolBar()
		{
			CommandManager commandManager = ServiceManager.CommandManager;
			IApplication app = ServiceManager.Application;
			IToolBar	toolbar = app.ToolBars.AddToolBar("Build", true);

			// The commands must already be registered, because the manager is indexed by command
			// type.
			toolbar.AddButton(commandManager[typeof(BuildCurrentCommand)]);
			toolbar.AddButton(commandManager[typeof(BuildAllCommand)]);
		}
		
		public static void CreateTextEditorToolBar()
		{
			CommandManager commandManager = ServiceManager.CommandManager;
			IApplication app = ServiceManager.Application;
			IToolBar	toolbar = app.ToolBars.AddToolBar("Text Editor", true);

			toolbar.AddButton(commandManager[typeof(DecreaseIndentCommand)]);
			toolbar.AddButton(commandManager[typeof(IncreaseIndentCommand)]);
			// The separators split the buttons into an indent group, a comment group and a
			// bookmark group.
			toolbar.AddSeparator();
			toolbar.AddButton(commandManager[typeof(CommentSelectionCommand)]);
			toolbar.AddButton(commandManager[typeof(UncommentSelectionCommand)]);
			toolbar.AddSeparator();
			toolbar.AddButton(commandManager[typeof(ToggleBookmarkCommand)]);
			toolbar.AddButton(commandManager[typeof(PreviousBookmarkInDocumentCommand)]);
			toolbar.AddButton(commandManager[typeof(NextBookmarkInDocumentCommand)]);
			toolbar.AddButton(commandManager[typeof(ClearBookmarksCommand)]);
		}
	}
}
