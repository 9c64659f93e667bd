/*
 * Declares a container of open editors that can be counted, indexed and enumerated, loads files or
 * projects, closes editors singly or all at once, tracks a selected editor and raises events
 * around these actions.
 */
using System;

namespace qualenex.SnippetCompiler.Services
{
	public interface IEditorContainer
	{
		int Count { get; }

		// Methods
		bool Close(IEditor editor);
		bool CloseAll();
		System.Collections.IEnumerator GetEnumerator();
		int IndexOf(IEditor editor);
		IEditor LoadFile(System.IO.FileInfo file, bool isTemplate);
		void LoadProject(System.IO.FileInfo file);

		// Properties
		IEditor SelectedEditor { get; set; }
		IEditor this[int index] { get; }

		// Events
		event EditorEventHandler EditorClosing;
		event EditorEventHandler EditorClosed;
		event EditorEventHandler FileLoaded;
		event EditorEventHandler FileLoading;
		event EventHandler SelectedEditorChanged;
	}
}
