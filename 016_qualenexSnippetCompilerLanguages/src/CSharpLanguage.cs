/*
 * C# plug-in that supplies a name, an extension, a comment prefix, highlighting, a template, type
 * aliases, an outlining parser and a compiler from CSharpCodeProvider. Initialize registers the
 * options page and loads the C# options. SetCompilerParameters later reads those options, so
 * Initialize must come before any compile. Errors are shifted by one line and one column to line
 * up with the editor.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel.Design;
using qualenex.SnippetCompiler.Services;
using qualenex.SnippetCompiler;
using ActiproSoftware.SyntaxEditor;
using Microsoft.CSharp;

namespace qualenex.SnippetCompiler.Languages
{
	public class CSharpLanguage : CodeDomLanguageBase
	{
		/// <summary>
		/// Fixed identity under which this class and CSharpOptionsControl find the C# settings.
		/// </summary>
		public static Guid Guid = new Guid("3977BEB2-6CEE-4dbf-AD29-2F548ACCCB58");

		public CSharpLanguage() : base()
		{
			// Fills the alias provider exposed by the base class, mapping C# keywords to .NET type
			// names, for example "int" to "Int32" and "float" to "Single".
			AliasProvider aliasProvider = (AliasProvider)this.AliasProvider;
			aliasProvider.AddAlias("int", "Int32");
			aliasProvider.AddAlias("double", "Double");
			aliasProvider.AddAlias("bool", "Boolean");
			aliasProvider.AddAlias("byte", "Byte");
			aliasProvider.AddAlias("sbyte", "SByte");
			aliasProvider.AddAlias("char", "Char");
			aliasProvider.AddAlias("decimal", "Decimal");
			aliasProvider.AddAlias("float", "Single");
			aliasProvider.AddAlias("uint", "UInt32");
			aliasProvider.AddAlias("long", "Int64");
			aliasProvider.AddAlias("ulong", "UInt64");
			aliasProvider.AddAlias("object", "Object");
			aliasProvider.AddAlias("short", "Int16");
			aliasProvider.AddAlias("ushort", "UInt16");
			aliasProvider.AddAlias("string", "String");
		}

		public override string Name
		{
			get { return "C#"; }
		}

		public override string FileExtension
		{
			get { return "cs"; }
		}

		public override string SingleLineCommentPrefix
		{
			get { return "//"; }
		}

		private Image _image;
		private CSharpOptions _options;

		protected override SyntaxHighlightingFile SyntaxHighlightingFile
		{
			get
			{
				Stream stream = ResourceUtil.GetSyntaxStream("CSharp.xml");
				return new SyntaxHighlightingFile("CSharp.xml", stream);
			}
		}

		public override Type[] OptionsControlTypes
		{
			get { return new Type[] { typeof(CSharpOptionsControl) }; }
		}

		public override Stream DefaultTemplateFileStream
		{
			get { return ResourceUtil.GetTemplateStream("Default.cs"); }
		}

		protected override ICodeCompiler CreateCompiler()
		{
			CSharpCodeProvider cscodeProvider = new CSharpCodeProvider();
			return cscodeProvider.CreateCompiler();
		}

		public override object SemanticParser
		{
			get { return new CSharpSemanticParser(); }
		}

		/// <summary>
		/// "using System.IO;" captures "System.IO".
		/// </summary>
		public override string UsingRegex
		{
			get { return "using (?<namespace>.*);"; }
		}

		public override void Initialize(ServiceContainer serviceContainer)
		{
			base.Initialize(serviceContainer);
			ISettingsManager settingsManager = (ISettingsManager)ServiceContainer.GetService(typeof(ISettingsManager));
			settingsManager.RegisterSettingsControl(typeof(CSharpOptionsControl), "Languages|C#");
			// Settings are read under the Guid and the language Name, "C#".
			_options = new CSharpOptions(settingsManager.GetSettings(Guid, this.Name));
		}

		/// <summary>
		/// With XML docs on, an assembly named "snippet.dll" gets ' /doc:"snippet.xml" ', and the
		/// quotes keep paths with spaces intact. Each switch is appended with a leading space, so
		/// it never runs into earlier options.
		/// </summary>
		protected override void SetCompilerParameters(CompilerParameters cp, 
			CompileType compileType, string assemblyFilename)
		{
			if (_options.CreateXmlDocumentation)
				cp.CompilerOptions = cp.CompilerOptions + " /doc:\"" + 
					Path.ChangeExtension(assemblyFilename, "xml") + "\" ";

			if (_options.AllowUnsafeCodeBlocks)
				cp.CompilerOptions += " /unsafe ";
		}

		protected override void FixCompileResults(CompileResults results)
		{
			// Fix compiler errors to reflect editor line numbering
			foreach (CompilerError error in results.Errors)
			{
				error.Line--;
				error.Column--;
			}
		}

		public override Image SmallImage
		{
			get
			{
				// Loads the embedded icon once on first access and caches it in _image for later
				// calls.
				if (_image == null)
				{
					_image = LanguageUtil.GetImage("CSharpFile.png");
				}

				return _image;
			}
		}
	}
}
