/*
 * Toolbar buttons reachable by index or by text, with Clear.
 */
namespace qualenex.SnippetCompiler.Controls
{
	public interface IToolBarButtonCollection
	{
		IToolBarButton this[int index] { get; }

		IToolBarButton this[string text] { get; }

		void Clear();
	}
}
