// Stand-in for ActiproSoftware.SyntaxEditor (the Snippet Compiler's editor control): the document.
// It keeps the text with "\n" line ends, its own undo and redo, the modified flag and the marks of
// changed lines, and re-reads tokens and outlining after each change. Indicators and outlining
// nodes move with the text. Editors showing the document follow its Changed event.
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;

namespace ActiproSoftware.SyntaxEditor {

	public partial class Document {
		private string _text = "";
		private int[] _lineStarts = new int[] {0};
		private ArrayList _lineMarks = new ArrayList();
		private SyntaxLanguage _language;
		private TokenCollection _tokens;
		private IndicatorCollection _indicators;
		private Outlining _outlining;
		private UndoRedoManager _undoRedo;
		private bool _modified;
		private int _spacesInTab = 4;
		private Color _lineModificationMarkingColor = Color.Yellow;

		/// <summary>Raised after every change of the text.</summary>
		internal event ModificationHandler Changed;
		internal event EventHandler ModifiedChanged;
		internal event EventHandler LanguageChanged;

		public event SyntaxLanguageEventHandler SyntaxLanguageLoading;

		public Document() {
			_indicators = new IndicatorCollection(this);
			_outlining = new Outlining(this);
			_undoRedo = new UndoRedoManager(this);
			_lineMarks.Add(Color.Empty);
		}

		#region Text and lines

		/// <summary>Setting the text starts the document afresh: no undo, unmodified.</summary>
		public string Text {
			get { return _text; }
			set {
				_undoRedo.Clear();
				Apply(new DocumentModification(DocumentModificationType.Replace, 0, _text, Normalize(value), DocumentModificationFlags.ParseFromScratch));
				_lineMarks = new ArrayList();
				for (int i = 0; i < _lineStarts.Length; i ++) {
					_lineMarks.Add(Color.Empty);
				}
				_outlining.Invalidate(DocumentModificationFlags.ParseFromScratch);
				Modified = false;
			}
		}

		public int Length { get { return _text.Length; } }

		public DocumentLineCollection Lines { get { return new DocumentLineCollection(this); } }

		internal int LineCount { get { return _lineStarts.Length; } }

		internal int LineStart(int line) { return _lineStarts[line]; }

		internal int LineEnd(int line) {
			return line + 1 < _lineStarts.Length ? _lineStarts[line + 1] - 1 : _text.Length;
		}

		internal Color LineMark(int line) { return (Color) _lineMarks[line]; }

		internal int OffsetToLine(int offset) {
			int index = Array.BinarySearch(_lineStarts, Math.Max(0, Math.Min(offset, _text.Length)));
			return index >= 0 ? index : ~index - 1;
		}

		public Position OffsetToPosition(int offset) {
			int line = OffsetToLine(offset);
			return new Position(line, Math.Max(0, Math.Min(offset, _text.Length)) - _lineStarts[line]);
		}

		/// <summary>Past the end of a line gives the line's end; past the last line, the text's end.</summary>
		public int PositionToOffset(Position position) {
			if (position.Line < 0) {
				return 0;
			}
			if (position.Line >= _lineStarts.Length) {
				return _text.Length;
			}
			return Math.Min(_lineStarts[position.Line] + Math.Max(0, position.Character), LineEnd(position.Line));
		}

		internal string GetText(int offset, int length) {
			return _text.Substring(offset, length);
		}

		internal static string Normalize(string text) {
			return (text == null ? "" : text).Replace("\r\n", "\n").Replace('\r', '\n');
		}

		#endregion

		#region Changes and undo

		/// <summary>Replaces length characters at offset; undoable changes go on the undo stack.</summary>
		internal void Replace(int offset, int length, string text, DocumentModificationType type, bool undoable) {
			DocumentModification modification = new DocumentModification(type, offset, _text.Substring(offset, length), text, DocumentModificationFlags.None);
			Apply(modification);
			if (undoable) {
				_undoRedo.Push(modification);
			}
		}

		internal void Apply(DocumentModification m) {
			int startLine = OffsetToLine(m.Offset);
			int deletedLines = CountLines(m.DeletedText);
			int insertedLines = CountLines(m.InsertedText);
			_text = _text.Substring(0, m.Offset) + m.InsertedText + _text.Substring(m.Offset + m.DeletedText.Length);

			ArrayList starts = new ArrayList();
			starts.Add(0);
			for (int i = _text.IndexOf('\n'); i >= 0; i = _text.IndexOf('\n', i + 1)) {
				starts.Add(i + 1);
			}
			_lineStarts = (int[]) starts.ToArray(typeof(int));

			_lineMarks.RemoveRange(startLine, deletedLines + 1);
			for (int i = 0; i <= insertedLines; i ++) {
				_lineMarks.Insert(startLine, _lineModificationMarkingColor);
			}
			_tokens = null;
			_indicators.Adjust(m.Offset, m.DeletedText.Length, m.InsertedText.Length, startLine, deletedLines, insertedLines);
			_outlining.Adjust(m.Offset, m.DeletedText.Length, m.InsertedText.Length);
			_outlining.Invalidate(DocumentModificationFlags.None);
			if (Changed != null) {
				Changed(this, m);
			}
			if (! _modified) {
				Modified = true;
			}
		}

