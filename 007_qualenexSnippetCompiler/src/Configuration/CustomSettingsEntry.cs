/*
 * A group of settings that a plug-in keeps under its own Guid, such as the C# compiler options;
 * SettingsManager.GetSettings finds or creates one.
 */
using System;

namespace qualenex.SnippetCompiler.Configuration
{
	public class CustomSettingsEntry
	{
		public Guid Guid;
		public string Name;
		public SettingCollection Settings = new SettingCollection();
	}
}
