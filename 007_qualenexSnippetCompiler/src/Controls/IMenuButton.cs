/*
 * A toolbar button with a drop-down menu, such as New and Open on the Standard toolbar; Popup is
 * raised just before the drop-down opens so that it can be refilled.
 */
namespace qualenex.SnippetCompiler.Controls
{
	public interface IMenuButton : IToolBarButton
	{
		event System.EventHandler Popup;
	}
}
