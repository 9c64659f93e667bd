/*
 * Regex helpers over source text. GetImports collects every 'namespace' group that a language's
 * using regex matches, and ParseDottedName reads a dotted name ending at a position.
 */
using System.Collections;
using System.Text.RegularExpressions;
using qualenex.SnippetCompiler.Languages;

namespace qualenex.SnippetCompiler
{
	internal class CodeUtil
	{
		public static string[] GetImports( string code, ILanguage language )
		{
			// Removing '\r' first lets both '\r\n' and '\n' endings split on '\n' alone.
			code = code.Replace( "\r", "" );
			return GetImports( code.Split( '\n' ), language );
		}
		public static string[] GetImports( string[] code, ILanguage language )
		{
			if( language.UsingRegex == null )
			{
				return new string[0];
			}

			// compile the regex
			RegexOptions options = RegexOptions.None;
			if( language.CaseSensitive == false )
			{
				options |= RegexOptions.IgnoreCase;
			}
			// IgnoreCase is added only for case-insensitive languages; with no using regex the
			// result is an empty array.
			Regex regEx = new Regex( language.UsingRegex, options );
			return GetNamespaces( regEx, code );
		}

		/// <summary>
		/// Gets all the namespaces from the string array.
		/// </summary>
		private static string[] GetNamespaces( Regex regEx, string[] code )
		{
			ArrayList namespaces = new ArrayList();
			foreach( string line in code )
			{
				foreach( Match match in regEx.Matches( line ) )
				{
					// Each match adds one entry and duplicates are kept; a regex without a group
					// named 'namespace' adds empty strings.
					namespaces.Add( match.Groups[ "namespace" ].Value );
				}
			}
			if( namespaces.Count == 0 )
			{
				return new string[0];
			}
			return (string[])namespaces.ToArray( typeof(string) );
		}

		public static bool ParseDottedName( string text, int index, out string left, out string rightmost )
		{
			// Right-to-left matching ends at index. For 'x = System.IO.File' with index at the
			// end, left is 'System.IO' and rightmost is 'File'; a name with no dot gives an empty
			// left.
			Match match = _typeAndMemberRTL.Match( text, index );
			if( match.Success )
			{
				left = match.Groups[ "left" ] != null ? match.Groups[ "left" ].Value : null;
				rightmost = match.Groups[ "rightmost" ].Value;
				return true;
			}
			else
			{
				left = rightmost = null;
				return false;
			}
		}
		private static Regex _typeAndMemberRTL = new Regex( @"(((?<left>([\w\.]+))\.)*(?<rightmost>\w+))", RegexOptions.Compiled | RegexOptions.ExplicitCapture | RegexOptions.RightToLeft);

		[System.Obsolete]
		public static string GetDottedName( string text, int index )
		{
			Match match = _getDottedName.Match( text, index );
			if( match.Success )
			{
				return match.Groups[ "name" ].Value;
			}
			else
			{
				return null;
			}
		}
		private static Regex _getDottedName = new Regex( @"((?<name>([\w\.]+))\.*)*", RegexOptions.Compiled | RegexOptions.ExplicitCapture | RegexOptions.RightToLeft);
	}
}
