/*
 * Maps C# keyword type names to .NET type names without the System prefix, for example "int" to
 * "Int32" and "float" to "Single".
 */
using System;

namespace qualenex.SnippetCompiler.AliasProviders
{
	public class CSharpAliasProvider : IAliasProvider
	{
		public string GetAlias(string alias)
		{
			// Matching is case-sensitive, so "Int" is not mapped. Any name not listed, including a
			// name like "Int32", comes back unchanged.
			switch (alias)
			{
				case "int":
					return "Int32";
				case "double":
					return "Double";
				case "bool":
					return "Boolean";
				case "byte":
					return "Byte";
				case "sbyte":
					return "SByte";
				case "char":
					return "Char";
				case "decimal":
					return "Decimal";
				case "float":
					return "Single";
				case "uint":
					return "UInt32";
				case "long":
					return "Int64";
				case "ulong":
					return "UInt64";
				case "object":
					return "Object";
				case "short":
					return "Int16";
				case "ushort":
					return "UInt16";
				case "string":
					return "String";
				default:
					return alias;
			}
		}
	}
}
