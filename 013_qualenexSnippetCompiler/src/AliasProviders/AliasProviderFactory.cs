/*
 * Returns the alias provider for a compiler type. Each provider is one static instance, so every
 * call for the same type gets the same object.
 */
using qualenex.SnippetCompiler.AliasProviders;

namespace qualenex.SnippetCompiler.AliasProviders
{
	public class AliasProviderFactory
	{
	    private static CSharpAliasProvider  _cs = new CSharpAliasProvider();
	    private static VBAliasProvider  _vb = new VBAliasProvider();
	    private static DefaultAliasProvider _default = new DefaultAliasProvider();
	    public AliasProviderFactory()
		{
		}
        public static IAliasProvider GetProvider(CompilerType compilerType) 
        {
            switch (compilerType) 
            {
            case CompilerType.CSharp:
                return _cs;
            case CompilerType.VB:
                return _vb;
            // Any compiler type other than CSharp or VB falls back to the default provider.
            default:
                return _default;
            }
        }
	}
}
