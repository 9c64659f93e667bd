/*
 * Maps Visual Basic type keywords to .NET type names without regard to case, so "INTEGER" and
 * "integer" both give "Int32".
 */
using System;

namespace qualenex.SnippetCompiler.AliasProviders
{
	public class VBAliasProvider : IAliasProvider
	{
		public string GetAlias(string alias)
		{
			// A null alias throws at ToLower. Unlisted names such as "Int32" are returned exactly
			// as given.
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
