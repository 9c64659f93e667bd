/*
 * Exposes the two C# compiler switches as typed boolean properties over a shared settings
 * collection. Each property reads and writes its own string key, and each reads as false until it
 * is stored.
 */
using qualenex.SnippetCompiler.Configuration;

namespace qualenex.SnippetCompiler.Languages
{
	public class CSharpOptions : SettingCollection
	{
		public CSharpOptions(SettingCollection settings) : base(settings)
		{
		}

		public bool CreateXmlDocumentation
		{
			get
			{
				return GetBoolean("CreateXmlDocumentation", false);
			}
			set
			{
				SetValue("CreateXmlDocumentation", value);
			}
		}

		public bool AllowUnsafeCodeBlocks
		{
			get
			{
				return GetBoolean("AllowUnsafeCodeBlocks", false);
			}
			set
			{
				SetValue("AllowUnsafeCodeBlocks", value);
			}
		}
	}
}
