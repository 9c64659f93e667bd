/*
 * Kind of output a language's Compile call produces: console program, Windows Forms program or
 * library.
 */
namespace qualenex.SnippetCompiler
{
	public enum CompileType
	{
		ConsoleExe,
		WinFormsExe,
		Dll		
	}
}
