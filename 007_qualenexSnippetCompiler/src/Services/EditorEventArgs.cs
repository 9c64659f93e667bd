/*
 * Event data carrying the editor that an EditorEventHandler event concerns, such as one just
 * loaded or closed.
 */
using System;

namespace qualenex.SnippetCompiler.Services
{
	public class EditorEventArgs : EventArgs
	{
		private IEditor _editor;

		public EditorEventArgs(IEditor editor)
		{
			_editor = editor;
		}

		public IEditor Editor
		{
			get
			{
				return _editor;
			}
		}
	}
}
