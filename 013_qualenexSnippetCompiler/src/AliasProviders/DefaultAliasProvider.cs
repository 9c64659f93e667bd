/*
 * Maps Visual Basic style type keywords to .NET type names without regard to case, for example
 * "Date" to "DateTime".
 */
using System;

namespace qualenex.SnippetCompiler.AliasProviders
{
	public class DefaultAliasProvider : IAliasProvider
	{
		public string GetAlias(string alias)
		{
			// The alias must not be null, because ToLower is called on it. The lowered text is
			// used only for matching, so unmatched names keep their original casing.
			switch (alias.ToLower())
			{
				case "boolean":
					return "Boolean";
				case "byte":
					return "Byte";
				case "char":
					return "Char";
				case "date":
					return "DateTime";
				case "decimal":
					return "Decimal";
				case "double":
					return "Double";
				case "integer":
					return "Int32";
				case "long":
					return "Int64";
				case "object":
					return "Object";
				case "short":
					return "Int16";
				case "single":
					return "Single";
				case "string":
					return "String";
				default:
					return alias;
			}
		}
	}
}
