/*
 * Compiles a batch of source files on disk into a DLL or executable with the CodeDom C# or VB
 * compiler. The first build item's language picks the compiler. The shared Settings supply
 * references, debug symbols and language switches.
 */
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.CodeDom;
using System.CodeDom.Compiler;
using Microsoft.VisualBasic;
using Microsoft.CSharp;

namespace qualenex.SnippetCompiler.Build
{
	public class DefaultBuilder : IBuilder
	{
		static Settings _settings = Settings.Instance;

		public CompilerResults Build(BuildOptions buildOptions, params BuildItem[] buildItems)
		{
			string temp = Path.GetTempPath();

			string file;
			// With no output name, the output goes into a new compile folder as output.dll for Dll
			// builds and output.exe for every other type.
			if (buildOptions.OutputFilename == null)
			{
				file = "output." + 
					(buildOptions.CompileType == CompileType.Dll ? "dll" : "exe");

				file = Path.Combine(CompilerUtil.GetNewCompileFolder(), file);
			}
			else
				file = buildOptions.OutputFilename;

			CodeDomProvider  provider = null;
			// Only the first item's language is used, so buildItems must be non-empty. Any other
			// type leaves provider null, and CreateCompiler then throws.
			var compilerType = buildItems[0].CompilerType;
			switch (compilerType)
			{
				case CompilerType.CSharp:
					provider = new CSharpCodeProvider();
					break;
				case CompilerType.VB:
					provider = new VBCodeProvider();
					break;
			}

			ICodeCompiler  compiler = provider.CreateCompiler();

			var compilerParams = new CompilerParameters(null, file);

			compilerParams.ReferencedAssemblies.AddRange(_settings.References);

			compilerParams.WarningLevel = 4;

			compilerParams.GenerateExecutable = buildOptions.CompileType == CompileType.ConsoleExe || buildOptions.CompileType == CompileType.WinFormsExe;
			compilerParams.GenerateInMemory = false;

			// This switch is assigned, and later switches are appended, each with a leading space,
			// for example " /target:winexe /unsafe".
			if (buildOptions.CompileType == CompileType.WinFormsExe)
				compilerParams.CompilerOptions = " /target:winexe";

			if (compilerType == CompilerType.CSharp &&
				_settings.AllowUnsafeCodeBlocks)
				compilerParams.CompilerOptions += " /unsafe";

			if (compilerType == CompilerType.VB)
			{
				if (_settings.OptionExplicit == false)
					compilerParams.CompilerOptions += " /optionexplicit-";

				if (_settings.OptionStrict)
					compilerParams.CompilerOptions += " /optionstrict+";

				if (_settings.OptionCompareBinary == false)
					compilerParams.CompilerOptions += " /optioncompare:text";
			}

			compilerParams.IncludeDebugInformation = _settings.GenerateDebugSymbols;
	        
			// If GetNewCompileFolder returns null here, Build returns null without compiling.
			string currentPath = CompilerUtil.GetNewCompileFolder();
			if (currentPath == null)
			{
				return null;
			}

			var files = new ArrayList();
			foreach (var buildItem in buildItems)
				files.Add(buildItem.Filename);

			// The files are compiled from disk by path, so the items' Text is not passed to the
			// compiler.
			return compiler.CompileAssemblyFromFileBatch(compilerParams, (string[])files.ToArray(typeof(string)));
		}
	}
}
