/*
 * Signature of the ToolBarAdded and ToolBarRemoved events of IToolBarCollection.
 */
namespace qualenex.SnippetCompiler.Controls
{
	public delegate void ToolBarEventHandler(object sender, ToolBarEventArgs e);
}
