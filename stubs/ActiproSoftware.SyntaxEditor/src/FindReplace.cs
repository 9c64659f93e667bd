// Stand-in for ActiproSoftware.SyntaxEditor (the Snippet Compiler's editor control): find and
// replace in the view's document (plain text, wildcards or regular expressions; case, whole word,
// up, hidden text, in selection), and incremental search as the user types.
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor {

	public partial class FindReplaceOptions {
		private string _findText = "";
		private string _replaceText = "";
		private bool _matchCase;
		private bool _matchWholeWord;
		private bool _searchUp;
		private bool _searchHiddenText = true;
		private bool _searchInSelection;
		private FindReplaceSearchType _searchType = FindReplaceSearchType.Normal;

		public string FindText { get { return _findText; } set { _findText = value == null ? "" : value; } }
		public string ReplaceText { get { return _replaceText; } set { _replaceText = value == null ? "" : value; } }
		public bool MatchCase { get { return _matchCase; } set { _matchCase = value; } }
		public bool MatchWholeWord { get { return _matchWholeWord; } set { _matchWholeWord = value; } }
		public bool SearchUp { get { return _searchUp; } set { _searchUp = value; } }
		public bool SearchHiddenText { get { return _searchHiddenText; } set { _searchHiddenText = value; } }
		public bool SearchInSelection { get { return _searchInSelection; } set { _searchInSelection = value; } }
		public FindReplaceSearchType SearchType { get { return _searchType; } set { _searchType = value; } }

		internal Regex CreateRegex(bool rightToLeft) {
			string pattern = _findText;
			if (_searchType == FindReplaceSearchType.Normal) {
				pattern = Regex.Escape(pattern);
			}
			else if (_searchType == FindReplaceSearchType.Wildcard) {
				pattern = Regex.Escape(pattern).Replace(@"\*", @"[^\n]*").Replace(@"\?", @"[^\n]");
			}
			if (_matchWholeWord) {
				pattern = @"\b" + pattern + @"\b";
			}
			RegexOptions options = RegexOptions.Multiline | (_matchCase ? RegexOptions.None : RegexOptions.IgnoreCase) | (rightToLeft ? RegexOptions.RightToLeft : RegexOptions.None);
			return new Regex(pattern, options);
		}
	}

	/// <summary>
	/// What a find or replace did: Count matches (replacements for ReplaceAll), and whether the
	/// search wrapped past the offset where it started.
	/// </summary>
	public partial class FindReplaceResultSet {
		private int _count;
		private bool _pastSearchStartOffset;

		internal FindReplaceResultSet(int count, bool pastSearchStartOffset) {
			_count = count;
			_pastSearchStartOffset = pastSearchStartOffset;
		}

		public int Count { get { return _count; } }
		public bool PastSearchStartOffset { get { return _pastSearchStartOffset; } }
	}

	public partial class EditorViewFindReplace {
		private SyntaxEditor _editor;
		private IncrementalSearch _incrementalSearch;
		private int _searchStart = -1;			// where the current run of finds started
		private bool _wrapped;
		private int _foundStart = -1;
		private int _foundEnd = -1;

		internal EditorViewFindReplace(SyntaxEditor editor) {
			_editor = editor;
			_incrementalSearch = new IncrementalSearch(editor);
		}

		public IncrementalSearch IncrementalSearch { get { return _incrementalSearch; } }

		/// <summary>Selects the next match after (or before, searching up) the selection, wrapping at the end.</summary>
		public FindReplaceResultSet Find(FindReplaceOptions options) {
			Document document = _editor.Document;
			if (_editor.SelMin != _foundStart || _editor.SelMax != _foundEnd) {
				_searchStart = options.SearchUp ? _editor.SelMin : _editor.SelMax;		// a new run of finds
				_wrapped = false;
			}
			Regex regex = options.CreateRegex(options.SearchUp);
			bool wrappedNow = false;
			Match match = NextMatch(regex, options, options.SearchUp ? _editor.SelMin : _editor.SelMax);
			if (match == null) {
				match = NextMatch(regex, options, options.SearchUp ? document.Length : 0);
				wrappedNow = true;
			}
			if (match == null) {
				return new FindReplaceResultSet(0, false);
			}
			_wrapped |= wrappedNow;
			bool past = _wrapped && (options.SearchUp ? match.Index + match.Length <= _searchStart : match.Index >= _searchStart);
			if (past) {
				_wrapped = false;
				_searchStart = options.SearchUp ? match.Index : match.Index + match.Length;
			}
			Select(match.Index, match.Index + match.Length);
			return new FindReplaceResultSet(1, past);
		}

		/// <summary>Replaces the selection when it is a match, then finds the next one.</summary>
		public FindReplaceResultSet Replace(FindReplaceOptions options) {
			Document document = _editor.Document;
			int start = _editor.SelMin;
			int end = _editor.SelMax;
			Match match = options.CreateRegex(false).Match(document.Text, start);
			if (end > start && match.Success && match.Index == start && match.Length == end - start) {
				string replacement = Replacement(match, options);
				_editor.Edit(start, end, replacement, DocumentModificationType.Replace, start + replacement.Length);
				_foundStart = _foundEnd = start + replacement.Length;
			}
			return Find(options);
		}

		/// <summary>Replaces every match in the document (or the selection) as one undo step.</summary>
		public FindReplaceResultSet ReplaceAll(FindReplaceOptions options) {
			Document document = _editor.Document;
			int start = 0;
			int end = document.Length;
			if (options.SearchInSelection && _editor.SelMax > _editor.SelMin) {
				start = _editor.SelMin;
				end = _editor.SelMax;
			}
			ArrayList matches = new ArrayList();
			foreach (Match m in options.CreateRegex(false).Matches(document.Text.Substring(0, end), start)) {
				if (m.Length > 0 && (options.SearchHiddenText || ! IsHidden(m.Index))) {
					matches.Add(m);
				}
			}
			_editor.EditGroup(delegate {
				for (int i = matches.Count - 1; i >= 0; i --) {
					Match m = (Match) matches[i];
					document.Replace(m.Index, m.Length, Replacement(m, options), DocumentModificationType.Replace, true);
				}
			});
			return new FindReplaceResultSet(matches.Count, false);
		}

		private static string Replacement(Match match, FindReplaceOptions options) {
			return options.SearchType == FindReplaceSearchType.RegularExpression ? match.Result(options.ReplaceText) : options.ReplaceText;
		}

		private Match NextMatch(Regex regex, FindReplaceOptions options, int from) {
			string text = _editor.Document.Text;
			for (Match m = regex.Match(text, from); m.Success; m = m.NextMatch()) {
				if (m.Length > 0 && (options.SearchHiddenText || ! IsHidden(m.Index))) {
					return m;
				}
			}
			return null;
		}

		private bool IsHidden(int offset) {
			for (OutliningNode node = _editor.Document.Outlining.RootNode.FindNodeRecursive(offset); node != null; node = node.ParentNode) {
				if (! node.IsExpanded && offset > node.StartOffset) {
					return true;
				}
			}
			return false;
		}

		internal void Select(int start, int end) {
			_editor.Document.Outlining.EnsureVisible(start, end);
			_foundStart = start;
			_foundEnd = end;
			_editor.SetSelection(start, end, true);
		}
	}

	/// <summary>
	/// While active, typed characters extend the search text and select its next match; the
	/// search text shows in a tip. Escape, Return, a cursor key or a click end it.
	/// </summary>
	public partial class IncrementalSearch {
		private SyntaxEditor _editor;
		private bool _active;
		private string _findText = "";
		private int _start;
		private TipForm _tip = new TipForm();

		internal IncrementalSearch(SyntaxEditor editor) {
			_editor = editor;
		}

		public bool Active {
			get { return _active; }
			set {
				if (value && ! _active) {
					_findText = "";
					_start = _editor.SelMin;
				}
				_active = value;
				ShowTip(true);
			}
		}

		/// <summary>Finds the next match of the search text after the current one.</summary>
		public void PerformSearch() {
			Search(_editor.SelMin + 1);
		}

		internal void Type(char c) {
			_findText += c;
			Search(_editor.SelMin);
		}

		internal bool HandleKey(Keys keys) {
			if (! _active) {
				return false;
			}
			switch (keys & Keys.KeyCode) {
				case Keys.Back:
					if (_findText.Length > 0) {
						_findText = _findText.Substring(0, _findText.Length - 1);
					}
					Search(_start);
					return true;
				case Keys.Escape:
				case Keys.Return:
					Active = false;
					return true;
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
				case Keys.Home:
				case Keys.End:
				case Keys.PageUp:
				case Keys.PageDown:
					Active = false;
					return false;
			}
			return false;
		}

		private void Search(int from) {
			bool found = true;
			if (_findText.Length > 0) {
				string text = _editor.Document.Text;
				int index = from <= text.Length ? text.IndexOf(_findText, from, StringComparison.OrdinalIgnoreCase) : -1;
				if (index < 0) {
					index = text.IndexOf(_findText, StringComparison.OrdinalIgnoreCase);
				}
				if (index >= 0) {
					_editor.SelectedView.FindReplace.Select(index, index + _findText.Length);
				}
				found = index >= 0;
			}
			else {
				_editor.SetSelection(_start, _start, true);
			}
			ShowTip(found);
		}

		internal void Dispose() {
			_tip.Dispose();
		}

		private void ShowTip(bool found) {
			if (! _active) {
				_tip.Hide();
				return;
			}
			string text = "Incremental Search: " + _findText.Replace("&", "&amp;").Replace("<", "&lt;") + (found ? "" : " <b>(not found)</b>");
			_tip.ShowTip(text, _editor.ScreenPointBelow(_editor.SelEnd), _editor.FindForm());
		}
	}
}
