/*
 * Declares a class that has a public empty constructor and no other members.
 */
namespace qualenex.SnippetCompiler
{
	/// <summary>Utility functions for importing templates</summary>
	internal class ImportUtil
	{
		public ImportUtil()
		{
			
		}
	}
}
