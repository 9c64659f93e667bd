// Stand-in for ActiproSoftware.SyntaxEditor (the Snippet Compiler's editor control): the view of
// the editor with its selection and the editing commands (clipboard, indent, comment, casing,
// white space, line indicator navigation). Each command is one undo step.
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor {

	public partial class EditorView {
		private SyntaxEditor _editor;
		private Selection _selection;
		private EditorViewFindReplace _findReplace;

		internal EditorView(SyntaxEditor editor) {
			_editor = editor;
			_selection = new Selection(editor);
			_findReplace = new EditorViewFindReplace(editor);
		}

		private Document Document { get { return _editor.Document; } }

		public Selection Selection { get { return _selection; } }

		public EditorViewFindReplace FindReplace { get { return _findReplace; } }

		public string SelectedText {
			get { return Document.GetText(_editor.SelMin, _editor.SelMax - _editor.SelMin); }
			set { _editor.ReplaceSelection(Document.Normalize(value), DocumentModificationType.Replace); }
		}

		public DocumentLine CurrentDocumentLine {
			get { return Document.Lines[Document.OffsetToLine(_editor.SelEnd)]; }
		}

		public void InsertText(string text) {
			_editor.ReplaceSelection(Document.Normalize(text), DocumentModificationType.InsertBlock);
		}

		public void ScrollToCaret() {
			_editor.SyncView(true);
		}

		#region Clipboard

		public bool CanPaste {
			get {
				try {
					return Clipboard.ContainsText();
				}
				catch (Exception) {
					return false;
				}
			}
		}

		public void CopyToClipboard() {
			if (_editor.SelMax > _editor.SelMin) {
				Clipboard.SetText(Document.WithLineEnds(SelectedText));
			}
		}

		public void CutToClipboard() {
			if (_editor.SelMax > _editor.SelMin) {
				CopyToClipboard();
				_editor.ReplaceSelection("", DocumentModificationType.Replace);
				_editor.RaiseSelectionChanged();
			}
		}

		public void PasteFromClipboard() {
			if (CanPaste) {
				InsertText(Clipboard.GetText());
				_editor.RaiseSelectionChanged();
			}
		}

		#endregion

		#region Editing

		/// <summary>Deletes the selection, or the character after the caret.</summary>
		public void Delete() {
			int start = _editor.SelMin;
			int end = _editor.SelMax;
			if (start == end && end < Document.Length) {
				end ++;
			}
			if (end > start) {
				_editor.Edit(start, end, "", DocumentModificationType.Replace, start);
				_editor.RaiseSelectionChanged();
			}
		}

		/// <summary>Adds one indent at the start of each selected line.</summary>
		public void Indent() {
			string indent = _editor.ConvertTabsToSpaces ? new string(' ', Document.SpacesInTab) : "\t";
			ChangeLines(delegate(string line) { return line.Length == 0 ? line : indent + line; });
		}

		/// <summary>Removes one indent (a tab or up to a tab's width of spaces) from each selected line.</summary>
		public void Outdent() {
			int tab = Document.SpacesInTab;
			ChangeLines(delegate(string line) {
				if (line.StartsWith("\t")) {
					return line.Substring(1);
				}
				int n = 0;
				while (n < tab && n < line.Length && line[n] == ' ') {
					n ++;
				}
				return line.Substring(n);
			});
		}

		public void CommentLines(string prefix) {
			ChangeLines(delegate(string line) { return prefix + line; });
		}

		/// <summary>Removes the prefix where it starts a line (after its indent).</summary>
		public void UncommentLines(string prefix) {
			ChangeLines(delegate(string line) {
				int indent = line.Length - line.TrimStart(' ', '\t').Length;
				return string.CompareOrdinal(line, indent, prefix, 0, prefix.Length) == 0 ? line.Remove(indent, prefix.Length) : line;
			});
		}

		/// <summary>Upper or lower case of the selection, or of the character after the caret.</summary>
		public void ChangeCharacterCasing(CharacterCasing casing) {
			int start = _editor.SelMin;
			int end = _editor.SelMax;
			if (start == end) {
				if (end >= Document.Length) {
					return;
				}
				end ++;
			}
			string text = Document.GetText(start, end - start);
			text = casing == CharacterCasing.Upper ? text.ToUpper() : casing == CharacterCasing.Lower ? text.ToLower() : text;
			bool selected = _editor.SelMax > _editor.SelMin;
			_editor.Edit(start, end, text, DocumentModificationType.Replace, end);
			if (selected) {
				_editor.SetSelection(start, end, false);
			}
		}

		/// <summary>Deletes the spaces and tabs around the caret, or those inside the selection.</summary>
		public void DeleteHorizontalWhitespace() {
			string text = Document.Text;
			int start = _editor.SelMin;
			int end = _editor.SelMax;
			if (start == end) {
				while (start > 0 && (text[start - 1] == ' ' || text[start - 1] == '\t')) {
					start --;
				}
				while (end < text.Length && (text[end] == ' ' || text[end] == '\t')) {
					end ++;
				}
				if (end > start) {
					_editor.Edit(start, end, "", DocumentModificationType.Replace, start);
				}
				return;
			}
			string changed = Regex.Replace(text.Substring(start, end - start), "[ \t]+", "");
			_editor.Edit(start, end, changed, DocumentModificationType.Replace, start + changed.Length);
			_editor.SetSelection(start, start + changed.Length, false);
		}

		private delegate string LineChange(string line);

		/// <summary>Changes each line the selection touches (not a last line it only reaches the start of), then selects them.</summary>
		private void ChangeLines(LineChange change) {
			int firstLine = Document.OffsetToLine(_editor.SelMin);
			int lastLine = Document.OffsetToLine(_editor.SelMax);
			if (lastLine > firstLine && Document.LineStart(lastLine) == _editor.SelMax) {
				lastLine --;
			}
			int start = Document.LineStart(firstLine);
			int end = Document.LineEnd(lastLine);
			string[] lines = Document.GetText(start, end - start).Split('\n');
			for (int i = 0; i < lines.Length; i ++) {
				lines[i] = change(lines[i]);
			}
			string text = string.Join("\n", lines);
			int caret = _editor.SelEnd;
			bool selected = _editor.SelMax > _editor.SelMin;
			_editor.Edit(start, end, text, DocumentModificationType.Replace, start + text.Length);
			if (selected) {
				_editor.SetSelection(start, start + text.Length, false);
			}
			else {
				caret = Math.Max(start, caret + text.Length - (end - start));		// one line: the caret moves with its text
				_editor.SetSelection(caret, caret, false);
			}
		}

		#endregion

		#region Line indicators

		/// <summary>The line of the next line indicator of that name after the caret's line (wrapping), or -1.</summary>
		public int FindNextLineIndicator(string name) {
			return FindLineIndicator(name, 1);
		}

		public int FindPreviousLineIndicator(string name) {
			return FindLineIndicator(name, -1);
		}

		public void GotoNextLineIndicator(string name) {
			GotoLine(FindNextLineIndicator(name));
		}

		public void GotoPreviousLineIndicator(string name) {
			GotoLine(FindPreviousLineIndicator(name));
		}

		private int FindLineIndicator(string name, int direction) {
			int current = Document.OffsetToLine(_editor.SelEnd);
			int best = -1;
			int wrap = -1;
			for (int i = 0; i < Document.Indicators.Count; i ++) {
				LineIndicator indicator = Document.Indicators[i] as LineIndicator;
				if (indicator == null || indicator.Name != name) {
					continue;
				}
				int line = indicator.LineIndex;
				if ((line - current) * direction > 0 && (best < 0 || (line - best) * direction < 0)) {
					best = line;
				}
				if (wrap < 0 || (line - wrap) * direction < 0) {
					wrap = line;
				}
			}
			return best >= 0 ? best : wrap;
		}

		private void GotoLine(int line) {
			if (line < 0 || line >= Document.LineCount) {
				return;
			}
			int offset = Document.LineStart(line);
			Document.Outlining.EnsureVisible(offset, offset);
			_editor.SetSelection(offset, offset, true);
		}

		#endregion
	}

	/// <summary>The selection in document offsets; the caret is at EndOffset.</summary>
	public partial class Selection {
		private SyntaxEditor _editor;

		internal Selection(SyntaxEditor editor) {
			_editor = editor;
		}

		public int StartOffset {
			get { return _editor.SelStart; }
			set { _editor.SetSelection(value, _editor.SelEnd, true); }
		}

		public int EndOffset {
			get { return _editor.SelEnd; }
			set { _editor.SetSelection(_editor.SelStart, value, true); }
		}

		public Position StartPosition { get { return _editor.Document.OffsetToPosition(StartOffset); } }

		public Position EndPosition { get { return _editor.Document.OffsetToPosition(EndOffset); } }

		public void SelectAll() {
			_editor.SetSelection(0, _editor.Document.Length, false);
		}
	}

	public partial class Caret {
		private SyntaxEditor _editor;

		internal Caret(SyntaxEditor editor) {
			_editor = editor;
		}

		public int Offset {
			get { return _editor.SelEnd; }
			set { _editor.SetSelection(value, value, true); }
		}
	}
}
