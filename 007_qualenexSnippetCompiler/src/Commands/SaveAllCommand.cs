/*
 * Command File.SaveAll that saves every open editor in container order and re-evaluates its
 * enabled state whenever the selected editor changes.
 */
using qualenex.SnippetCompiler.Services;
using System;

namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class SaveAllCommand : CommandBase
	{
		private IEditorContainer _editorContainer;

		public SaveAllCommand()
			: base("File.SaveAll")
		{
		}

		protected override void OnInitialize()
		{
			_editorContainer = (IEditorContainer)ServiceContainer.GetService(typeof(IEditorContainer));
			_editorContainer.SelectedEditorChanged += new EventHandler(EditorContainer_SelectedEditorChanged);
		}
		
		public override void Execute()
		{
			foreach (IEditor editor in EditorContainer)
			{
				// Stops at the first editor whose Save returns false, so the editors after it are
				// not attempted.
				if (!editor.Save())
				{
					return;
				}
			}
		}

		public override string Text
		{
			get
			{
				return "Save A&ll";
			}
		}

		protected override string SmallImageName
		{
			get
			{
				return "SaveAll.png";
			}
		}

		private void EditorContainer_SelectedEditorChanged(object sender, EventArgs e)
		{
			// Enabled only while at least one editor remains open.
			Enabled = _editorContainer.Count > 0;
		}
	}
}
