// Stand-in for ActiproSoftware.SyntaxEditor (the Snippet Compiler's editor control): the enums,
// positions, event arguments and delegates that the program and its language plug-ins use.
using System;

namespace ActiproSoftware.SyntaxEditor {

	public enum OutliningMode { Manual, Automatic }

	/// <summary>Line ends written by save and export; the document keeps "\n" inside.</summary>
	public enum LineEndStyle { CrLf }

	public enum HtmlExportType { FullHtml }

	/// <summary>Typing merges with the typing before it into one undo step.</summary>
	public enum DocumentModificationType { Typing, InsertBlock, Replace }

	public enum AutomaticOutliningSupportType { None, TokenBased }

	public enum OutliningNodeAction { None, Start, End }

	[Flags]
	public enum DocumentModificationFlags { None = 0, ParseFromScratch = 1 }

	public enum FindReplaceSearchType { Normal, RegularExpression, Wildcard }

	/// <summary>A zero-based line and character.</summary>
	public partial class Position {
		private int _line;
		private int _character;

		public Position(int line, int character) {
			_line = line;
			_character = character;
		}

		public int Line { get { return _line; } }
		public int Character { get { return _character; } }
	}

	/// <summary>
	/// One change of the document: the text removed at Offset and the text put in its place.
	/// </summary>
	public partial class DocumentModification {
		private DocumentModificationType _type;
		private DocumentModificationFlags _flags;
		internal int Offset;
		internal string DeletedText;
		internal string InsertedText;
		internal bool IsUndoRedo;

		internal DocumentModification(DocumentModificationType type, int offset, string deleted, string inserted, DocumentModificationFlags flags) {
			_type = type;
			Offset = offset;
			DeletedText = deleted;
			InsertedText = inserted;
			_flags = flags;
		}

		public DocumentModificationType Type { get { return _type; } }

		public bool HasFlag(DocumentModificationFlags flag) {
			return (_flags & flag) == flag;
		}
	}

	/// <summary>A key of the language definition raised when its character is typed.</summary>
	public partial class Trigger {
		private string _key;
		internal char Character;

		internal Trigger(string key, char character) {
			_key = key;
			Character = character;
		}

		public string Key { get { return _key; } }
	}

	public partial class TriggerEventArgs : EventArgs {
		private Trigger _trigger;
		internal TriggerEventArgs(Trigger trigger) { _trigger = trigger; }
		public Trigger Trigger { get { return _trigger; } }
	}
	public delegate void TriggerEventHandler(object sender, TriggerEventArgs e);

	public partial class IndicatorMarginClickEventArgs : EventArgs {
		private int _lineIndex;
		internal IndicatorMarginClickEventArgs(int lineIndex) { _lineIndex = lineIndex; }
		public int LineIndex { get { return _lineIndex; } }
	}
	public delegate void IndicatorMarginClickEventHandler(object sender, IndicatorMarginClickEventArgs e);

	/// <summary>A handler sets ToolTipText (markup: &lt;br/&gt;, &lt;b&gt;) to show a tip.</summary>
	public partial class TokenMouseEventArgs : EventArgs {
		private Token _token;
		private string _toolTipText;
		internal TokenMouseEventArgs(Token token) { _token = token; }
		public Token Token { get { return _token; } }
		public string ToolTipText { get { return _toolTipText; } set { _toolTipText = value; } }
	}
	public delegate void TokenMouseEventHandler(object sender, TokenMouseEventArgs e);

	public partial class SelectionEventArgs : EventArgs {
		private Selection _selection;
		internal SelectionEventArgs(Selection selection) { _selection = selection; }
		public Selection Selection { get { return _selection; } }
	}
	public delegate void SelectionEventHandler(object sender, SelectionEventArgs e);

	public partial class SyntaxLanguageEventArgs : EventArgs {
		private SyntaxLanguage _language;
		internal SyntaxLanguageEventArgs(SyntaxLanguage language) { _language = language; }
		public SyntaxLanguage Language { get { return _language; } }
	}
	public delegate void SyntaxLanguageEventHandler(object sender, SyntaxLanguageEventArgs e);
}
