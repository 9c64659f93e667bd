/*
 * Maps aliases to type names in a dictionary whose key comparison follows the language: exact for
 * case-sensitive languages, case-insensitive otherwise.
 */
using System.Collections;
using System.Collections.Specialized;

namespace qualenex.SnippetCompiler.Languages
{
	public class AliasProvider : IAliasProvider
	{
		private IDictionary _aliases;

		public AliasProvider(bool caseSensitive)
		{
			if (caseSensitive)
			{
				// A HybridDictionary will use a ListDictionary if it is small (which it is in this case) and a
				// Hashtable if it is larger.  This prevents a small hash table being created when there are no
				// aliases for a language (which is surpisingly frequent).
				_aliases = new HybridDictionary();
			}
			else
			{
				_aliases = CollectionsUtil.CreateCaseInsensitiveHashtable();
			}
		}

		#region IAliasProvider Members

		public string GetAlias(string typeName)
		{
			// Looks the argument up as a key added by AddAlias and returns its stored value, or
			// null when absent; with case-insensitive keys, STRING finds an entry added as string.
			return (string)_aliases[typeName];
		}

		public void AddAlias(string alias, string typeName)
		{
			// IDictionary.Add throws ArgumentException for a key already present, including one
			// differing only in case when keys are case-insensitive.
			_aliases.Add(alias, typeName);
		}

		#endregion
	}
}
