/*
 * Contract for one open snippet editor, which the edit, export, print and bookmark commands drive
 * by each calling one member on the current editor. Save and SaveAs report success as a bool,
 * which SaveAllCommand uses to stop at the first failure; FileInfo supplies the full path
 * SaveProjectCommand records; Selection and Position describe the selection and caret as
 * DocumentSelection and DocumentPosition values.
 */
using System;
using System.Drawing;
using System.IO;

using qualenex.SnippetCompiler.Languages;

namespace qualenex.SnippetCompiler.Services
{
	public interface IEditor
	{
		/// <summary>
		/// Takes the place as a line and character pair, plus a flag marking the entry as a warning
		/// instead of an error; ClearErrors removes all of them.
		/// </summary>
		void AddError(int line, int character, string description, bool warning);

		bool CanPaste { get; }

		bool CanRedo { get; }

		bool CanUndo { get; }

		///<summary>
		/// Clears all the errors.
		///</summary>
		void ClearErrors();

		///<summary>
		/// Clears all the bookmarks.
		///</summary>
		void ClearBookmarks();

		///<summary>
		/// Closes this editor, returning whether the file was successfully saved if it needed to be saved.
		///</summary>
		bool Close();
		
		///<summary>
		/// Cuts the selected text to the clipboard.
		/// </summary>
		void Cut();

		///<summary>
		/// Comments out the selected text.
		///</summary>
		void CommentSelection();

		///<summary>
		/// Copies the selected text to the clipboard.
		///</summary>
		void Copy();

		/// <summary>
		/// Counterpart of IncreaseIndent; DecreaseIndentCommand is its caller.
		/// </summary>
		void DecreaseIndent();

		///<summary>
		/// Deletes the selected text.
		///</summary>
		void Delete();

		/// <summary>
		/// Called by DeleteHorizontalWhiteSpaceCommand, which adds no checks of its own.
		/// </summary>
		void DeleteHorizontalWhiteSpace();

		///<summary>
		/// Copies the current line of text and pastes it below. The current line number is incremented.
		///</summary>
		void DuplicateLine();

		///<summary>
		/// Copies the text in HTML form to the clipboard.
		///</summary>
		void ExportHtmlToClipboard();

		///<summary>
		/// Exports the editor's contents to an HTML file.
		///</summary>
		///<param name="file">The file to export to.</param>
		void ExportHtmlToFile(FileInfo file);

		///<summary>
		/// Copies the contents of the editor in rich text form to the clipboard.
		///</summary>
		void ExportRtfToClipboard();

		///<summary>
		/// The <see cref="FileInfo" /> associated with this Snippet Editor.
		///</summary>
		FileInfo FileInfo { get; }

		/// <summary>
		/// Turns a line and character pair, like the one AddError takes, into an offset of the kind
		/// Select and the highlight members accept.
		/// </summary>
		int GetOffset(int line, int character);

		/// <summary>
		/// Returns whether a bookmark was reached; GoToPreviousBookmark reports the same going
		/// backwards, and ClearBookmarks removes them all.
		/// </summary>
		bool GoToNextBookmark();
	
		bool GoToPreviousBookmark();

		///<summary>
		/// Increases the indent of the current line.
		///</summary>
		void IncreaseIndent();

		///<summary>
		/// Inserts the specified text.
		///</summary>
		/// <param name="text">The text to insert.</param>
		void InsertText(string text);

		///<summary>
		/// Displays an incremental search control.
		///</summary>
		void IncrementalSearch();

		///<summary>
		/// Determines whether the current snippet is a template.
		///</summary>
		bool IsTemplate { get; set; }

		///<summary>
		/// Gets the <see cref="Language" /> that is being used for this editor.
		/// </summary>
		ILanguage Language { get; }

		///<summary>
		/// Gets the lines of this editor.
		///</summary>
		string[] Lines { get; }

		///<summary>
		/// Converts the selected text to uppercase. If no text is selected, the current word is converted.
		///</summary>
		void MakeUpperCase();

		///<summary>
		/// Converts the selected text to lowercase. If no text is selected, the current word is converted.
		///</summary>
		void MakeLowerCase();

		///<summary>
		/// Determines whether the editor was modified since the last save.
		///</summary>
		bool Modified { get; }

		///<summary>
		/// Pastes the clipboard's text into this editor.
		///</summary>
		void Paste();

		/// <summary>
		/// Uses the same DocumentPosition type that DocumentSelection stores at each end.
		/// </summary>
		DocumentPosition Position { get; }

		///<summary>
		/// Prints this editor.
		///</summary>
		void Print();

		///<summary>
		/// Displays a print preview of this editor.
		///</summary>
		void PrintPreview();

		///<summary>
		/// Redoes the next action that was undone.
		///</summary>
		void Redo();

		///<summary>
		/// Saves this editor.
		///</summary>
		///<returns>Returns true if the file file successfully saved.</returns>
		bool Save();

		///<summary>
		/// Saves this editor after prompting for a filename.
		///</summary>
		///<returns>Returns true if the file file successfully saved.</returns>
		bool SaveAs();

		///<summary>
		/// Saves the file as an RTF file with the given filename.
		///</summary>
		///<param name="filename">The name of the file to save as an RTF file.</param>
		void SaveAsRtf(string filename);

		///<summary>
		/// Scrolls the view to focus on the caret.
		///</summary>
		void ScrollToCaret();

		///<summary>
		/// Selects the text of the given length at the given offset.
		///</summary>
		void Select(int offset, int length, bool ensureVisible);

		///<summary>
		/// Selects all the text.
		///</summary>
		void SelectAll();

		///<summary>
		/// Gets or sets the currently selected text.
		///</summary>
		string SelectedText { get; set; }

		/// <summary>
		/// Offsets and positions for both ends; Length is end minus start, so offsets 10 to 15 give
		/// 5.
		/// </summary>
		DocumentSelection Selection { get; }

		/// <summary>
		/// Raised when the selection changes, so listeners can read Selection again.
		/// </summary>
		event EventHandler SelectionChanged;

		///<summary>
		/// Starts automatic outlining.
		///</summary>
		void StartAutomaticOutlining();

		///<summary>
		/// Stops outlining.
		///</summary>
		void StopOutlining();

		/// <summary>
		/// Colours length characters starting at offset with the given colours for the given time
		/// span; the Word variant takes only an offset and no length.
		/// </summary>
		void TemporarilyHighlight(Color foreColor, Color backColor, TimeSpan time, int offset, int length);
		
		void TemporarilyHighlightWord(Color foreColor, Color backColor, TimeSpan time, int offset);

		/// <summary>
		/// Read-only; callers change the text through InsertText, SelectedText, Paste and the other
		/// edit members.
		/// </summary>
		string Text { get; }

		///<summary>
		/// Toggles the collapsed state of all outlining nodes on the current editor.
		///</summary>
		void ToggleAllOutlining();

		///<summary>
		/// Toggles the collapsed state of the outlining node on the current line.
		///</summary>
		void ToggleOutliningExpansion();

		///<summary>
		/// Toggles the bookmark on the specified line.
		///</summary>
		void ToggleBookmark(int line);

		///<summary>
		/// Uncomments out the selected text.
		///</summary>
		void UncommentSelection();

		///<summary>
		/// Undoes the last action.
		///</summary>
		void Undo();
	}
}
