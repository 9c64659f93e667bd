/*
 * A menu entry bound to one command, with a Popup event and Remove.
 */
using qualenex.SnippetCompiler.Commands;

namespace qualenex.SnippetCompiler.Controls
{
	public interface IMenuItem
	{
		ICommand Command { get; }

		event System.EventHandler Popup;

		void Remove();
	}
}
