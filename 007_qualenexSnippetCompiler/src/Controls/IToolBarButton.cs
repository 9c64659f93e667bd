/*
 * A toolbar button exposing its command, an optional menu, and Remove.
 */
using qualenex.SnippetCompiler.Commands;

namespace qualenex.SnippetCompiler.Controls
{
	public interface IToolBarButton
	{
		ICommand Command { get; }

		IMenu Menu { get; }

		void Remove();
	}
}
