/*
 * The user's settings as typed properties over a SettingCollection keyed by SettingName, plus the
 * references and the plug-ins' custom settings. Default is loaded from the per-user settings file
 * on first use and Save writes it back. Every change of a stored value raises PropertyChanged (and
 * ValueChanged) with the SettingName of that value as the property name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace qualenex.SnippetCompiler.Configuration
{
	public class Settings : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;
		public event SettingValueChangedEventHandler ValueChanged;

		private static Settings _default;

		/// <summary>
		/// These three fields hold the very collections of the Store the instance was built from.
		/// Save puts them back into a new Store without copying them, so edits made through
		/// References or CustomSettings are written as they stand.
		/// </summary>
		private SettingCollection _values;
		private ReferencesCollection _references;
		private List<CustomSettingsEntry> _customSettings;

		/// <summary>
		/// Runs only when no settings file exists. The private constructor gets a fresh, empty
		/// Store, and the three core assemblies are added afterwards. Settings read from a file
		/// skip this step, so their references are exactly those the file lists.
		/// </summary>
		public Settings()
			: this(new Store())
		{
			// The default references are the core framework assemblies of the running runtime.
			string frameworkDirectory = RuntimeEnvironment.GetRuntimeDirectory();
			foreach (string name in new string[] { "mscorlib.dll", "System.dll", "System.Drawing.dll" })
			{
				_references.Add(Path.Combine(frameworkDirectory, name));
			}
		}

		/// <summary>
		/// Subscribing to the collection's ValueChanged is what turns each SetValue made by the
		/// typed setters into the ValueChanged and PropertyChanged events of this object.
		/// </summary>
		private Settings(Store store)
		{
			_values = store.Values;
			_references = store.References;
			_customSettings = store.CustomSettings;
			_values.ValueChanged += new SettingValueChangedEventHandler(Values_ValueChanged);
		}

		/// <summary>
		/// The settings of this user, read from Paths.SettingsFile the first time they are asked for.
		/// </summary>
		public static Settings Default
		{
			get
			{
				// The file is read once. After that, the same instance is handed out and later
				// changes to the file on disk are not read again.
				if (_default == null)
				{
					_default = Load(Paths.SettingsFile);
				}
				return _default;
			}
		}

		/// <summary>
		/// Reads settings saved by Save; a missing file gives the defaults.
		/// </summary>
		public static Settings Load(FileInfo file)
		{
			// A missing file yields the defaults, including the three framework references. A file
			// that exists but does not match Store makes XmlSerializer.Deserialize throw an
			// InvalidOperationException.
			if (!file.Exists)
			{
				return new Settings();
			}

			XmlSerializer serializer = new XmlSerializer(typeof(Store));
			using (StreamReader reader = new StreamReader(file.FullName))
			{
				// XmlSerializer runs Store's field initializers first, so a collection whose
				// element is missing from the file stays empty rather than null.
				return new Settings((Store)serializer.Deserialize(reader));
			}
		}

		public void Save()
		{
			Save(Paths.SettingsFile);
		}

		public void Save(FileInfo file)
		{
			// The folder under the application data directory may not exist yet on the first save.
			// DirectoryInfo.Create also makes any missing parent folders.
			if (!file.Directory.Exists)
			{
				file.Directory.Create();
			}

			Store store = new Store();
			store.Values = _values;
			store.References = _references;
			store.CustomSettings = _customSettings;

			XmlSerializer serializer = new XmlSerializer(typeof(Store));
			// The false argument overwrites the file instead of appending, so each save replaces
			// the whole document.
			using (StreamWriter writer = new StreamWriter(file.FullName, false))
			{
				serializer.Serialize(writer, store);
			}
		}

		/// <summary>
		/// Forwards a change in two forms. ValueChanged is raised first, then PropertyChanged. Its
		/// property name is the SettingName, which matches the property here, e.g. ShowLineNumbers.
		/// </summary>
		private void Values_ValueChanged(object sender, SettingValueChangedEventArgs e)
		{
			if (ValueChanged != null)
			{
				ValueChanged(this, e);
			}

			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(e.SettingName));
			}
		}

		#region Collections

		public ReferencesCollection References
		{
			get { return _references; }
		}

		public List<CustomSettingsEntry> CustomSettings
		{
			get { return _customSettings; }
		}

		#endregion

		#region Editor

		public bool ShowLineNumbers
		{
			// Each getter passes the value to use when nothing is stored under its name. Each
			// setter stores the value under the same SettingName the getter reads.
			get { return _values.GetBoolean(SettingName.ShowLineNumbers, false); }
			set { _values.SetValue(SettingName.ShowLineNumbers, value); }
		}

		public bool AsteriskOnTab
		{
			get { return _values.GetBoolean(SettingName.AsteriskOnTab, false); }
			set { _values.SetValue(SettingName.AsteriskOnTab, value); }
		}

		public bool EnableBraceMatching
		{
			get { return _values.GetBoolean(SettingName.EnableBraceMatching, true); }
			set { _values.SetValue(SettingName.EnableBraceMatching, value); }
		}

		public bool WhitespaceVisible
		{
			get { return _values.GetBoolean(SettingName.WhitespaceVisible, false); }
			set { _values.SetValue(SettingName.WhitespaceVisible, value); }
		}

		public bool ConvertTabsToSpaces
		{
			get { return _values.GetBoolean(SettingName.ConvertTabsToSpaces, false); }
			set { _values.SetValue(SettingName.ConvertTabsToSpaces, value); }
		}

		public int SpacesPerTab
		{
			get { return _values.GetInt32(SettingName.SpacesPerTab, 4); }
			set { _values.SetValue(SettingName.SpacesPerTab, value); }
		}

		public bool ShowPathOnTab
		{
			get { return _values.GetBoolean(SettingName.ShowPathOnTab, false); }
			set { _values.SetValue(SettingName.ShowPathOnTab, value); }
		}

		public int ShowPathOnTabLength
		{
			get { return _values.GetInt32(SettingName.ShowPathOnTabLength, 50); }
			set { _values.SetValue(SettingName.ShowPathOnTabLength, value); }
		}

		public bool MultiRowTabs
		{
			get { return _values.GetBoolean(SettingName.MultiRowTabs, false); }
			set { _values.SetValue(SettingName.MultiRowTabs, value); }
		}

		#endregion

		#region Fonts

		public string EditorFontName
		{
			get { return _values.GetString(SettingName.EditorFontName, "Courier New"); }
			set { _values.SetValue(SettingName.EditorFontName, value); }
		}

		public float EditorFontSize
		{
			get { return _values.GetSingle(SettingName.EditorFontSize, 10.0f); }
			set { _values.SetValue(SettingName.EditorFontSize, value); }
		}

		public string ErrorFontName
		{
			get { return _values.GetString(SettingName.ErrorFontName, "Tahoma"); }
			set { _values.SetValue(SettingName.ErrorFontName, value); }
		}

		public float ErrorFontSize
		{
			get { return _values.GetSingle(SettingName.ErrorFontSize, 8.0f); }
			set { _values.SetValue(SettingName.ErrorFontSize, value); }
		}

		public string OutputFontName
		{
			get { return _values.GetString(SettingName.OutputFontName, "Tahoma"); }
			set { _values.SetValue(SettingName.OutputFontName, value); }
		}

		public float OutputFontSize
		{
			get { return _values.GetSingle(SettingName.OutputFontSize, 8.0f); }
			set { _values.SetValue(SettingName.OutputFontSize, value); }
		}

		#endregion

		#region IntelliSense

		public bool EnableMethodSignature
		{
			get { return _values.GetBoolean(SettingName.EnableMethodSignature, true); }
			set { _values.SetValue(SettingName.EnableMethodSignature, value); }
		}

		public bool EnableMemberCompletion
		{
			get { return _values.GetBoolean(SettingName.EnableMemberCompletion, true); }
			set { _values.SetValue(SettingName.EnableMemberCompletion, value); }
		}

		public bool ShowMethodInformation
		{
			get { return _values.GetBoolean(SettingName.ShowMethodInformation, false); }
			set { _values.SetValue(SettingName.ShowMethodInformation, value); }
		}

		#endregion

		#region Build, run and runtime

		public string DefaultLanguageName
		{
			get { return _values.GetString(SettingName.DefaultLanguageName, "C#"); }
			set { _values.SetValue(SettingName.DefaultLanguageName, value); }
		}

		public bool GenerateDebugSymbols
		{
			get { return _values.GetBoolean(SettingName.GenerateDebugSymbols, true); }
			set { _values.SetValue(SettingName.GenerateDebugSymbols, value); }
		}

		public bool RedirectOutput
		{
			get { return _values.GetBoolean(SettingName.RedirectOutput, false); }
			set { _values.SetValue(SettingName.RedirectOutput, value); }
		}

		public bool RunFromCommandPrompt
		{
			get { return _values.GetBoolean(SettingName.RunFromCommandPrompt, false); }
			set { _values.SetValue(SettingName.RunFromCommandPrompt, value); }
		}

		public bool UseCustomAssemblyName
		{
			get { return _values.GetBoolean(SettingName.UseCustomAssemblyName, false); }
			set { _values.SetValue(SettingName.UseCustomAssemblyName, value); }
		}

		public string CustomAssemblyName
		{
			get { return _values.GetString(SettingName.CustomAssemblyName, ""); }
			set { _values.SetValue(SettingName.CustomAssemblyName, value); }
		}

		public bool ForceRuntime
		{
			get { return _values.GetBoolean(SettingName.ForceRuntime, false); }
			set { _values.SetValue(SettingName.ForceRuntime, value); }
		}

		/// <summary>
		/// Defaults to the running runtime, e.g. "v4.0.30319".
		/// </summary>
		public string ForcedRuntimeVersion
		{
			// Computed on every read, so it follows the running runtime until a value is stored.
			// Only Major, Minor and Build are used and Revision is dropped: version 4.0.30319.42
			// gives v4.0.30319.
			get { return _values.GetString(SettingName.ForcedRuntimeVersion, string.Format("v{0}.{1}.{2}", Environment.Version.Major, Environment.Version.Minor, Environment.Version.Build)); }
			set
			{
				// The Runtime page passes null when no runtime is chosen: nothing is stored then
				// and the default applies again.
				if (value == null)
				{
					_values[SettingName.ForcedRuntimeVersion.ToString()] = null;
					return;
				}
				_values.SetValue(SettingName.ForcedRuntimeVersion, value);
			}
		}

		#endregion

		#region Files

		public string TemplatesPath
		{
			// Application here is System.Windows.Forms.Application, not the IApplication service.
			// The default is the Templates folder beside the running executable, worked out on
			// each read.
			get { return _values.GetString(SettingName.TemplatesPath, Path.Combine(Application.StartupPath, "Templates")); }
			set { _values.SetValue(SettingName.TemplatesPath, value); }
		}

		/// <summary>
		/// Empty until MenuBuilder settles on a folder (My Code Snippets in the user's documents).
		/// </summary>
		public string SavedSnippetsPath
		{
			get { return _values.GetString(SettingName.SavedSnippetsPath, ""); }
			set { _values.SetValue(SettingName.SavedSnippetsPath, value); }
		}

		public string MostRecentVersion
		{
			get { return _values.GetString(SettingName.MostRecentVersion, "1.0.0.0"); }
			set { _values.SetValue(SettingName.MostRecentVersion, value); }
		}

		#endregion

		#region Window

		public bool MinimizeToTray
		{
			get { return _values.GetBoolean(SettingName.MinimizeToTray, true); }
			set { _values.SetValue(SettingName.MinimizeToTray, value); }
		}

		public bool MinimizeToTrayOnClose
		{
			get { return _values.GetBoolean(SettingName.MinimizeToTrayOnClose, false); }
			set { _values.SetValue(SettingName.MinimizeToTrayOnClose, value); }
		}

		public bool StartMinimized
		{
			get { return _values.GetBoolean(SettingName.StartMinimized, false); }
			set { _values.SetValue(SettingName.StartMinimized, value); }
		}

		public bool PromptToSaveOnClosedIfModified
		{
			get { return _values.GetBoolean(SettingName.PromptToSaveOnClosedIfModified, true); }
			set { _values.SetValue(SettingName.PromptToSaveOnClosedIfModified, value); }
		}

		public bool ShowErrorsOutput
		{
			get { return _values.GetBoolean(SettingName.ShowErrorsOutput, true); }
			set { _values.SetValue(SettingName.ShowErrorsOutput, value); }
		}

		public Size FormSize
		{
			get { return _values.GetSize(SettingName.FormSize, new Size(548, 501)); }
			// Stored as Size.ToString writes it, e.g. {Width=548, Height=501}, which GetSize has
			// to parse back.
			set { _values.SetValue(SettingName.FormSize, value.ToString()); }
		}

		public int OutputPanelHeight
		{
			get { return _values.GetInt32(SettingName.OutputPanelHeight, 172); }
			set { _values.SetValue(SettingName.OutputPanelHeight, value); }
		}

		public bool SaveWindowLocation
		{
			get { return _values.GetBoolean(SettingName.SaveWindowLocation, false); }
			set { _values.SetValue(SettingName.SaveWindowLocation, value); }
		}

		public bool WindowIsMaximized
		{
			get { return _values.GetBoolean(SettingName.WindowIsMaximized, false); }
			set { _values.SetValue(SettingName.WindowIsMaximized, value); }
		}

		/// <summary>
		/// Stored as Point.ToString writes it, e.g. {X=10,Y=20}.
		/// </summary>
		public Point WindowLocation
		{
			get
			{
				// When no location is stored, Point.Empty, (0,0), is returned.
				string value = _values.GetString(SettingName.WindowLocation, null);
				if (value == null)
				{
					return Point.Empty;
				}

				// The pattern needs the exact form Point.ToString writes, with no spaces. The
				// minus signs allow a window placed left of or above the primary screen, e.g.
				// {X=-8,Y=-8}.
				Match match = Regex.Match(value, @"\{X=(-?\d+),Y=(-?\d+)\}");
				if (!match.Success)
				{
					// A stored value in any other form throws instead of falling back to
					// Point.Empty. A number too large for an int makes int.Parse throw an
					// OverflowException.
					throw new FormatException(string.Format("The string '{0}' cannot be converted to a Point.", value));
				}
				return new Point(int.Parse(match.Groups[1].Value), int.Parse(match.Groups[2].Value));
			}
			set { _values.SetValue(SettingName.WindowLocation, value.ToString()); }
		}

		#endregion

		/// <summary>
		/// What the settings file holds.
		/// </summary>
		[XmlRoot("Settings")]
		public class Store
		{
			/// <summary>
			/// These are public fields, so XmlSerializer writes each one as a child element of the
			/// Settings root. The initializers also give Load empty collections for elements the
			/// file lacks.
			/// </summary>
			public SettingCollection Values = new SettingCollection();
			public ReferencesCollection References = new ReferencesCollection();
			public List<CustomSettingsEntry> CustomSettings = new List<CustomSettingsEntry>();
		}
	}
}
