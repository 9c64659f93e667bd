/*
 * Exposes the supported languages and finds one by its name or file extension.
 */
using qualenex.SnippetCompiler.Languages;

namespace qualenex.SnippetCompiler.Services
{
	public interface ILanguageManager
	{
		// Properties
		LanguageCollection Languages { get; }

		// Methods
		ILanguage GetLanguageByExtension(string extension);
		ILanguage GetLanguageByName(string name);
	}
}