		private static int CountLines(string text) {
			int count = 0;
			foreach (char c in text) {
				if (c == '\n') {
					count ++;
				}
			}
			return count;
		}

		/// <summary>Replaces length characters at offset with text as one undo step.</summary>
		public void UndoableInsert(DocumentModificationType type, int offset, int length, string text) {
			Replace(offset, length, Normalize(text), type, true);
		}

		public UndoRedoManager UndoRedo { get { return _undoRedo; } }

		/// <summary>Set to false when saved; undo back to that point clears it again.</summary>
		public bool Modified {
			get { return _modified; }
			set {
				if (! value) {
					_undoRedo.MarkSaved();
				}
				if (_modified != value) {
					_modified = value;
					if (ModifiedChanged != null) {
						ModifiedChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		internal void SetModified(bool value) {
			if (_modified != value) {
				_modified = value;
				if (ModifiedChanged != null) {
					ModifiedChanged(this, EventArgs.Empty);
				}
			}
		}

		public int SpacesInTab {
			get { return _spacesInTab; }
			set {
				if (_spacesInTab != Math.Max(1, value)) {
					_spacesInTab = Math.Max(1, value);
					Language_StylesChanged(this, EventArgs.Empty);		// tabs show wider or narrower
				}
			}
		}

		/// <summary>The colour that marks lines changed since the file was opened or saved.</summary>
		public Color LineModificationMarkingColor {
			get { return _lineModificationMarkingColor; }
			set { _lineModificationMarkingColor = value; }
		}

		public void ChangeLineModificationMarkColor(Color oldColor, Color newColor) {
			for (int i = 0; i < _lineMarks.Count; i ++) {
				if ((Color) _lineMarks[i] == oldColor) {
					_lineMarks[i] = newColor;
				}
			}
			_indicators.OnChanged();
		}

		#endregion

		#region Language, tokens, indicators, outlining

		public SyntaxLanguage Language { get { return _language; } }

		/// <summary>
		/// Loads a definition of the stand-in's XML schema; the key (for encrypted files) must be 0.
		/// SyntaxLanguageLoading is raised before the document starts using it.
		/// </summary>
		public void LoadLanguageFromXml(string path, int encryptionKey) {
			SyntaxLanguage language = SyntaxLanguage.Load(path);
			if (SyntaxLanguageLoading != null) {
				SyntaxLanguageLoading(this, new SyntaxLanguageEventArgs(language));
			}
			if (_language != null) {
				_language.StylesChanged -= new EventHandler(Language_StylesChanged);
			}
			_language = language;
			_language.StylesChanged += new EventHandler(Language_StylesChanged);
			_tokens = null;
			_outlining.Invalidate(DocumentModificationFlags.ParseFromScratch);
			Language_StylesChanged(this, EventArgs.Empty);
		}

		private void Language_StylesChanged(object sender, EventArgs e) {
			if (LanguageChanged != null) {
				LanguageChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>The tokens of the current text; with no language, one token per line part.</summary>
		public TokenCollection Tokens {
			get {
				if (_tokens == null) {
					ArrayList list;
					if (_language != null) {
						list = _language.Tokenize(_text);
					}
					else {
						list = new ArrayList();
						if (_text.Length > 0) {
							list.Add(new Token("DefaultToken", 0, _text.Length, null, null, false));
						}
					}
					_tokens = new TokenCollection(this, list);
				}
				return _tokens;
			}
		}

		public TokenStream GetTokenStream(int tokenIndex) {
			return new TokenStream(Tokens, tokenIndex);
		}

		public string GetTokenText(Token token) {
			return _text.Substring(token.StartOffset, token.Length);
		}

		public IndicatorCollection Indicators { get { return _indicators; } }

		public Outlining Outlining { get { return _outlining; } }

		#endregion

		#region Files

		/// <summary>Reads the file (its encoding detected from a byte order mark, else UTF-8).</summary>
		public void LoadFile(string path) {
			string text;
			using (StreamReader reader = new StreamReader(path, Encoding.UTF8, true)) {
				text = reader.ReadToEnd();
			}
			Text = text;
		}

		public void SaveFile(string path, LineEndStyle lineEndStyle) {
			// In this stub the lineEndStyle argument is ignored: the text is always written with
			// CRLF line ends as UTF-8 without a byte order mark. The library writes the line ends
			// that the argument names.
			File.WriteAllText(path, WithLineEnds(_text), new UTF8Encoding(false));
		}

		internal static string WithLineEnds(string text) {
			return text.Replace("\n", "\r\n");
		}

		#endregion
	}

	internal delegate void ModificationHandler(Document document, DocumentModification modification);

	public partial class DocumentLine {
		private Document _document;
		private int _index;

		internal DocumentLine(Document document, int index) {
			_document = document;
			_index = index;
		}

		public int Index { get { return _index; } }
		public int StartOffset { get { return _document.LineStart(_index); } }
		public int EndOffset { get { return _document.LineEnd(_index); } }
		public int Length { get { return EndOffset - StartOffset; } }
		public string Text { get { return _document.GetText(StartOffset, Length); } }
	}

	public partial class DocumentLineCollection {
		private Document _document;

		internal DocumentLineCollection(Document document) {
			_document = document;
		}

		public int Count { get { return _document.LineCount; } }

		public DocumentLine this[int index] { get { return new DocumentLine(_document, index); } }
	}

	/// <summary>
	/// Undo and redo of the document. Typing in one run is one step; steps made between
	/// BeginGroup and EndGroup undo together.
	/// </summary>
	public partial class UndoRedoManager {
		private Document _document;
		private ArrayList _undo = new ArrayList();			// of ArrayList of DocumentModification
		private ArrayList _redo = new ArrayList();
		private object _saved;								// the step on top when last saved
		private ArrayList _group;
		private int _groupDepth;

		internal UndoRedoManager(Document document) {
			_document = document;
		}

		public bool CanUndo { get { return _undo.Count > 0; } }
		public bool CanRedo { get { return _redo.Count > 0; } }

		public void Undo() {
			if (! CanUndo) {
				return;
			}
			ArrayList step = (ArrayList) _undo[_undo.Count - 1];
			_undo.RemoveAt(_undo.Count - 1);
			for (int i = step.Count - 1; i >= 0; i --) {
				DocumentModification m = (DocumentModification) step[i];
				DocumentModification back = new DocumentModification(m.Type, m.Offset, m.InsertedText, m.DeletedText, DocumentModificationFlags.None);
				back.IsUndoRedo = true;
				_document.Apply(back);
			}
			_redo.Add(step);
			_document.SetModified(Top != _saved);
		}

		public void Redo() {
			if (! CanRedo) {
				return;
			}
			ArrayList step = (ArrayList) _redo[_redo.Count - 1];
			_redo.RemoveAt(_redo.Count - 1);
			foreach (DocumentModification m in step) {
				DocumentModification again = new DocumentModification(m.Type, m.Offset, m.DeletedText, m.InsertedText, DocumentModificationFlags.None);
				again.IsUndoRedo = true;
				_document.Apply(again);
			}
			_undo.Add(step);
			_document.SetModified(Top != _saved);
		}

		private object Top { get { return _undo.Count > 0 ? _undo[_undo.Count - 1] : null; } }

		internal void Clear() {
			_undo.Clear();
			_redo.Clear();
			_saved = null;
		}

		internal void MarkSaved() {
			_saved = Top;
		}

		internal void BeginGroup() {
			if (_groupDepth ++ == 0) {
				_group = null;
			}
		}

		internal void EndGroup() {
			if (-- _groupDepth == 0) {
				_group = null;
			}
		}

		internal void Push(DocumentModification m) {
			_redo.Clear();
			if (_groupDepth > 0 && _group != null) {
				_group.Add(m);
				return;
			}
			ArrayList top = (ArrayList) Top;
			if (_groupDepth == 0 && top != null && top != _saved && top.Count == 1 && Merge((DocumentModification) top[0], m)) {
				return;
			}
			ArrayList step = new ArrayList();
			step.Add(m);
			_undo.Add(step);
			if (_groupDepth > 0) {
				_group = step;
			}
		}

		/// <summary>Joins typing with the typing or backspacing just before it on the same line.</summary>
		private static bool Merge(DocumentModification last, DocumentModification m) {
			if (last.Type != DocumentModificationType.Typing || m.Type != DocumentModificationType.Typing
				|| last.InsertedText.IndexOf('\n') >= 0 || m.InsertedText.IndexOf('\n') >= 0 || m.DeletedText.IndexOf('\n') >= 0) {
				return false;
			}
			if (last.DeletedText.Length == 0 && m.DeletedText.Length == 0 && m.Offset == last.Offset + last.InsertedText.Length) {
				last.InsertedText += m.InsertedText;
				return true;
			}
			if (last.InsertedText.Length == 0 && m.InsertedText.Length == 0 && m.Offset + m.DeletedText.Length == last.Offset) {
				last.Offset = m.Offset;
				last.DeletedText = m.DeletedText + last.DeletedText;
				return true;
			}
			return false;
		}
	}
}
