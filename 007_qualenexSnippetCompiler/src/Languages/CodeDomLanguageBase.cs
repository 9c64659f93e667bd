/*
 * Base for the languages that compile through a CodeDom compiler. Compile writes the output
 * assembly from the given source files and references: a console or Windows program, or a
 * library. A language adds its own switches in SetCompilerParameters and maps the compiler's line
 * numbers to the editor's in FixCompileResults. A compiler that cannot be run here comes back as
 * a compile error, not an exception.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;

namespace qualenex.SnippetCompiler.Languages
{
	public abstract class CodeDomLanguageBase : ILanguage
	{
		private IAliasProvider _aliasProvider;
		private ServiceContainer _serviceContainer;

		protected CodeDomLanguageBase()
		{
			_aliasProvider = new AliasProvider(CaseSensitive);
		}

		#region ILanguage Members

		public virtual IAliasProvider AliasProvider
		{
			get { return _aliasProvider; }
		}

		public virtual bool CaseSensitive
		{
			get { return true; }
		}

		public CompileResults Compile(CompileType compileType, string assemblyName, string[] references, string[] files, bool includeSymbols)
		{
			CompileResults results = new CompileResults();

			try
			{
				CompilerParameters cp = new CompilerParameters(references, assemblyName, includeSymbols);
				cp.GenerateExecutable = compileType != CompileType.Dll;
				cp.GenerateInMemory = false;
				if (compileType == CompileType.WinFormsExe)
				{
					cp.CompilerOptions = "/target:winexe";
				}

				SetCompilerParameters(cp, compileType, assemblyName);

				CompilerResults compilerResults = CreateCompiler().CompileAssemblyFromFileBatch(cp, files);
				results.Errors.AddRange(compilerResults.Errors);
				foreach (string line in compilerResults.Output)
				{
					results.Output.Add(line);
				}

				FixCompileResults(results);
			}
			catch (Exception ex)
			{
				results.Errors.Add(new CompilerError(null, 0, 0, "", string.Format("The {0} compiler could not be run: {1}", Name, ex.Message)));
			}

			return results;
		}

		public SyntaxHighlightingFile DefaultSyntaxHighlightingFile
		{
			get { return SyntaxHighlightingFile; }
		}

		public abstract Stream DefaultTemplateFileStream { get; }

		public abstract string FileExtension { get; }

		public virtual void Initialize(ServiceContainer serviceContainer)
		{
			_serviceContainer = serviceContainer;
		}

		public abstract string Name { get; }

		public virtual object SemanticParser
		{
			get { return null; }
		}

		public abstract string SingleLineCommentPrefix { get; }

		public virtual Image SmallImage
		{
			get { return null; }
		}

		public virtual bool SupportsProperties
		{
			get { return true; }
		}

		public SyntaxHighlightingFile[] SyntaxHighlightingFiles
		{
			get { return new SyntaxHighlightingFile[] { SyntaxHighlightingFile }; }
		}

		public virtual string UsingRegex
		{
			get { return null; }
		}

		#endregion

		/// <summary>
		/// The types of the options pages the language registers in Initialize.
		/// </summary>
		public virtual Type[] OptionsControlTypes
		{
			get { return new Type[0]; }
		}

		protected ServiceContainer ServiceContainer
		{
			get { return _serviceContainer; }
		}

		protected abstract SyntaxHighlightingFile SyntaxHighlightingFile { get; }

		protected abstract ICodeCompiler CreateCompiler();

		protected virtual void SetCompilerParameters(CompilerParameters cp, CompileType compileType, string assemblyFilename)
		{
		}

		protected virtual void FixCompileResults(CompileResults results)
		{
		}
	}
}
