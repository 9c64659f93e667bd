/*
 * Signature of the editor container's EditorClosed and FileLoaded events, among others.
 */
namespace qualenex.SnippetCompiler.Services
{
	public delegate void EditorEventHandler(object sender, EditorEventArgs e);
}
