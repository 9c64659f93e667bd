/*
 * Shared checks for the regular-expression wizard and the rule editor's test cases. A pattern is
 * tried the way a regex rule searches a file: single-line, ignore case, ignore pattern whitespace
 * and multi-line on. A pattern that does not parse never matches, and IsValid reports why.
 */
using System;
using System.Text.RegularExpressions;

namespace CYVETO.CodeAuditor.REWizard
{
	/// <summary>
	/// Regular expression helpers shared by the wizard forms and their callers.
	/// </summary>
	public class RegexCommon
	{
		/// <summary>
		/// The options a regex rule searches with, (?sixm-n) written as flags.
		/// </summary>
		public const RegexOptions RuleOptions = RegexOptions.Singleline | RegexOptions.IgnoreCase
			| RegexOptions.IgnorePatternWhitespace | RegexOptions.Multiline;

		/// <summary>
		/// The options a path exclusion is matched with against each file path.
		/// </summary>
		public const RegexOptions PathOptions = RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture;

		private RegexCommon()
		{
		}

		/// <summary>
		/// True when pattern finds a match in input, searching as a rule does; false when it finds
		/// none or does not parse.
		/// </summary>
		public static bool testRegex(string input, string pattern)
		{
			return testRegex(input, pattern, RuleOptions);
		}

		/// <summary>
		/// True when pattern, with the given options, finds a match in input; false when it finds
		/// none or does not parse.
		/// </summary>
		public static bool testRegex(string input, string pattern, RegexOptions options)
		{
			if (input == null || pattern == null)
			{
				return false;
			}
			try
			{
				return Regex.IsMatch(input, pattern, options);
			}
			catch (ArgumentException)
			{
				return false;
			}
		}

		/// <summary>
		/// True when the pattern parses with the given options; otherwise false, with the
		/// parser's message in error.
		/// </summary>
		public static bool IsValid(string pattern, RegexOptions options, out string error)
		{
			error = string.Empty;
			try
			{
				new Regex(pattern == null ? string.Empty : pattern, options);
				return true;
			}
			catch (ArgumentException ex)
			{
				error = ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Every match of pattern in input, or null when the pattern does not parse.
		/// </summary>
		public static MatchCollection GetMatches(string input, string pattern, RegexOptions options)
		{
			try
			{
				return new Regex(pattern, options).Matches(input == null ? string.Empty : input);
			}
			catch (ArgumentException)
			{
				return null;
			}
		}
	}
}
