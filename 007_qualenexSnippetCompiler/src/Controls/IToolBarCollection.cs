/*
 * Toolbars reachable by name, created with an initial visibility, with events for additions and
 * removals.
 */
namespace qualenex.SnippetCompiler.Controls
{
	public interface IToolBarCollection
	{
		event ToolBarEventHandler ToolBarAdded;
		event ToolBarEventHandler ToolBarRemoved;

		IToolBar AddToolBar(string name, bool visible);

		IToolBar this[string name] { get; }
	}
}
