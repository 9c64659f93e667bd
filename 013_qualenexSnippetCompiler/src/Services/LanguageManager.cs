/*
 * Loads snippet languages when constructed: each DLL in the Languages folder under the application
 * directory is loaded, and each type implementing an interface named ILanguage goes through
 * AddLanguage. Registration keeps one language per file extension and copies the language's syntax
 * highlighting files into the shared directory when they are missing. The Get methods then search
 * the registered list by file, extension or name. Load problems are shown in message boxes instead
 * of being thrown, so one bad assembly does not stop the others from loading.
 */
using System;
using System.IO;

using qualenex.SnippetCompiler.Configuration;
using qualenex.SnippetCompiler.Languages;
using System.Windows.Forms;
using System.Reflection;

namespace qualenex.SnippetCompiler.Services
{
	/// <summary>
	/// Manages the different snippet languages that are available.
	/// </summary>
	internal class LanguageManager
		: ILanguageManager
	{
        #region .ctor
		/// <summary>
		/// Creates a new <see cref="LanguageManager"/> class.
		/// </summary>
		public LanguageManager()
		{
            // Load up the available languages...
            string languageFolder = System.IO.Path.Combine(Application.StartupPath, "Languages");

            // Without this folder nothing is loaded and the list stays empty; the else branch only
            // explains the problem to the user.
            if (Directory.Exists(languageFolder))
            {
                foreach (string file in Directory.GetFiles(languageFolder, "*.dll"))
                {
                    try
                    {
                        // Loads by assembly name (the file name without .dll), not by path, so the
                        // name must resolve through the runtime's normal assembly lookup.
                        Assembly assembly = Assembly.Load(Path.GetFileNameWithoutExtension(file));
                        foreach (Type type in assembly.GetTypes())
                        {
                            // The interface is matched by its simple name only. Any exception from
                            // GetTypes or AddLanguage skips the rest of this assembly's types and
                            // goes to the catch below. Languages already added stay registered,
                            // and the next DLL is then tried.
                            if (type.GetInterface("ILanguage") != null)
                                AddLanguage(type);
                        }
                    }
                    catch (Exception ex)
                    {
                        string loadError = string.Format("The language assembly '{0}' could not be loaded. This file can be removed from the Languages directory to avoid this message in the future. The error follows:\n\n{1}", file, ex.Message);
                        MessageBox.Show(loadError, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                string error = string.Format("Snippet Compiler's application folder ('{0}') does not contain a Languages directory, so the default language assembly ('qualenex.SnippetCompiler.Languages.dll'), which should be contained within it, cannot be loaded.", Application.StartupPath);
                // Looks in the application folder itself so the advice fits the case: the assembly
                // is present but misplaced, or it is missing altogether.
                if (File.Exists(Path.Combine(Application.StartupPath, "qualenex.SnippetCompiler.Languages.dll")))
                {
                    error += string.Format(" The assembly IS located in the application folder. Please make the Languages folder in the application folder and move the file in there.", Application.StartupPath);
                }
                else
                {
                    error += " Please create the Languages folder and put into it the assembly from the zip file.";
                }

                error += " Note that Snippet Compiler will continue to load, but will not be functional since no languages have been loaded.";

                MessageBox.Show(error, "Missing languages folder", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}
        #endregion

        #region AddLanguage
        /// <summary>
        /// Adds a language to the language manager.
        /// </summary>
        /// <param name="type">The type of class that supports the ILanguage interface.</param>
        private void AddLanguage(Type type)
        {
            //  Create an instance of the language and intialise it.
            ILanguage language = (ILanguage)Activator.CreateInstance(type);
            // Initialize runs before the extension check, so a language that is then rejected as a
            // duplicate has still been initialized.
            language.Initialize(ServiceManager.Instance);

            //  Check whether a language with the same extension is already
            //  available.
            ILanguage languageByExtension = GetLanguageByExtension(language.FileExtension);

            // Keeps file extensions unique, compared without regard to case, and the language
            // loaded first keeps the extension. For example, a second language using 'CS' after
            // one using 'cs' is refused with a warning and not added.
            if (languageByExtension != null)
            {
                string descriptionText = String.Format
                (
                    "Cannot load the '{0}' language. The extension '{1}' is already loaded and used by the '{2}' langauage. You can use the '{0}' langauge by removing the assembly containing the '{2}' langauge.",
                    language.Name,
                    language.FileExtension,
                    languageByExtension.Name
                );

                MessageBox.Show(descriptionText, "Language load", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return; //Do not load the language...
            }

            //  Install syntax highlighting files if the directory does
            //  not already contain them.
            foreach (SyntaxHighlightingFile file in language.SyntaxHighlightingFiles)
            {
                string filePath = Path.Combine(Paths.SyntaxHighlightingDirectory.FullName, file.Name);
                // Existing files are left untouched, so a highlighting file already in the
                // directory is never overwritten by the language's copy.
                if (File.Exists(filePath) == false)
                {
                    //  If the syntax highlighting directory doesn't exist,
                    //  create it.
                    if (Paths.SyntaxHighlightingDirectory.Exists == false)
                    {
                        Paths.SyntaxHighlightingDirectory.Create();
                    }

                    StreamWriter destination = new StreamWriter(filePath);
                    StreamReader source = new StreamReader(file.File);
                    destination.Write(source.ReadToEnd());
                    destination.Close();
                    source.Close();
                }
            }

            // Reached only after the extension check passed and every highlighting file was in
            // place; an exception while copying leaves the language unregistered.
            _languages.Add(language);
        }
        #endregion

        private LanguageCollection _languages = new LanguageCollection();

		#region Languages
		/// <summary>
		/// Gets the languages that are registered.
		/// </summary>
		public LanguageCollection Languages { get { return _languages; } }
		#endregion

		#region GetLanguageForFile
		/// <summary>
		/// Gets the language used to compile a source file.
		/// </summary>
		/// <param name="file">The source file.</param>
		/// <returns>The <see cref="ILanguage"/> class used to compile the specified file, or <see langword="null"/> if no relevant language was found.</returns>
		/// <exception cref="NullReferenceException"><paramref name="file"/> is a null reference.</exception>
		public ILanguage GetLanguageForFile(FileInfo file)
		{
			ILanguage language = null;

			// FileInfo.Extension includes the leading dot. For example, 'Test.CS' gives '.CS',
			// which becomes 'CS' and matches a language with extension 'cs'. A file without an
			// extension returns null.
			if (file.Extension.Length > 0)
			{
				language = GetLanguageByExtension(file.Extension.Substring(1));
			}

			return language;
		}
		#endregion
		#region GetLanguageByExtension
		/// <summary>
		/// Gets the language used to compile files with a specified extension.
		/// </summary>
		/// <param name="extension">The extension of the source file.</param>
		/// <returns>The <see cref="ILanguage"/> class used to compile the specified file, or <see langword="null"/> if no relevant language was found.</returns>
		public ILanguage GetLanguageByExtension(string extension)
		{
			// Both sides are lower-cased so matching ignores case. The extension is expected
			// without its dot, and a null extension throws.
			extension = extension.ToLower();
			foreach (ILanguage language in _languages)
			{
				if (language.FileExtension.ToLower() == extension)
					return language;
			}

			return null;
		}
		#endregion

		#region GetLanguageByName
		/// <summary>
		/// Gets the language with the specified name.
		/// </summary>
		/// <param name="name">The name of a language.</param>
		/// <returns>The matching language; otherwise, <see langword="null"/>.</returns>
		public ILanguage GetLanguageByName(string name)
		{
			// Unlike the extension lookup, names are compared exactly and with case, and the first
			// registered match is returned.
			foreach (ILanguage language in _languages)
			{
				if (language.Name == name)
					return language;
			}

			return null;
		}
		#endregion
	}
}
