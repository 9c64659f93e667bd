// Stand-in for ActiproSoftware.SyntaxEditor (the Snippet Compiler's editor control): the tokens
// the lexer makes of the document, the collection that finds them by offset, and the stream the
// semantic parsers and the program read them through.
using System.Collections;

namespace ActiproSoftware.SyntaxEditor {

	public partial class Token {
		private string _key;
		private int _startOffset;
		private int _length;
		private bool _isWhitespace;
		internal HighlightingStyle Style;
		internal LexicalState State;

		internal Token(string key, int startOffset, int length, HighlightingStyle style, LexicalState state, bool isWhitespace) {
			_key = key;
			_startOffset = startOffset;
			_length = length;
			Style = style;
			State = state;
			_isWhitespace = isWhitespace;
		}

		public string Key { get { return _key; } }
		public int StartOffset { get { return _startOffset; } }
		public int Length { get { return _length; } }
		public int EndOffset { get { return _startOffset + _length; } }
		public bool IsWhitespace { get { return _isWhitespace; } }
	}

	public partial class TokenCollection {
		private Document _document;
		private ArrayList _tokens;

		internal TokenCollection(Document document, ArrayList tokens) {
			_document = document;
			_tokens = tokens;
		}

		public Document Document { get { return _document; } }

		public int Count { get { return _tokens.Count; } }

		public Token this[int index] { get { return (Token) _tokens[index]; } }

		/// <summary>
		/// The index of the token holding the offset; -1 for a negative offset, the last token for
		/// an offset at or past the end.
		/// </summary>
		public int IndexOf(int offset) {
			if (offset < 0 || _tokens.Count == 0) {
				return -1;
			}
			int low = 0;
			int high = _tokens.Count - 1;
			while (low < high) {
				int mid = (low + high + 1) / 2;
				if (this[mid].StartOffset <= offset) {
					low = mid;
				}
				else {
					high = mid - 1;
				}
			}
			return low;
		}

		/// <summary>Null only for an empty document.</summary>
		public Token GetTokenAtOffset(int offset) {
			int index = IndexOf(offset < 0 ? 0 : offset);
			return index < 0 ? null : this[index];
		}
	}

	/// <summary>Reads tokens forward or backward from Position; null past either end.</summary>
	public partial class TokenStream {
		private TokenCollection _tokens;
		private int _position;

		internal TokenStream(TokenCollection tokens, int position) {
			_tokens = tokens;
			_position = position;
		}

		public int Position { get { return _position; } set { _position = value; } }

		public Token Peek() {
			return Get(_position);
		}

		public Token Read() {
			return Get(_position ++);
		}

		public Token ReadReverse() {
			return Get(-- _position);
		}

		private Token Get(int index) {
			return index >= 0 && index < _tokens.Count ? _tokens[index] : null;
		}
	}
}
