/*
 * Typed list of ILanguage objects over CollectionBase; Add returns the new item's index and the
 * indexer casts back to ILanguage.
 */
using System.Collections;

namespace qualenex.SnippetCompiler.Languages
{
	public class LanguageCollection : CollectionBase
	{
		public ILanguage this[int index]
		{
			get
			{
				return (ILanguage)this.InnerList[index];
			}
		}

		public int Add(ILanguage language)
		{
			return this.InnerList.Add(language);
		}
	}
}
