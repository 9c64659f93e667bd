/*
 * Keeps settings as Setting name and value strings in a list and reads them back as string, float,
 * int, bool or Size, returning the caller's default when the name is missing. Lookups scan the
 * list and take the first setting whose name matches exactly, and the string indexer adds a
 * setting when the name is new. SetValue stores value.ToString() and raises ValueChanged only when
 * the stored text changes. Each Enum overload uses the member's name as the key.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace qualenex.SnippetCompiler.Configuration
{
	public delegate void SettingValueChangedEventHandler(object sender, SettingValueChangedEventArgs e);

	public class SettingCollection : ICollection
	{
		public event SettingValueChangedEventHandler ValueChanged;

		public SettingCollection()
		{
			_list = new ArrayList();
		}

		/// <summary>
		/// Shares the other collection's list rather than copying it, so settings added or changed
		/// through either instance show in both; ValueChanged subscribers are not shared.
		/// </summary>
		public SettingCollection(SettingCollection settings)
		{
			_list = settings._list;
		}

		public void CopyTo(Array array, int index)
		{
			_list.CopyTo(array, index);
		}

		public int Count
		{
			get
			{
				return _list.Count;
			}
		}

		public object SyncRoot
		{
			get
			{
				return _list.SyncRoot;
			}
		}

		public bool IsSynchronized
		{
			get
			{
				return _list.IsSynchronized;
			}
		}

		public string this[string name]
		{
			get
			{
				// Case-sensitive linear scan; the first match wins and a missing name gives null.
				foreach (Setting setting in _list)
				{
					if (setting.Name == name)
					{
						return setting.Value;
					}
				}

				return null;
			}
			set
			{
				// Adds a setting when the name is absent and overwrites it otherwise, but never
				// raises ValueChanged; SetValue is the path that notifies.
				Setting setting = null;

				foreach (Setting item in _list)
				{
					if (item.Name == name)
					{
						setting = item;
						break;
					}
				}

				if (setting == null)
				{
					Add(name, value);
				}
				else
				{
					setting.Value = value;
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public Setting this[int index]
		{
		    get { return (Setting) _list[index]; }
		    set { _list[index] = value; }
		}

		#region Adding, removing and clearing collection

		public int Add(Setting setting)
		{
			// No duplicate check: a second setting with an existing name is unreachable through
			// the string indexer, which returns the first.
			return _list.Add(setting);
		}

		public Setting Add(string name, string value)
		{
			Setting setting = new Setting(name, value);
			Add(setting);
			return setting;
		}

		public void Remove(Setting setting)
		{
			_list.Remove(setting);
		}

		#endregion

		#region Getting settings

		public string GetString(System.Enum name, string defaultValue)
		{
			return GetString(name.ToString(), defaultValue);
		}

		public string GetString(string name, string defaultValue)
		{
			string value = this[name];

			if (value == null)
			{
				value = defaultValue;
			}

			return value;
		}

		public float GetSingle(System.Enum name, float defaultValue)
		{
			return GetSingle(name.ToString(), defaultValue);
		}

		public float GetSingle(string name, float defaultValue)
		{
			string value = this[name];

			float returnValue = defaultValue;

			if (value != null)
			{
				// float.Parse uses the current culture and throws FormatException on text it
				// cannot read.
				returnValue = float.Parse(value);
			}

			return returnValue;
		}

		public Size GetSize(System.Enum name, Size defaultValue)
		{
			return GetSize(name.ToString(), defaultValue);
		}

		public Size GetSize(string name, Size defaultValue)
		{
			string value = this[name];

			Size returnValue = defaultValue;

			if (value != null)
			{
				// Expects the layout Size.ToString writes: {Width=800, Height=600} gives 800 by
				// 600. Negative numbers do not match and throw below.
				Match match = Regex.Match(value, @"\{Width=(\d+), Height=(\d+)\}");

				if (!match.Success)
				{
					throw new FormatException(string.Format("The string '{0}' cannot be converted to a Size.", value));
				}
			
				returnValue.Width = int.Parse(match.Groups[1].Value);
				returnValue.Height = int.Parse(match.Groups[2].Value);
			}

			return returnValue;
		}

		public int GetInt32(System.Enum name, int defaultValue)
		{
			return GetInt32(name.ToString(), defaultValue);
		}

		public int GetInt32(string name, int defaultValue)
		{
			string value = this[name];

			int returnValue = defaultValue;

			if (value != null)
			{
				returnValue = int.Parse(value);
			}

			return returnValue;
		}

		public bool GetBoolean(System.Enum name, bool defaultValue)
		{
			return GetBoolean(name.ToString(), defaultValue);
		}

		public bool GetBoolean(string name, bool defaultValue)
		{
			string value = this[name];

			bool returnValue = defaultValue;

			if (value != null)
			{
				// bool.Parse accepts True or False in any case, the form bool.ToString writes.
				returnValue = bool.Parse(value);
			}

			return returnValue;
		}

		public IConvertible GetValue(System.Enum name, IConvertible defaultValue)
		{
			// Both overloads return the stored string or the default's text; the Enum overload
			// reaches the string overload because string is IConvertible.
			return GetValue(name.ToString(), defaultValue.ToString());
		}

		public IConvertible GetValue(string name, IConvertible defaultValue)
		{
			return GetString(name, defaultValue.ToString());
		}
		#endregion

		#region Setting settings

		public void SetValue(System.Enum name, IConvertible value)
		{
			SetValue(name.ToString(), value);
		}

		public void SetValue(string name, IConvertible value)
		{
			// Old and new text are compared as strings: setting 5 over 5 raises nothing, while a
			// new name, whose old value is null, always raises ValueChanged.
			string oldValue = this[name];
			string newValue = value.ToString();

			this[name] = newValue;

			if (oldValue != newValue)
			{
				OnValueChanged(name);
			}
		}

		#endregion

		protected void OnValueChanged(string name)
		{
			if (ValueChanged != null)
			{
				ValueChanged(this, new SettingValueChangedEventArgs(name));
			}
		}

		private IList _list;

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return _list.GetEnumerator();
		}

		#endregion
	}
}
