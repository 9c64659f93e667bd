/*
 * Adds or removes settings control types, and fetches a setting collection by guid and name.
 */
using qualenex.SnippetCompiler.Configuration;
using System;

namespace qualenex.SnippetCompiler.Services
{
	public interface ISettingsManager
	{
		void RegisterSettingsControl(Type controlType, string text);
		void UnregisterSettingsControl(Type controlType);
		SettingCollection GetSettings(Guid guid, string name);
	}
}
