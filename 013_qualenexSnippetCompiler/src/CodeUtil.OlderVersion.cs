/*
 * Pulls namespace names out of C# using lines or VB imports lines in snippet text, and splits a
 * dotted identifier that ends at or before a given position into its left part and its rightmost
 * name. GetImports picks a regex by language and hands it to GetNamespaces, which collects the
 * namespace group from every match across every snippet.
 */
namespace qualenex.SnippetCompiler {
	using System;
	using System.Collections;
	using System.Text.RegularExpressions;

	/// <summary>
	/// Summary description for CodeUtil.
	/// </summary>
	public class CodeUtil {
		/// <summary>
		/// Matching stays on one line because . stops at a newline; the group takes the text after
		/// "using " up to the last semicolon on that line.
		/// </summary>
		private static Regex _csharpImportsRegEx = new Regex(@"using (?<namespace>.*);", RegexOptions.Compiled);
		/// <summary>
		/// Case-insensitive, so "Imports" also matches; with no terminator the group runs to the
		/// end of the line.
		/// </summary>
		private static Regex _vbImportsRegEx = new Regex(@"imports (?<namespace>.*)", RegexOptions.Compiled | RegexOptions.IgnoreCase);
		/// <summary>
		/// RightToLeft makes rightmost grab the last word first and left take the dotted rest, e.g.
		/// "System.Console.WriteLine" gives left "System.Console" and rightmost "WriteLine";
		/// ExplicitCapture keeps only the named groups.
		/// </summary>
		private static Regex _typeAndMemberRTL = new Regex(@"(((?<left>([\w\.]+))\.)*(?<rightmost>\w+))", RegexOptions.Compiled|RegexOptions.ExplicitCapture|RegexOptions.RightToLeft);
		private static Regex _getDottedName = new Regex(@"((?<name>([\w\.]+))\.*)*", RegexOptions.Compiled|RegexOptions.ExplicitCapture|RegexOptions.RightToLeft);

		/// <summary>
		/// Any other compiler type, such as ASPNET, gets an empty array rather than null.
		/// </summary>
		public static string[] GetImports(string[] code, CompilerType compilerType) {
			switch (compilerType) {
				case CompilerType.CSharp:
					return GetNamespaces(_csharpImportsRegEx, code);
				case CompilerType.VB:
					return GetNamespaces(_vbImportsRegEx, code);
				default:
					return new string[0];
			}
		}

		/// <summary>
		/// Results keep snippet order, then match order within a snippet, and duplicates are not
		/// removed.
		/// </summary>
		private static string[] GetNamespaces(Regex regEx, string[] code) {
			ArrayList namespaces = new ArrayList();
			foreach (string snippet in code) {
				foreach (Match m in regEx.Matches(snippet)) {
					namespaces.Add(m.Groups["namespace"].Value);
				}
			}

			if (namespaces.Count > 0) {
				return (string[])namespaces.ToArray(typeof(string));
			}
			else {
				return new string[0];
			}
		}

		/// <summary>
		/// With no dot before the name, left comes back as an empty string; with no word character
		/// at all, both outs are null and false is returned.
		/// </summary>
		public static bool ParseDottedName(string text, int index, out string left, out string rightmost) {
			Match m = _typeAndMemberRTL.Match(text, index);
			if (m.Success) {
				left = m.Groups["left"] != null ? m.Groups["left"].Value : null;
				rightmost = m.Groups["rightmost"].Value;
				return true;
			}
			else {
				left = rightmost = null;
				return false;
			}
		}

		/// <summary>
		/// This method is badly implemented.  Do not use.  Use the other method instead.
		/// </summary>
		[Obsolete]
		public static string GetDottedName(string text, int index) {
			Match m = _getDottedName.Match(text, index);
			if (m.Success) {
				return m.Groups["name"].Value;
			}
			else {
				return null;
			}
		}
	}
}
