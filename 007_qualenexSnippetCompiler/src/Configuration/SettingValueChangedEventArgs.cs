/*
 * Event data naming the changed setting; SettingCollection raises it from SetValue only when the
 * stored string actually differs.
 */
using System;

namespace qualenex.SnippetCompiler.Configuration
{
	public class SettingValueChangedEventArgs : EventArgs
	{
		private string _settingName;

		public SettingValueChangedEventArgs(string settingName)
		{
			_settingName = settingName;
		}

		public string SettingName
		{
			get
			{
				return _settingName;
			}
		}
	}
}
