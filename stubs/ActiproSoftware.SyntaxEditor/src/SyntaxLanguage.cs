// Stand-in for ActiproSoftware.SyntaxEditor (the Snippet Compiler's editor control): a language
// read from the stand-in's XML definition (styles, triggers, lexical states with token patterns)
// and the lexer that turns text into tokens with it.
//
//	<SyntaxLanguage Key="C#" CaseSensitive="true">
//		<Style Key="CommentStyle" ForeColor="Green" Bold="false" Italic="false"/>
//		<Trigger Key="MemberListTrigger" Character="."/>
//		<State Key="DefaultState" Style="DefaultStyle" DefaultToken="DefaultToken">
//			<Token Key="LineCommentToken" Style="CommentStyle" Pattern="//[^\n]*"/>
//			<Token Key="ReservedWordToken" Style="ReservedWordStyle" Words="class void"/>
//			<Token Key="MultiLineCommentStartToken" Style="CommentStyle" Pattern="/\*" Push="CommentState"/>
//			<Token Key="WhitespaceToken" Pattern="[ \t]+" Whitespace="true"/>
//		</State>
//		<State Key="CommentState" Style="CommentStyle" DefaultToken="CommentDefaultToken">
//			<Token Key="MultiLineCommentEndToken" Pattern="\*/" Pop="true"/>
//		</State>
//	</SyntaxLanguage>
//
// The first state is the outer one; triggers fire only there (outside comments and strings).
// Text that no pattern of the current state matches becomes the state's DefaultToken.
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace ActiproSoftware.SyntaxEditor {

	public partial class SyntaxLanguage {
		private string _key;
		private bool _isUpdating;
		private HighlightingStyleCollection _styles = new HighlightingStyleCollection();
		private SemanticParser _semanticParser;
		internal ArrayList Triggers = new ArrayList();
		internal ArrayList States = new ArrayList();
		internal bool CaseSensitive = true;

		/// <summary>Raised when styles change (IsUpdating set back to false).</summary>
		internal event EventHandler StylesChanged;

		public string Key { get { return _key; } }

		public HighlightingStyleCollection HighlightingStyles { get { return _styles; } }

		public SemanticParser SemanticParser {
			get { return _semanticParser; }
			set { _semanticParser = value; }
		}

		/// <summary>Setting it back to false repaints the editors with the changed styles.</summary>
		public bool IsUpdating {
			get { return _isUpdating; }
			set {
				_isUpdating = value;
				if (! value && StylesChanged != null) {
					StylesChanged(this, EventArgs.Empty);
				}
			}
		}

		internal LexicalState RootState { get { return (LexicalState) States[0]; } }

		internal static SyntaxLanguage Load(string path) {
			XmlDocument xml = new XmlDocument();
			xml.Load(path);
			XmlElement root = xml.DocumentElement;
			SyntaxLanguage language = new SyntaxLanguage();
			language._key = root.GetAttribute("Key");
			language.CaseSensitive = root.GetAttribute("CaseSensitive") != "false";
			foreach (XmlElement e in root.SelectNodes("Style")) {
				HighlightingStyle style = new HighlightingStyle(e.GetAttribute("Key"));
				style.ForeColor = ReadColor(e, "ForeColor");
				style.Bold = e.GetAttribute("Bold") == "true";
				style.Italic = e.GetAttribute("Italic") == "true";
				language._styles.Add(style);
			}
			foreach (XmlElement e in root.SelectNodes("Trigger")) {
				language.Triggers.Add(new Trigger(e.GetAttribute("Key"), e.GetAttribute("Character")[0]));
			}
			RegexOptions options = RegexOptions.Multiline | (language.CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
			foreach (XmlElement e in root.SelectNodes("State")) {
				language.States.Add(new LexicalState(language, e, options));
			}
			if (language.States.Count == 0) {
				throw new XmlException("The language definition has no State.");
			}
			return language;
		}

		private static Color ReadColor(XmlElement e, string name) {
			string value = e.GetAttribute(name);
			return value.Length == 0 ? Color.Empty : ColorTranslator.FromHtml(value);
		}

		internal LexicalState GetState(string key) {
			foreach (LexicalState state in States) {
				if (state.Key == key) {
					return state;
				}
			}
			throw new XmlException("Unknown state '" + key + "' in the language definition.");
		}

		/// <summary>Splits the text into tokens that cover it without gaps.</summary>
		internal ArrayList Tokenize(string text) {
			ArrayList tokens = new ArrayList();
			Stack stack = new Stack();
			stack.Push(RootState);
			int pos = 0;
			while (pos < text.Length) {
				LexicalState state = (LexicalState) stack.Peek();
				Match m = state.Regex == null ? Match.Empty : state.AnchoredRegex.Match(text, pos);
				if (! m.Success && state.Regex != null && pos + 1 < text.Length) {
					m = state.Regex.Match(text, pos + 1);		// the next match after default text
				}
				int next = m.Success ? m.Index : text.Length;
				if (m.Success && m.Length == 0) {
					next = text.Length;				// patterns must not match empty text
				}
				if (next > pos) {
					tokens.Add(new Token(state.DefaultToken, pos, next - pos, state.Style, state, false));
					pos = next;
					continue;
				}
				TokenRule rule = state.RuleOf(m);
				tokens.Add(new Token(rule.Key, pos, m.Length, rule.Style != null ? rule.Style : state.Style, state, rule.Whitespace));
				pos += m.Length;
				if (rule.Pop && stack.Count > 1) {
					stack.Pop();
				}
				if (rule.Push != null) {
					stack.Push(GetState(rule.Push));
				}
			}
			return tokens;
		}
	}

	/// <summary>A state of the lexer: its token rules joined into one regular expression.</summary>
	internal class LexicalState {
		internal string Key;
		internal string DefaultToken;
		internal HighlightingStyle Style;
		internal Regex Regex;
		internal Regex AnchoredRegex;
		internal TokenRule[] Rules;
		private int[] _groups;

		internal LexicalState(SyntaxLanguage language, XmlElement e, RegexOptions options) {
			Key = e.GetAttribute("Key");
			DefaultToken = e.HasAttribute("DefaultToken") ? e.GetAttribute("DefaultToken") : "DefaultToken";
			Style = language.HighlightingStyles[e.GetAttribute("Style")];
			XmlNodeList list = e.SelectNodes("Token");
			Rules = new TokenRule[list.Count];
			StringBuilder pattern = new StringBuilder();
			for (int i = 0; i < list.Count; i ++) {
				XmlElement t = (XmlElement) list[i];
				TokenRule rule = new TokenRule();
				rule.Key = t.GetAttribute("Key");
				rule.Style = language.HighlightingStyles[t.GetAttribute("Style")];
				rule.Push = t.HasAttribute("Push") ? t.GetAttribute("Push") : null;
				rule.Pop = t.GetAttribute("Pop") == "true";
				rule.Whitespace = t.GetAttribute("Whitespace") == "true";
				Rules[i] = rule;
				string p = t.GetAttribute("Pattern");
				if (t.HasAttribute("Words")) {
					string[] words = t.GetAttribute("Words").Split(new char[] {' ', '\t', '\r', '\n'}, StringSplitOptions.RemoveEmptyEntries);
					Array.Sort(words, delegate(string a, string b) { return b.Length - a.Length; });
					for (int w = 0; w < words.Length; w ++) {
						words[w] = Regex.Escape(words[w]);
					}
					p = @"\b(?:" + string.Join("|", words) + @")\b";
				}
				if (i > 0) {
					pattern.Append('|');
				}
				pattern.Append("(?<r").Append(i).Append('>').Append(p).Append(')');
			}
			if (Rules.Length > 0) {
				Regex = CompiledRegex(pattern.ToString(), options);
				AnchoredRegex = CompiledRegex(@"\G(?:" + pattern.ToString() + ")", options);
				_groups = new int[Rules.Length];
				for (int i = 0; i < Rules.Length; i ++) {
					_groups[i] = AnchoredRegex.GroupNumberFromName("r" + i);
				}
			}
		}

		private static Hashtable _compiled = new Hashtable();

		/// <summary>Compiled once per process: every editor loads its language again.</summary>
		private static Regex CompiledRegex(string pattern, RegexOptions options) {
			string key = (int) options + ":" + pattern;
			Regex regex = (Regex) _compiled[key];
			if (regex == null) {
				regex = new Regex(pattern, options | RegexOptions.ExplicitCapture | RegexOptions.Compiled);
				_compiled[key] = regex;
			}
			return regex;
		}

		internal TokenRule RuleOf(Match m) {
			GroupCollection groups = m.Groups;
			for (int i = 0; i < Rules.Length; i ++) {
				if (groups[_groups[i]].Success) {
					return Rules[i];
				}
			}
			return Rules[0];
		}
	}

	internal class TokenRule {
		internal string Key;
		internal HighlightingStyle Style;
		internal string Push;
		internal bool Pop;
		internal bool Whitespace;
	}

	public partial class HighlightingStyle {
		private string _key;
		private Color _foreColor = Color.Empty;
		private bool _bold;
		private bool _italic;

		public HighlightingStyle(string key) { _key = key; }

		public string Key { get { return _key; } }
		public Color ForeColor { get { return _foreColor; } set { _foreColor = value; } }
		public bool Bold { get { return _bold; } set { _bold = value; } }
		public bool Italic { get { return _italic; } set { _italic = value; } }
	}

	public partial class HighlightingStyleCollection {
		private Hashtable _styles = new Hashtable();

		/// <summary>Null when the language defines no style by that key.</summary>
		public HighlightingStyle this[string key] {
			get { return key == null ? null : (HighlightingStyle) _styles[key]; }
		}

		public int Count { get { return _styles.Count; } }

		internal void Add(HighlightingStyle style) {
			_styles[style.Key] = style;
		}
	}
}
