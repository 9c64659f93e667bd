/*
 * Base for the commands that act on an open editor: they are enabled only while at least one
 * editor is open, rechecked whenever the selected editor changes or an editor is closed.
 */
using System;

using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Commands
{
	public abstract class TextEditorCommand : CommandBase
	{
		protected TextEditorCommand(string name)
			: base(name)
		{
		}

		protected override void OnInitialize()
		{
			IEditorContainer editorContainer = EditorContainer;
			Enabled = editorContainer.Count > 0;
			editorContainer.SelectedEditorChanged += delegate { Enabled = editorContainer.Count > 0; };
			editorContainer.EditorClosed += delegate { Enabled = editorContainer.Count > 0; };
		}
	}
}
