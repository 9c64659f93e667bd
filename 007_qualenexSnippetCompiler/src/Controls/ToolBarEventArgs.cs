/*
 * Event data carrying the toolbar that the ToolBarAdded or ToolBarRemoved event concerns.
 */
using System;

namespace qualenex.SnippetCompiler.Controls
{
	public class ToolBarEventArgs : EventArgs
	{
		private IToolBar _toolBar;

		public ToolBarEventArgs(IToolBar toolBar)
		{
			_toolBar = toolBar;
		}

		public IToolBar ToolBar
		{
			get
			{
				return _toolBar;
			}
		}
	}
}
