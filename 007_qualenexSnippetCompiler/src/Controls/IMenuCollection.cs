/*
 * Child menus of an IMenu, reachable by index or by text, with Clear and Remove.
 */
namespace qualenex.SnippetCompiler.Controls
{
	public interface IMenuCollection
	{
		IMenu this[int index] { get; }

		IMenu this[string text] { get; }

		void Clear();

		void Remove(IMenu menu);
	}
}
