/*
 * Stand-in for ildasm.exe, the IL disassembler of the .NET SDK. Takes the assembly path and the
 * switches /text (listing to standard output), /linenum (source line directives) and /nobar (no
 * progress window, nothing to do here). For each method it writes the method header and its IL
 * instructions; with /linenum, each sequence point of the assembly's debug symbols comes first as
 * "      .line LINE:COLUMN 'file'", as the 1.1 SDK's ildasm wrote it. Mono.Cecil reads the
 * assembly and its symbols.
 */
using System;
using System.IO;
using Mono.Cecil;
using Mono.Cecil.Cil;

namespace ILDasm
{
	public class Program
	{
		public static int Main(string[] args)
		{
			string assemblyPath = null;
			bool lineNumbers = false;
			TextWriter output = Console.Out;

			foreach (string arg in args)
			{
				string lower = arg.ToLowerInvariant();
				if (lower == "/linenum")
				{
					lineNumbers = true;
				}
				else if (lower == "/text" || lower == "/nobar")
				{
				}
				else
				{
					assemblyPath = arg;
				}
			}

			if (assemblyPath == null)
			{
				Console.Error.WriteLine("Usage: ildasm <assembly> [/text] [/linenum] [/nobar]");
				return 1;
			}

			ReaderParameters parameters = new ReaderParameters();
			parameters.ReadSymbols = lineNumbers && hasSymbols(assemblyPath);
			using (AssemblyDefinition assembly = AssemblyDefinition.ReadAssembly(assemblyPath, parameters))
			{
				output.WriteLine(".assembly {0}", assembly.Name.Name);
				output.WriteLine("{");
				output.WriteLine("  .ver {0}", assembly.Name.Version.ToString().Replace('.', ':'));
				output.WriteLine("}");
				foreach (ModuleDefinition module in assembly.Modules)
				{
					output.WriteLine(".module {0}", module.Name);
					foreach (TypeDefinition type in module.GetTypes())
					{
						writeType(output, type);
					}
				}
			}
			output.Flush();
			return 0;
		}

		static bool hasSymbols(string assemblyPath)
		{
			return File.Exists(Path.ChangeExtension(assemblyPath, ".pdb")) || File.Exists(assemblyPath + ".mdb");
		}

		static void writeType(TextWriter output, TypeDefinition type)
		{
			output.WriteLine();
			output.WriteLine(".class {0}", type.FullName);
			output.WriteLine("{");
			foreach (MethodDefinition method in type.Methods)
			{
				output.WriteLine("  .method {0}", method.FullName);
				output.WriteLine("  {");
				if (method.HasBody)
				{
					output.WriteLine("    .maxstack  {0}", method.Body.MaxStackSize);
					foreach (Instruction instruction in method.Body.Instructions)
					{
						SequencePoint point = method.DebugInformation.GetSequencePoint(instruction);
						if (point != null && !point.IsHidden)
						{
							output.WriteLine("      .line {0}:{1} '{2}'", point.StartLine, point.StartColumn, point.Document.Url);
						}
						output.WriteLine("    {0}", instruction);
					}
				}
				output.WriteLine("  }");
			}
			output.WriteLine("}");
		}
	}
}
