// Stand-in for ActiproSoftware.SyntaxEditor (the Snippet Compiler's editor control): the control.
// A RichTextBox shows a view of the Document: collapsed outlining nodes show their label, visible
// white space shows marks; colours come from the language's styles, span indicators and bracket
// matching. Keys that change text are done on the Document (its own undo); what the RichTextBox
// changes by itself is read back by comparing its text with the view. A margin on the left draws
// line indicators, line numbers, marks of changed lines and outlining boxes.
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor {

	public partial class SyntaxEditor : Control {
		private Document _document;
		private EditorView _view;
		private Caret _caret;
		private IntelliPrompt _intelliPrompt;
		private PrintSettings _printSettings = new PrintSettings();
		/// <summary>
		/// In this stub the text is shown and edited in a hosted RichTextBox that mirrors the
		/// Document, unlike the real SyntaxEditor, which paints its text itself.
		/// </summary>
		internal EditBox Box;
		private EditorMargin _margin;
		private TipForm _hoverTip;
		private Timer _hoverTimer = new Timer();
		private Point _hoverPoint;

		private bool _indicatorMarginVisible = true;
		private int _indicatorMarginWidth = 17;
		private bool _lineNumberMarginVisible;
		private bool _bracketHighlightingVisible;
		private bool _convertTabsToSpaces;
		private bool _whitespaceSpacesVisible;
		private bool _whitespaceTabsVisible;
		private bool _whitespaceLineEndsVisible;

		// the view: the text the RichTextBox shows and how it maps to the document
		internal string ViewText;
		private Segment[] _segments = new Segment[0];
		internal int[] ViewLineStarts = new int[] {0};
		private string[] _lineSignatures = new string[0];
		private ArrayList _styles = new ArrayList();			// of StyleEntry, index 0 is plain text
		private Hashtable _styleIds = new Hashtable();
		private int _suppress;
		private int _ownEdit;
		private bool _syncing;
		internal int SelStart;
		internal int SelEnd;
		private int _lastCaret;

		private static FieldInfo _vScrollField = typeof(TextBoxBase).GetField("vscroll", BindingFlags.NonPublic | BindingFlags.Instance);
		private static FieldInfo _hScrollField = typeof(TextBoxBase).GetField("hscroll", BindingFlags.NonPublic | BindingFlags.Instance);

		public event IndicatorMarginClickEventHandler IndicatorMarginClick;
		public event EventHandler DocumentModifiedChanged;
		public event TriggerEventHandler Trigger;
		public event TokenMouseEventHandler TokenMouseHover;
		public event SelectionEventHandler SelectionChanged;

		public SyntaxEditor() {
			Box = new EditBox(this);
			_margin = new EditorMargin(this);
			_view = new EditorView(this);
			_caret = new Caret(this);
			_intelliPrompt = new IntelliPrompt(this);
			_hoverTip = new TipForm();
			Controls.Add(Box);
			Controls.Add(_margin);
			Box.HandleCreated += new EventHandler(Box_HandleCreated);
			Box.TextChanged += new EventHandler(Box_TextChanged);
			Box.SelectionChanged += new EventHandler(Box_SelectionChanged);
			Box.VScroll += new EventHandler(Box_Scroll);
			Box.HScroll += new EventHandler(Box_Scroll);
			Box.Resize += new EventHandler(Box_Scroll);
			Box.MouseMove += new MouseEventHandler(Box_MouseMove);
			Box.MouseLeave += new EventHandler(Box_MouseLeave);
			Box.MouseDown += new MouseEventHandler(Box_MouseDown);
			Box.LostFocus += new EventHandler(Box_LostFocus);
			_hoverTimer.Interval = 500;
			_hoverTimer.Tick += new EventHandler(HoverTimer_Tick);
			SetDocument(new Document());
			Font = new Font("Courier New", 10f);
		}

		#region Properties

		/// <summary>Images for member lists: 11 field, 15 method, 19 property, 22 namespace, 26 class, 30 struct, 34 interface, 38 enum.</summary>
		public static ImageList ReflectionImageList { get { return IntelliPrompt.ReflectionImages; } }

		public Document Document { get { return _document; } }

		public EditorView SelectedView { get { return _view; } }

		public Caret Caret { get { return _caret; } }

		public IntelliPrompt IntelliPrompt { get { return _intelliPrompt; } }

		public PrintSettings PrintSettings { get { return _printSettings; } }

		public override string Text {
			get { return _document == null ? "" : _document.Text; }
			set { _document.Text = value; }
		}

		public bool IndicatorMarginVisible {
			get { return _indicatorMarginVisible; }
			set { _indicatorMarginVisible = value; PerformLayout(); }
		}

		public int IndicatorMarginWidth {
			get { return _indicatorMarginWidth; }
			set { _indicatorMarginWidth = value; PerformLayout(); }
		}

		public bool LineNumberMarginVisible {
			get { return _lineNumberMarginVisible; }
			set { _lineNumberMarginVisible = value; PerformLayout(); }
		}

		public bool BracketHighlightingVisible {
			get { return _bracketHighlightingVisible; }
			set { _bracketHighlightingVisible = value; SyncView(false); }
		}

		public bool ConvertTabsToSpaces {
			get { return _convertTabsToSpaces; }
			set { _convertTabsToSpaces = value; }
		}

		public bool WhitespaceSpacesVisible {
			get { return _whitespaceSpacesVisible; }
			set { _whitespaceSpacesVisible = value; SyncView(false); }
		}

		public bool WhitespaceTabsVisible {
			get { return _whitespaceTabsVisible; }
			set { _whitespaceTabsVisible = value; SyncView(false); }
		}

		public bool WhitespaceLineEndsVisible {
			get { return _whitespaceLineEndsVisible; }
			set { _whitespaceLineEndsVisible = value; SyncView(false); }
		}

		#endregion

		#region Methods

		/// <summary>Shows the view again after outlining was changed or stopped.</summary>
		public void RefreshOutlining() {
			SyncView(false);
		}

		#endregion

		#region Document events

		private void SetDocument(Document document) {
			_document = document;
			_document.Changed += new ModificationHandler(Document_Changed);
			_document.ModifiedChanged += new EventHandler(Document_ModifiedChanged);
			_document.LanguageChanged += new EventHandler(Document_LanguageChanged);
			_document.Indicators.Changed += new EventHandler(Document_ViewChanged);
			_document.Outlining.Changed += new EventHandler(Document_ViewChanged);
		}

		private void Document_Changed(Document document, DocumentModification m) {
			if (_ownEdit > 0) {
				return;
			}
			if (m.HasFlag(DocumentModificationFlags.ParseFromScratch)) {
				SelStart = SelEnd = 0;							// the whole text was set
			}
			else if (m.IsUndoRedo) {
				SelStart = SelEnd = m.Offset + m.InsertedText.Length;
				_document.Outlining.EnsureVisible(m.Offset, SelEnd);
			}
			else {
				SelStart = IndicatorCollection.Shift(SelStart, m.Offset, m.DeletedText.Length, m.InsertedText.Length - m.DeletedText.Length);
				SelEnd = IndicatorCollection.Shift(SelEnd, m.Offset, m.DeletedText.Length, m.InsertedText.Length - m.DeletedText.Length);
			}
			SyncView(m.IsUndoRedo);
		}

		private void Document_ModifiedChanged(object sender, EventArgs e) {
			if (DocumentModifiedChanged != null) {
				DocumentModifiedChanged(this, EventArgs.Empty);
			}
		}

		private void Document_LanguageChanged(object sender, EventArgs e) {
			ResetStyles();
			SyncView(false);
		}

		private void Document_ViewChanged(object sender, EventArgs e) {
			if (_ownEdit == 0) {
				SyncView(_document.Outlining.ScrollRequested);
				_document.Outlining.ScrollRequested = false;
			}
		}

		#endregion

		#region Editing (all text changes of the view go through here)

		/// <summary>Replaces start..end of the document and puts the caret at caret.</summary>
		internal void Edit(int start, int end, string text, DocumentModificationType type, int caret) {
			_ownEdit ++;
			try {
				_document.Replace(start, end - start, text, type, true);
			}
			finally {
				_ownEdit --;
			}
			SelStart = SelEnd = caret;
			SyncView(true);
		}

		/// <summary>Runs several edits as one undo step and one repaint.</summary>
		internal void EditGroup(MethodInvoker edits) {
			_ownEdit ++;
			_document.UndoRedo.BeginGroup();
			try {
				edits();
			}
			finally {
				_document.UndoRedo.EndGroup();
				_ownEdit --;
			}
			SyncView(true);
		}

		internal int SelMin { get { return Math.Min(SelStart, SelEnd); } }
		internal int SelMax { get { return Math.Max(SelStart, SelEnd); } }

		internal void SetSelection(int start, int end, bool scroll) {
			SelStart = Math.Max(0, Math.Min(start, _document.Length));
			SelEnd = Math.Max(0, Math.Min(end, _document.Length));
			SyncView(scroll);
			RaiseSelectionChanged();
		}

		internal void ReplaceSelection(string text, DocumentModificationType type) {
			int start = SelMin;
			Edit(start, SelMax, text, type, start + text.Length);
		}

		/// <summary>A typed character: replaces the selection, then raises its trigger if any.</summary>
		internal void TypeChar(char c) {
			if (_view.FindReplace.IncrementalSearch.Active) {
				_view.FindReplace.IncrementalSearch.Type(c);
				return;
			}
			ReplaceSelection(c.ToString(), DocumentModificationType.Typing);
			_intelliPrompt.MemberList.OnTyped(c);
			RaiseSelectionChanged();
			if (_document.Language == null) {
				return;
			}
			foreach (Trigger trigger in _document.Language.Triggers) {
				if (trigger.Character == c) {
					Token token = _document.Tokens.GetTokenAtOffset(SelEnd - 1);
					if (token != null && token.State == _document.Language.RootState && Trigger != null) {
						Trigger(this, new TriggerEventArgs(trigger));
					}
				}
			}
		}

		internal string TabText(int offset) {
			if (! _convertTabsToSpaces) {
				return "\t";
			}
			int tab = _document.SpacesInTab;
			return new string(' ', tab - Column(offset) % tab);
		}

		/// <summary>The visual column of an offset, tabs counted to their stop.</summary>
		internal int Column(int offset) {
			int line = _document.OffsetToLine(offset);
			int column = 0;
			for (int i = _document.LineStart(line); i < offset; i ++) {
				column = _document.Text[i] == '\t' ? column + _document.SpacesInTab - column % _document.SpacesInTab : column + 1;
			}
			return column;
		}

		/// <summary>Keys the editor handles itself; the rest go to the RichTextBox and the form.</summary>
		internal bool HandleKey(Keys keys) {
			if (_intelliPrompt.MemberList.HandleKey(keys) || _intelliPrompt.InfoTip.HandleKey(keys)
				|| _view.FindReplace.IncrementalSearch.HandleKey(keys)) {
				return true;
			}
			int caret = SelEnd;
			switch (keys) {
				case Keys.Control | Keys.Z:
					_document.UndoRedo.Undo();
					return true;
				case Keys.Control | Keys.Y:
				case Keys.Control | Keys.Shift | Keys.Z:
					_document.UndoRedo.Redo();
					return true;
				case Keys.Control | Keys.X:
				case Keys.Shift | Keys.Delete:
					_view.CutToClipboard();
					return true;
				case Keys.Control | Keys.C:
				case Keys.Control | Keys.Insert:
					_view.CopyToClipboard();
					return true;
				case Keys.Control | Keys.V:
				case Keys.Shift | Keys.Insert:
					_view.PasteFromClipboard();
					return true;
				case Keys.Control | Keys.A:
					_view.Selection.SelectAll();
					return true;
				case Keys.Back:
					if (SelStart != SelEnd) {
						ReplaceSelection("", DocumentModificationType.Typing);
					}
					else if (caret > 0) {
						Edit(caret - 1, caret, "", DocumentModificationType.Typing, caret - 1);
					}
					_intelliPrompt.MemberList.OnTyped('\b');
					RaiseSelectionChanged();
					return true;
				case Keys.Delete:
					_view.Delete();
					return true;
				case Keys.Return:
					string text = _document.Text;
					int lineStart = _document.LineStart(_document.OffsetToLine(SelMin));
					int indent = lineStart;
					while (indent < SelMin && (text[indent] == ' ' || text[indent] == '\t')) {
						indent ++;
					}
					ReplaceSelection("\n" + text.Substring(lineStart, indent - lineStart), DocumentModificationType.Typing);
					RaiseSelectionChanged();
					return true;
				case Keys.Tab:
					if (_document.OffsetToLine(SelStart) != _document.OffsetToLine(SelEnd)) {
						_view.Indent();
					}
					else {
						ReplaceSelection(TabText(SelMin), DocumentModificationType.Typing);
						RaiseSelectionChanged();
					}
					return true;
				case Keys.Shift | Keys.Tab:
					_view.Outdent();
					return true;
			}
			return false;
		}

		internal bool HandleChar(char c) {
			if (c < ' ' || c == (char) 127) {
				return true;									// control characters add no text
			}
			TypeChar(c);
			return true;
		}

		private void Box_TextChanged(object sender, EventArgs e) {
			if (_suppress > 0 || ViewText == null) {
				return;
			}
			// the RichTextBox changed its text by itself (drag and drop, its own menu): read it back
			string now = Box.Text;
			int prefix, oldEnd, newEnd;
			Diff(ViewText, now, out prefix, out oldEnd, out newEnd);
			int start = ViewToDoc(prefix, false);
			int end = oldEnd > prefix ? ViewToDoc(oldEnd, true) : start;
			SpliceSignatures(ViewText, now, prefix, oldEnd, newEnd);
			ViewText = now;
			string inserted = now.Substring(prefix, newEnd - prefix);
			Edit(start, end, inserted, DocumentModificationType.Replace, start + inserted.Length);
		}

		private void Box_SelectionChanged(object sender, EventArgs e) {
			if (_suppress > 0 || ViewText == null) {
				return;
			}
			int start = Box.SelectionStart;
			int length = Box.SelectionLength;
			int i = FindSegment(start, false);
			if (length == 0 && i >= 0 && start > _segments[i].ViewStart && start < _segments[i].ViewStart + _segments[i].Text.Length) {
				// the caret moves over a tab, a mark or a collapsed label in one step
				Segment segment = _segments[i];
				start = start > _lastCaret && ! segment.Text.EndsWith("\n") ? segment.ViewStart + segment.Text.Length : segment.ViewStart;
				_suppress ++;
				Box.Select(start, 0);
				_suppress --;
			}
			_lastCaret = start;
			SelStart = ViewToDoc(start, false);
			SelEnd = length == 0 ? SelStart : ViewToDoc(start + length, true);
			if (_bracketHighlightingVisible) {
				SyncView(false);
			}
			_intelliPrompt.MemberList.OnCaretMoved();
			RaiseSelectionChanged();
		}

		internal void RaiseSelectionChanged() {
			if (SelectionChanged != null) {
				SelectionChanged(this, new SelectionEventArgs(_view.Selection));
			}
		}

		#endregion

		#region View

		/// <summary>A piece of the document shown as other text: a collapsed node or a white space mark.</summary>
		private class Segment {
			internal int DocStart;
			internal int DocLength;
			internal int ViewStart;
			internal string Text;
			internal int Style;
		}

		private class StyleEntry {
			internal Color Fore;
			internal FontStyle FontStyle;
			internal Font Font;
		}

		private static readonly Color LabelColor = Color.Gray;
		private static readonly Color MarkColor = Color.FromArgb(43, 145, 175);
		private static readonly Color BracketColor = Color.DarkOrange;

		private void ResetStyles() {
			_styles.Clear();
			_styleIds.Clear();
			StyleId(ForeColor, FontStyle.Regular);
			_lineSignatures = new string[0];
			ViewText = null;
		}

		private int StyleId(Color fore, FontStyle fontStyle) {
			string key = fore.ToArgb() + "/" + (int) fontStyle;
			object id = _styleIds[key];
			if (id == null) {
				StyleEntry entry = new StyleEntry();
				entry.Fore = fore;
				entry.FontStyle = fontStyle;
				entry.Font = new Font(Font, fontStyle);
				id = _styles.Count;
				_styles.Add(entry);
				_styleIds[key] = id;
			}
			return (int) id;
		}

		internal int DocToView(int offset) {
			int i = FindSegment(offset, true);
			if (i < 0) {
				return offset;
			}
			Segment s = _segments[i];
			if (offset < s.DocStart + s.DocLength) {
				return s.ViewStart;
			}
			return s.ViewStart + s.Text.Length + offset - s.DocStart - s.DocLength;
		}

		/// <summary>A view offset inside a segment gives the segment's start, or its end when ceiling.</summary>
		internal int ViewToDoc(int offset, bool ceiling) {
			int i = FindSegment(offset, false);
			if (i < 0) {
				return Math.Min(offset, _document.Length);
			}
			Segment s = _segments[i];
			if (offset == s.ViewStart) {
				return s.DocStart;
			}
			if (offset < s.ViewStart + s.Text.Length) {
				return ceiling ? s.DocStart + s.DocLength : s.DocStart;
			}
			return Math.Min(s.DocStart + s.DocLength + offset - s.ViewStart - s.Text.Length, _document.Length);
		}

		/// <summary>The last segment starting at or before the offset (of the document or the view).</summary>
		private int FindSegment(int offset, bool document) {
			int low = 0;
			int high = _segments.Length - 1;
			int found = -1;
			while (low <= high) {
				int mid = (low + high) / 2;
				int start = document ? _segments[mid].DocStart : _segments[mid].ViewStart;
				if (start <= offset) {
					found = mid;
					low = mid + 1;
				}
				else {
					high = mid - 1;
				}
			}
			return found;
		}

		/// <summary>
		/// The collapsed nodes (outermost), tabs (as spaces to the next tab stop) and white space
		/// marks, in document order.
		/// </summary>
		private string BuildView() {
			string text = _document.Text;
			int tab = _document.SpacesInTab;
			ArrayList collapsed = new ArrayList();
			CollectCollapsed(_document.Outlining.RootNode, collapsed, text);
			ArrayList segments = new ArrayList();
			int c = 0;
			int column = 0;
			for (int d = 0; d < text.Length; ) {
				if (c < collapsed.Count && ((Segment) collapsed[c]).DocStart <= d) {
					Segment s = (Segment) collapsed[c ++];
					if (s.DocStart == d) {
						segments.Add(s);
						d += s.DocLength;
						column += s.Text.Length;
					}
					continue;
				}
				char ch = text[d];
				string mark = null;
				if (ch == '\t') {
					int width = tab - column % tab;
					mark = _whitespaceTabsVisible ? "\u00BB" + new string(' ', width - 1) : new string(' ', width);
					column += width;
				}
				else if (ch == '\n') {
					mark = _whitespaceLineEndsVisible ? "\u00B6\n" : null;
					column = 0;
				}
				else {
					mark = ch == ' ' && _whitespaceSpacesVisible ? "\u00B7" : null;
					column ++;
				}
				if (mark != null) {
					Segment s = new Segment();
					s.DocStart = d;
					s.DocLength = 1;
					s.Text = mark;
					s.Style = ch != '\t' || _whitespaceTabsVisible ? 2 : 0;
					segments.Add(s);
				}
				d ++;
			}
			StringBuilder view = new StringBuilder(text.Length + 16);
			int pos = 0;
			foreach (Segment s in segments) {
				view.Append(text, pos, s.DocStart - pos);
				s.ViewStart = view.Length;
				view.Append(s.Text);
				pos = s.DocStart + s.DocLength;
			}
			view.Append(text, pos, text.Length - pos);
			_segments = (Segment[]) segments.ToArray(typeof(Segment));
			return view.ToString();
		}

		private void CollectCollapsed(OutliningNode parent, ArrayList list, string text) {
			foreach (OutliningNode node in parent.Children) {
				if (node.IsExpanded) {
					CollectCollapsed(node, list, text);
					continue;
				}
				int end = Math.Min(node.EndOffset, text.Length);
				if (end > node.StartOffset && text[end - 1] == '\n') {
					end --;										// the line end stays visible
				}
				if (end > node.StartOffset) {
					Segment s = new Segment();
					s.DocStart = node.StartOffset;
					s.DocLength = end - node.StartOffset;
					s.Text = node.CollapsedText == null || node.CollapsedText.Length == 0 ? "..." : node.CollapsedText.Replace('\n', ' ');
					s.Style = 1;
					list.Add(s);
				}
			}
		}

		/// <summary>The style of each view character: tokens, marks, indicators, matching brackets.</summary>
		private int[] BuildStyles(string view) {
			int[] ids = new int[view.Length];
			if (_styles.Count == 0) {
				ResetStyles();
			}
			TokenCollection tokens = _document.Tokens;
			for (int t = 0; t < tokens.Count; t ++) {
				Token token = tokens[t];
				HighlightingStyle style = token.Style;
				if (style == null || (style.ForeColor.IsEmpty && ! style.Bold && ! style.Italic)) {
					continue;
				}
				int id = StyleId(style.ForeColor.IsEmpty ? ForeColor : style.ForeColor, (style.Bold ? FontStyle.Bold : 0) | (style.Italic ? FontStyle.Italic : 0));
				Fill(ids, DocToView(token.StartOffset), DocToView(token.EndOffset), id);
			}
			foreach (Segment s in _segments) {
				if (s.Style != 0) {
					Fill(ids, s.ViewStart, s.ViewStart + s.Text.TrimEnd('\n').Length, StyleId(s.Style == 1 ? LabelColor : MarkColor, FontStyle.Regular));
				}
			}
			for (int i = 0; i < _document.Indicators.Count; i ++) {
				SpanIndicator span = _document.Indicators[i] as SpanIndicator;
				if (span != null) {
					Overlay(ids, DocToView(span.StartOffset), DocToView(span.EndOffset), span.TextColor, span.Underline ? FontStyle.Underline : 0);
				}
			}
			if (_bracketHighlightingVisible && SelStart == SelEnd) {
				int[] pair = FindBracketPair(SelEnd);
				if (pair != null) {
					Overlay(ids, DocToView(pair[0]), DocToView(pair[0]) + 1, BracketColor, FontStyle.Bold);
					Overlay(ids, DocToView(pair[1]), DocToView(pair[1]) + 1, BracketColor, FontStyle.Bold);
				}
			}
			return ids;
		}

		private static void Fill(int[] ids, int start, int end, int id) {
			for (int i = Math.Max(0, start); i < end && i < ids.Length; i ++) {
				ids[i] = id;
			}
		}

		private void Overlay(int[] ids, int start, int end, Color color, FontStyle fontStyle) {
			for (int i = Math.Max(0, start); i < end && i < ids.Length; i ++) {
				StyleEntry entry = (StyleEntry) _styles[ids[i]];
				ids[i] = StyleId(color.IsEmpty ? entry.Fore : color, entry.FontStyle | fontStyle);
			}
		}

		/// <summary>The offsets of a bracket next to the caret and its match, outside comments and strings.</summary>
		internal int[] FindBracketPair(int caret) {
			if (_document.Language == null) {
				return null;
			}
			TokenCollection tokens = _document.Tokens;
			string text = _document.Text;
			foreach (int offset in new int[] {caret, caret - 1}) {
				if (offset < 0 || offset >= text.Length) {
					continue;
				}
				int open = "({[".IndexOf(text[offset]);
				int close = ")}]".IndexOf(text[offset]);
				int index = tokens.IndexOf(offset);
				if ((open < 0 && close < 0) || tokens[index].State != _document.Language.RootState) {
					continue;
				}
				char me = text[offset];
				char other = open >= 0 ? ")}]"[open] : "({["[close];
				int step = open >= 0 ? 1 : -1;
				int depth = 0;
				for (int i = index; i >= 0 && i < tokens.Count; i += step) {
					Token token = tokens[i];
					if (token.State != _document.Language.RootState || token.Length != 1) {
						continue;
					}
					char c = text[token.StartOffset];
					if (c == me) {
						depth ++;
					}
					else if (c == other && -- depth == 0) {
						return new int[] {offset, token.StartOffset};
					}
				}
			}
			return null;
		}

		/// <summary>Common start and end of two texts: old[prefix, oldEnd) became new[prefix, newEnd).</summary>
		private static void Diff(string oldText, string newText, out int prefix, out int oldEnd, out int newEnd) {
			int max = Math.Min(oldText.Length, newText.Length);
			prefix = 0;
			while (prefix < max && oldText[prefix] == newText[prefix]) {
				prefix ++;
			}
			oldEnd = oldText.Length;
			newEnd = newText.Length;
			while (oldEnd > prefix && newEnd > prefix && oldText[oldEnd - 1] == newText[newEnd - 1]) {
				oldEnd --;
				newEnd --;
			}
		}

		private static int LineOf(string text, int offset) {
			int line = 0;
			for (int i = text.IndexOf('\n'); i >= 0 && i < offset; i = text.IndexOf('\n', i + 1)) {
				line ++;
			}
			return line;
		}

		/// <summary>Forgets the colours of the view lines that a text change touched.</summary>
		private void SpliceSignatures(string oldText, string newText, int prefix, int oldEnd, int newEnd) {
			int first = LineOf(oldText, prefix);
			int oldLast = LineOf(oldText, oldEnd);
			int newLast = LineOf(newText, newEnd);
			ArrayList list = new ArrayList(_lineSignatures);
			if (first < list.Count) {
				list.RemoveRange(first, Math.Min(oldLast + 1, list.Count) - first);
			}
			for (int i = first; i <= newLast; i ++) {
				list.Insert(Math.Min(i, list.Count), null);
			}
			_lineSignatures = (string[]) list.ToArray(typeof(string));
		}

		/// <summary>
		/// Brings the RichTextBox in line with the document: its text (only the changed part is
		/// replaced), the colours of the lines whose colours changed, the selection and scrolling.
		/// </summary>
		internal void SyncView(bool scrollToCaret) {
			if (_syncing || Box == null || ! Box.IsHandleCreated) {
				return;
			}
			_syncing = true;
			_suppress ++;
			Point scroll = GetScroll();
			try {
				string view = BuildView();
				if (ViewText == null || view.Length == 0) {
					Box.Text = view;
					_lineSignatures = new string[0];
				}
				else if (view != ViewText) {
					int prefix, oldEnd, newEnd;
					Diff(ViewText, view, out prefix, out oldEnd, out newEnd);
					SpliceSignatures(ViewText, view, prefix, oldEnd, newEnd);
					// Mono's RichTextBox replaces reliably only whole lines, deleted then inserted
					int start = prefix == 0 ? 0 : ViewText.LastIndexOf('\n', prefix - 1) + 1;
					int end = ViewText.IndexOf('\n', oldEnd);
					end = end < 0 ? ViewText.Length : end;
					Box.Select(start, end - start);
					Box.SelectedText = "";
					string lines = view.Substring(start, end + view.Length - ViewText.Length - start);
					if (lines.Length > 0) {
						Box.Select(start, 0);
						Box.SelectedText = lines;
					}
					if (Box.TextLength != view.Length || Box.Text != view) {
						Box.Text = view;
						_lineSignatures = new string[0];
					}
					Box.ClearUndo();							// the document keeps the undo
					Box.Invalidate();							// lines below the change moved
				}
				ViewText = view;
				ArrayList starts = new ArrayList();
				starts.Add(0);
				for (int i = view.IndexOf('\n'); i >= 0; i = view.IndexOf('\n', i + 1)) {
					starts.Add(i + 1);
				}
				ViewLineStarts = (int[]) starts.ToArray(typeof(int));
				Recolour(view, BuildStyles(view));
				int selection = DocToView(SelMin);
				Box.Select(selection, DocToView(SelMax) - selection);
			}
			finally {
				if (scrollToCaret) {
					Box.ScrollToCaret();
				}
				else {
					SetScroll(scroll);
				}
				_suppress --;
				_syncing = false;
			}
			if (_margin.Width != MarginWidth) {
				PerformLayout();							// more digits for the line numbers
			}
			_margin.Invalidate();
		}

		/// <summary>Colours again each view line whose runs differ from what it shows.</summary>
		private void Recolour(string view, int[] ids) {
			string[] signatures = new string[ViewLineStarts.Length];
			StringBuilder sb = new StringBuilder();
			for (int line = 0; line < ViewLineStarts.Length; line ++) {
				int start = ViewLineStarts[line];
				int end = line + 1 < ViewLineStarts.Length ? ViewLineStarts[line + 1] - 1 : view.Length;
				sb.Length = 0;
				sb.Append(view, start, end - start).Append('\0');
				for (int i = start; i < end; ) {
					int j = i;
					while (j < end && ids[j] == ids[i]) {
						j ++;
					}
					sb.Append(j - i).Append(':').Append(ids[i]).Append(';');
					i = j;
				}
				signatures[line] = sb.ToString();
				if (line < _lineSignatures.Length && _lineSignatures[line] == signatures[line]) {
					continue;
				}
				StyleEntry plain = (StyleEntry) _styles[0];
				Box.Select(start, end - start);
				Box.SelectionFont = plain.Font;
				Box.SelectionColor = plain.Fore;
				for (int i = start; i < end; ) {
					int j = i;
					while (j < end && ids[j] == ids[i]) {
						j ++;
					}
					if (ids[i] != 0) {
						StyleEntry entry = (StyleEntry) _styles[ids[i]];
						Box.Select(i, j - i);
						Box.SelectionFont = entry.Font;
						Box.SelectionColor = entry.Fore;
					}
					i = j;
				}
			}
			_lineSignatures = signatures;
		}

		private Point GetScroll() {
			if (_vScrollField == null) {
				return Point.Empty;
			}
			return new Point(((ScrollBar) _hScrollField.GetValue(Box)).Value, ((ScrollBar) _vScrollField.GetValue(Box)).Value);
		}

		private void SetScroll(Point scroll) {
			if (_vScrollField == null) {
				return;
			}
			SetScrollValue((ScrollBar) _hScrollField.GetValue(Box), scroll.X);
			SetScrollValue((ScrollBar) _vScrollField.GetValue(Box), scroll.Y);
		}

		private static void SetScrollValue(ScrollBar bar, int value) {
			value = Math.Max(bar.Minimum, Math.Min(value, bar.Maximum));
			if (bar.Value != value) {
				bar.Value = value;
			}
		}

		/// <summary>The first showing applies the box's font to all its text: colour after it.</summary>
		private void Box_HandleCreated(object sender, EventArgs e) {
			Box.BeginInvoke(new MethodInvoker(delegate {
				ViewText = null;
				SyncView(false);
			}));
		}

		private void Box_Scroll(object sender, EventArgs e) {
			_margin.Invalidate();
		}

		#endregion

		#region Layout, font, focus, mouse

		internal int MarginWidth {
			get {
				int width = (_indicatorMarginVisible ? _indicatorMarginWidth : 0) + EditorMargin.MarkWidth + EditorMargin.OutliningWidth;
				if (_lineNumberMarginVisible) {
					width += TextRenderer.MeasureText(new string('0', Math.Max(3, _document.LineCount.ToString().Length)), Font).Width + 6;
				}
				return width;
			}
		}

		protected override void OnLayout(LayoutEventArgs e) {
			base.OnLayout(e);
			if (_margin == null) {
				return;
			}
			int width = MarginWidth;
			_margin.SetBounds(0, 0, width, ClientSize.Height);
			Box.SetBounds(width, 0, Math.Max(0, ClientSize.Width - width), ClientSize.Height);
			_margin.Invalidate();
		}

		protected override void OnFontChanged(EventArgs e) {
			base.OnFontChanged(e);
			Box.Font = Font;
			ResetStyles();
			SyncView(false);
			PerformLayout();
		}

		protected override void OnGotFocus(EventArgs e) {
			base.OnGotFocus(e);
			Box.Focus();
		}

		protected override void OnContextMenuStripChanged(EventArgs e) {
			base.OnContextMenuStripChanged(e);
			Box.ContextMenuStrip = ContextMenuStrip;
		}

		internal void OnMarginClick(int line) {
			if (IndicatorMarginClick != null) {
				IndicatorMarginClick(this, new IndicatorMarginClickEventArgs(line));
			}
		}

		/// <summary>Screen point below the view character at a document offset.</summary>
		internal Point ScreenPointBelow(int offset) {
			Point p = Box.GetPositionFromCharIndex(Math.Min(DocToView(offset), Math.Max(0, ViewText == null ? 0 : ViewText.Length - 1)));
			return Box.PointToScreen(new Point(p.X, p.Y + Font.Height + 2));
		}

		private void Box_MouseMove(object sender, MouseEventArgs e) {
			if (Math.Abs(e.X - _hoverPoint.X) + Math.Abs(e.Y - _hoverPoint.Y) > 3) {
				_hoverTip.Hide();
				_hoverPoint = e.Location;
				_hoverTimer.Stop();
				_hoverTimer.Start();
			}
		}

		private void Box_MouseLeave(object sender, EventArgs e) {
			_hoverTimer.Stop();
		}

		private void Box_MouseDown(object sender, MouseEventArgs e) {
			_hoverTip.Hide();
			_view.FindReplace.IncrementalSearch.Active = false;
		}

		private void Box_LostFocus(object sender, EventArgs e) {
			_hoverTip.Hide();
			_intelliPrompt.MemberList.OnLostFocus();
		}

		/// <summary>Raises TokenMouseHover for the token under the resting mouse and shows its tip.</summary>
		private void HoverTimer_Tick(object sender, EventArgs e) {
			_hoverTimer.Stop();
			if (ViewText == null || ViewText.Length == 0 || TokenMouseHover == null || ! Box.ClientRectangle.Contains(_hoverPoint)) {
				return;
			}
			int index = Box.GetCharIndexFromPosition(_hoverPoint);
			Point at = Box.GetPositionFromCharIndex(index);
			if (index > 0 && at.X > _hoverPoint.X) {
				at = Box.GetPositionFromCharIndex(-- index);			// the nearest boundary may be after the character
			}
			if (index >= ViewText.Length || ViewText[index] == '\n' || _hoverPoint.Y < at.Y || _hoverPoint.Y >= at.Y + Font.Height) {
				return;
			}
			Token token = _document.Tokens.GetTokenAtOffset(ViewToDoc(index, false));
			if (token == null) {
				return;
			}
			TokenMouseEventArgs args = new TokenMouseEventArgs(token);
			TokenMouseHover(this, args);
			if (args.ToolTipText != null && args.ToolTipText.Length > 0) {
				_hoverTip.ShowTip(args.ToolTipText, Box.PointToScreen(new Point(_hoverPoint.X, at.Y + Font.Height + 4)), FindForm());
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				_hoverTimer.Dispose();
				_hoverTip.Dispose();
				_intelliPrompt.Dispose();
				_view.FindReplace.IncrementalSearch.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
	}

	/// <summary>The RichTextBox of the editor: keys go to the editor first.</summary>
	internal class EditBox : RichTextBox {
		private SyntaxEditor _owner;

		internal EditBox(SyntaxEditor owner) {
			_owner = owner;
			Multiline = true;
			WordWrap = false;
			AcceptsTab = true;
			ScrollBars = RichTextBoxScrollBars.ForcedBoth;
			BorderStyle = BorderStyle.None;
			HideSelection = false;
			DetectUrls = false;
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			if (_owner.HandleKey(keyData)) {
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void OnKeyPress(KeyPressEventArgs e) {
			if (_owner.HandleChar(e.KeyChar)) {
				e.Handled = true;
				return;
			}
			base.OnKeyPress(e);
		}
	}

	/// <summary>
	/// The margin left of the text: line indicators (glyphs), line numbers, marks of changed lines
	/// and outlining boxes. A click in the indicator part raises IndicatorMarginClick.
	/// </summary>
	internal class EditorMargin : Control {
		internal const int MarkWidth = 4;
		internal const int OutliningWidth = 12;
		private SyntaxEditor _editor;

		internal EditorMargin(SyntaxEditor editor) {
			_editor = editor;
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.Selectable, false);
			BackColor = Color.White;
			Cursor = Cursors.Arrow;
		}

		/// <summary>The view lines on screen: y, the document line, the node starting there.</summary>
		private ArrayList VisibleLines() {
			ArrayList lines = new ArrayList();
			EditBox box = _editor.Box;
			if (_editor.ViewText == null || ! box.IsHandleCreated) {
				return lines;
			}
			int first = box.GetLineFromCharIndex(box.GetCharIndexFromPosition(new Point(1, 1)));
			Document document = _editor.Document;
			Hashtable nodes = new Hashtable();
			foreach (OutliningNode node in document.Outlining.RootNode.AllNodes()) {
				int line = document.OffsetToLine(node.StartOffset);
				if (! nodes.ContainsKey(line) && document.OffsetToLine(node.EndOffset) > line) {
					nodes[line] = node;
				}
			}
			for (int v = Math.Max(0, first); v < _editor.ViewLineStarts.Length; v ++) {
				int y = box.GetPositionFromCharIndex(_editor.ViewLineStarts[v]).Y;
				if (y > Height) {
					break;
				}
				int docLine = document.OffsetToLine(_editor.ViewToDoc(_editor.ViewLineStarts[v], false));
				lines.Add(new object[] {y, docLine, nodes[docLine]});
			}
			return lines;
		}

		protected override void OnPaint(PaintEventArgs e) {
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			int indicatorWidth = _editor.IndicatorMarginVisible ? _editor.IndicatorMarginWidth : 0;
			int markX = Width - MarkWidth - OutliningWidth;
			if (indicatorWidth > 0) {
				g.FillRectangle(SystemBrushes.Control, 0, 0, indicatorWidth, Height);
			}
			int lineHeight = _editor.Font.Height;
			Document document = _editor.Document;
			foreach (object[] line in VisibleLines()) {
				int y = (int) line[0];
				int docLine = (int) line[1];
				OutliningNode node = (OutliningNode) line[2];
				if (indicatorWidth > 0) {
					for (int i = 0; i < document.Indicators.Count; i ++) {
						LineIndicator indicator = document.Indicators[i] as LineIndicator;
						if (indicator != null && indicator.LineIndex == docLine) {
							indicator.DrawGlyph(g, new Rectangle(0, y, indicatorWidth, lineHeight));
						}
					}
				}
				if (_editor.LineNumberMarginVisible) {
					TextRenderer.DrawText(g, (docLine + 1).ToString(), _editor.Font, new Rectangle(indicatorWidth, y, markX - indicatorWidth - 2, lineHeight), Color.Teal, TextFormatFlags.Right | TextFormatFlags.NoPadding);
				}
				if (docLine < document.LineCount && ! document.LineMark(docLine).IsEmpty) {
					using (Brush brush = new SolidBrush(document.LineMark(docLine))) {
						g.FillRectangle(brush, markX, y, MarkWidth - 1, lineHeight);
					}
				}
				if (node != null) {
					Rectangle box = new Rectangle(Width - OutliningWidth + 1, y + (lineHeight - 9) / 2, 8, 8);
					g.FillRectangle(Brushes.White, box);
					g.DrawRectangle(Pens.Gray, box);
					g.DrawLine(Pens.Black, box.X + 2, box.Y + 4, box.X + 6, box.Y + 4);
					if (! node.IsExpanded) {
						g.DrawLine(Pens.Black, box.X + 4, box.Y + 2, box.X + 4, box.Y + 6);
					}
				}
			}
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			_editor.Box.Focus();
			int lineHeight = _editor.Font.Height;
			foreach (object[] line in VisibleLines()) {
				int y = (int) line[0];
				if (e.Y < y || e.Y >= y + lineHeight) {
					continue;
				}
				int docLine = (int) line[1];
				OutliningNode node = (OutliningNode) line[2];
				if (_editor.IndicatorMarginVisible && e.X < _editor.IndicatorMarginWidth) {
					_editor.OnMarginClick(docLine);
				}
				else if (node != null && e.X >= Width - OutliningWidth) {
					node.ToggleExpansion();
				}
				else {
					Document document = _editor.Document;
					int end = docLine + 1 < document.LineCount ? document.LineStart(docLine + 1) : document.Length;
					_editor.SetSelection(document.LineStart(docLine), end, false);
				}
				Invalidate();
				return;
			}
		}
	}
}
