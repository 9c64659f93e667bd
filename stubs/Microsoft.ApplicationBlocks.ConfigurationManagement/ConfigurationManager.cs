// Stand-in for Microsoft.ApplicationBlocks.ConfigurationManagement (the Configuration Management
// Application Block): the default section's Items, read from and written to one plain XML
// settings file.
//
// The file is named by the program's own .config, as the block's configuration names it:
//   <configSections>
//     <section name="applicationConfigurationManagement"
//       type="Microsoft.ApplicationBlocks.ConfigurationManagement.ConfigurationManagerSectionHandler, Microsoft.ApplicationBlocks.ConfigurationManagement" />
//   </configSections>
//   <applicationConfigurationManagement defaultSection="Settings">
//     <configSection name="Settings">
//       <configProvider path="%ApplicationData%\Company\Product\Settings.config" />
//     </configSection>
//   </applicationConfigurationManagement>
// The path may hold %Name% for an Environment.SpecialFolder name (ApplicationData, Personal, ...)
// or an environment variable; %APPDATA% and %LOCALAPPDATA% mean the special folders; backslashes
// work on any system; a relative path is taken from the program's folder. Without that section the
// file is <ApplicationData>\<CompanyName>\<ProductName>\Settings.config of the running program.
//
// The settings file itself:
//   <?xml version="1.0" encoding="utf-8"?>
//   <configuration>
//     <appSettings>
//       <add key="DbPath" value=".\TorteRia2000.mdb" />
//     </appSettings>
//   </configuration>
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace Microsoft.ApplicationBlocks.ConfigurationManagement
{
    /// <summary>
    /// Gives the application's persisted settings.
    /// </summary>
    public sealed class ConfigurationManager
    {
        private static readonly ConfigurationItems _items = new ConfigurationItems();

        private ConfigurationManager()
        {
        }

        /// <summary>
        /// The default section's settings. Reading a key that is not stored gives null; each
        /// write is saved to the settings file at once.
        /// </summary>
        public static ConfigurationItems Items
        {
            get { return _items; }
        }

        /// <summary>
        /// The settings file named by the program's configuration.
        /// </summary>
        internal static string SettingsFilePath()
        {
            XmlNode section = System.Configuration.ConfigurationManager.GetSection("applicationConfigurationManagement") as XmlNode;
            string path = null;
            if (section != null)
            {
                XmlAttribute defaultSection = section.Attributes["defaultSection"];
                XmlNode provider = null;
                if (defaultSection != null)
                    provider = section.SelectSingleNode("configSection[@name='" + defaultSection.Value + "']/configProvider");
                if (provider == null)
                    provider = section.SelectSingleNode("configSection/configProvider");
                if (provider != null && provider.Attributes["path"] != null)
                    path = provider.Attributes["path"].Value;
            }

            if (String.IsNullOrEmpty(path))
            {
                return Path.Combine(Path.Combine(Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    Application.CompanyName), Application.ProductName), "Settings.config");
            }

            path = Regex.Replace(path, "%([^%]+)%", delegate(Match m)
            {
                string name = m.Groups[1].Value;
                if (String.Compare(name, "APPDATA", true, CultureInfo.InvariantCulture) == 0)
                    name = "ApplicationData";
                else if (String.Compare(name, "LOCALAPPDATA", true, CultureInfo.InvariantCulture) == 0)
                    name = "LocalApplicationData";
                foreach (string folder in Enum.GetNames(typeof(Environment.SpecialFolder)))
                {
                    if (String.Compare(folder, name, true, CultureInfo.InvariantCulture) == 0)
                        return Environment.GetFolderPath((Environment.SpecialFolder)Enum.Parse(typeof(Environment.SpecialFolder), folder));
                }
                return Environment.GetEnvironmentVariable(name) ?? m.Value;
            });
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
        }
    }

    /// <summary>
    /// Reads the applicationConfigurationManagement section as its XML node.
    /// </summary>
    public class ConfigurationManagerSectionHandler : IConfigurationSectionHandler
    {
        public object Create(object parent, object configContext, XmlNode section)
        {
            return section;
        }
    }

    /// <summary>
    /// Settings kept as add key/value elements in one XML file. Values are kept as text; the file
    /// is read again whenever it changes on disk.
    /// </summary>
    public class ConfigurationItems
    {
        private readonly object _sync = new object();
        private string _path;
        private XmlDocument _document;
        private DateTime _loadedWriteTime;

        public object this[string key]
        {
            get
            {
                lock (_sync)
                {
                    XmlElement entry = FindEntry(key);
                    return entry == null ? null : entry.GetAttribute("value");
                }
            }
            set
            {
                lock (_sync)
                {
                    XmlElement entry = FindEntry(key);
                    if (value == null)
                    {
                        if (entry != null)
                            entry.ParentNode.RemoveChild(entry);
                    }
                    else
                    {
                        if (entry == null)
                        {
                            XmlNode settings = _document.DocumentElement.SelectSingleNode("appSettings");
                            if (settings == null)
                                settings = _document.DocumentElement.AppendChild(_document.CreateElement("appSettings"));
                            entry = _document.CreateElement("add");
                            entry.SetAttribute("key", key);
                            settings.AppendChild(entry);
                        }
                        entry.SetAttribute("value", Convert.ToString(value, CultureInfo.InvariantCulture));
                    }
                    Save();
                }
            }
        }

        private XmlElement FindEntry(string key)
        {
            Load();
            foreach (XmlElement entry in _document.DocumentElement.SelectNodes("appSettings/add"))
            {
                if (entry.GetAttribute("key") == key)
                    return entry;
            }
            return null;
        }

        private void Load()
        {
            if (_path == null)
                _path = ConfigurationManager.SettingsFilePath();

            DateTime writeTime = File.Exists(_path) ? File.GetLastWriteTimeUtc(_path) : DateTime.MinValue;
            if (_document != null && writeTime == _loadedWriteTime)
                return;

            XmlDocument document = new XmlDocument();
            if (writeTime != DateTime.MinValue)
            {
                document.Load(_path);
            }
            else
            {
                document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-8", null));
                document.AppendChild(document.CreateElement("configuration"));
                document.DocumentElement.AppendChild(document.CreateElement("appSettings"));
            }
            _document = document;
            _loadedWriteTime = writeTime;
        }

        private void Save()
        {
            string folder = Path.GetDirectoryName(_path);
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);
            if (File.Exists(_path) && (File.GetAttributes(_path) & FileAttributes.ReadOnly) != 0)
                File.SetAttributes(_path, File.GetAttributes(_path) & ~FileAttributes.ReadOnly);
            _document.Save(_path);
            _loadedWriteTime = File.GetLastWriteTimeUtc(_path);
        }
    }
}
