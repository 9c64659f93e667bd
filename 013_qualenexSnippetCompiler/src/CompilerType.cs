/*
 * Enumerates the language compilers and the kinds of output a compile can produce.
 */
namespace qualenex.SnippetCompiler
{
	public enum CompilerType
	{
		CSharp,
		VB,
		ASPNET
	}

	public enum CompileType
	{
		ConsoleExe,
		WinFormsExe,
		Dll,
        ASPNET
	}
}
