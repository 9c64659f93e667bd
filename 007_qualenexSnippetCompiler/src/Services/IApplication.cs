/*
 * Services the main window exposes to commands and add-ins: its form, font, main and context
 * menus, toolbars and renderer, status text, the options dialog and stopping the running snippet
 * process.
 */
using System.Drawing;
using System.Windows.Forms;

using qualenex.SnippetCompiler.Controls;

namespace qualenex.SnippetCompiler.Services
{
	public interface IApplication
	{
		///<summary>
		/// The font displayed within the section of the main form that is available.
		///</summary>
		Font Font { get; }

		IMenu EditorContextMenu { get; }

		void KillSnippetProcess();

		Form MainForm { get; }
		
		IMenu MainMenu { get; }

		void ShowOptions();
		void ShowOptions(string pageName);

		string StatusText { get; set; }

		IToolBarCollection ToolBars { get; }

		ToolStripRenderer ToolStripRenderer { get; }
	}
}
