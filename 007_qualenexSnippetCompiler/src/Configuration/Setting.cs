/*
 * One stored setting: a name and its value as text, as SettingCollection keeps them and as the
 * settings file holds them.
 */
using System.Xml.Serialization;

namespace qualenex.SnippetCompiler.Configuration
{
	public class Setting
	{
		private string _name;
		private string _value;

		/// <summary>
		/// Used by XmlSerializer when the settings file is read back.
		/// </summary>
		public Setting()
		{
		}

		public Setting(string name, string value)
		{
			_name = name;
			_value = value;
		}

		[XmlAttribute("name")]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		[XmlAttribute("value")]
		public string Value
		{
			get { return _value; }
			set { _value = value; }
		}
	}
}
