/*
 * VB.NET plug-in that supplies a name, an extension, a comment prefix, highlighting, a template,
 * type aliases and a compiler built by VBCodeProvider. Initialize registers the options page and
 * loads the VB options, and SetCompilerParameters turns those options into vbc switches.
 * Initialize must therefore run before any compile. Reported errors are shifted up one line so
 * they line up with the editor.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using System.CodeDom.Compiler;
using System.Windows.Forms;
using System.ComponentModel.Design;
using qualenex.SnippetCompiler.Services;
using qualenex.SnippetCompiler;
using ActiproSoftware.SyntaxEditor;
using Microsoft.VisualBasic;

namespace qualenex.SnippetCompiler.Languages
{
	public class VisualBasicLanguage : CodeDomLanguageBase
	{
		/// <summary>
		/// Fixed identity under which both this class and VisualBasicOptionsControl look up VB
		/// settings.
		/// </summary>
		public static Guid Guid = new Guid("A7F44A37-C5E2-4047-800E-F2A965F81240");

		private Image _image;
		private VisualBasicOptions _options;
		private AliasProvider _aliasProvider = new AliasProvider(false);

		public VisualBasicLanguage() : base()
		{
			// Keys are lowercase VB keywords and values are .NET type names, so "integer" maps to
			// "Int32" and "date" maps to "DateTime".
			_aliasProvider.AddAlias("boolean", "Boolean");
			_aliasProvider.AddAlias("byte", "Byte");
			_aliasProvider.AddAlias("char", "Char");
			_aliasProvider.AddAlias("date", "DateTime");
			_aliasProvider.AddAlias("decimal", "Decimal");
			_aliasProvider.AddAlias("double", "Double");
			_aliasProvider.AddAlias("integer", "Int32");
			_aliasProvider.AddAlias("long", "Int64");
			_aliasProvider.AddAlias("object", "Object");
			_aliasProvider.AddAlias("short", "Int16");
			_aliasProvider.AddAlias("single", "Single");
			_aliasProvider.AddAlias("string", "String");
		}

		public override string Name
		{
			get { return "VB.NET"; }
		}

		public override string FileExtension
		{
			get { return "vb"; }
		}

		public override string SingleLineCommentPrefix
		{
			get { return "'"; }
		}
	
		public override Type[] OptionsControlTypes
		{
			get { return new Type[] { typeof(VisualBasicOptionsControl) }; }
		}

		protected override SyntaxHighlightingFile SyntaxHighlightingFile
		{
			get { return new SyntaxHighlightingFile("VB.xml", ResourceUtil.GetSyntaxStream("VB.xml")); }
		}

		public override Stream DefaultTemplateFileStream
		{
			get { return ResourceUtil.GetTemplateStream("Default.vb"); }
		}

		public override bool CaseSensitive
		{
			get { return false; }
		}

		/// <summary>
		/// Captures everything after "imports " to the end of the match. "imports System.Text"
		/// yields the namespace "System.Text", and unlike the C# pattern it needs no semicolon.
		/// </summary>
		public override string UsingRegex
		{
			get { return "imports (?<namespace>.*)"; }
		}

		protected override ICodeCompiler CreateCompiler()
		{
			VBCodeProvider vbCodeProvider = new VBCodeProvider();
			return vbCodeProvider.CreateCompiler();
		}

		public override object SemanticParser
		{
			get { return new VisualBasicSemanticParser(); }
		}

		/// <summary>
		/// A switch is added only when a setting departs from the vbc defaults of Explicit on,
		/// Strict off and Compare Binary. For example, Strict on with Explicit off appends "
		/// /optionexplicit- /optionstrict+".
		/// </summary>
		protected override void SetCompilerParameters(CompilerParameters cp, 
			CompileType compileType, string assemblyFilename)
		{
			if (!_options.OptionExplicit)
				cp.CompilerOptions += " /optionexplicit-";

			if (_options.OptionStrict)
				cp.CompilerOptions += " /optionstrict+";

			if (!_options.OptionCompareBinary)
				cp.CompilerOptions += " /optioncompare:text";
		}

		public override void Initialize(ServiceContainer serviceContainer)
		{
			base.Initialize(serviceContainer);
			ISettingsManager settingsManager = (ISettingsManager)ServiceContainer.GetService(typeof(ISettingsManager));

			// Register the customizer
			settingsManager.RegisterSettingsControl(typeof(VisualBasicOptionsControl), "Languages|VB.NET");
			// Settings are read under the language's Guid and its Name, "VB.NET".
			_options = new VisualBasicOptions(settingsManager.GetSettings(Guid, this.Name));
		}

		protected override void FixCompileResults(CompileResults results)
		{
			// Fix compiler errors to reflect editor line numbering
			foreach (CompilerError error in results.Errors)
				error.Line--;
		}

		public override IAliasProvider AliasProvider
		{
			get { return _aliasProvider; }
		}

		/// <summary>
		/// The image is loaded once on first access and then returned from the cached field.
		/// </summary>
		public override Image SmallImage
		{
			get
			{
				if (_image == null)
				{
					_image = LanguageUtil.GetImage("VBFile.png");
				}
				return _image;
			}
		}
	}
}
