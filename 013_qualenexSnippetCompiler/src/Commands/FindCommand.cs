/*
 * Command registered as "Edit.Find" that opens the find dialog pre-filled with the editor's
 * current selection. Its icon marks magenta as transparent, which menu items built from it apply.
 */
using System.Drawing;
using ActiproSoftware.SyntaxEditor;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Commands
{
	/// <summary>
	/// Show Find Form
	/// </summary>
	[AutoRegisterCommand()]
	public class FindCommand : TextEditorCommand
	{
		/// <summary>
		/// Creates and initializes the command
		/// </summary>
		public FindCommand() : base("Edit.Find")
		{
		}

		public override string Text
		{
			get
			{
				return "&Find...";
			}
		}

		/// <summary>
		/// Shows the find dialog for the selected text.
		/// </summary>
		public override void Execute()
		{
			// The search text is set before ShowFind so that the dialog opens already holding the
			// selection.
			if (ServiceManager.Editor.SelectedText.Length > 0)
				ServiceManager.FindReplace.FindText = ServiceManager.Editor.SelectedText;
			ServiceManager.FindReplace.ShowFind();
		}

		public override System.Drawing.Image SmallImage
		{
			get
			{
				return Images.Find;
			}
		}

		/// <summary>
		/// Magenta pixels in the Find image are drawn transparent by any ScToolStripMenuItem built
		/// from this command.
		/// </summary>
		public override System.Drawing.Color SmallImageTransparencyColor
		{
			get
			{
				return Color.Magenta;
			}
		}
	}
}
