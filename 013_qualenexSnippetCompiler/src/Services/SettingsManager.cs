/*
 * Keeps custom settings groups in the shared ServiceManager.Settings, keyed by Guid, and creates a
 * group the first time one is asked for. It also holds the list of settings pages for the options
 * dialog. GetSettings reads and extends ServiceManager.Settings.CustomSettings.
 * RegisterSettingsControl and UnregisterSettingsControl edit a per-instance list. ControlEntries
 * exposes that list directly, so callers see every later change to it.
 */
using System;
using System.Collections;

using qualenex.SnippetCompiler.Configuration;

namespace qualenex.SnippetCompiler.Services
{
    /// <summary>
    /// Provides methods to manipulate custom settings.
    /// </summary>
    internal class SettingsManager
        : ISettingsManager
    {
        #region GetSettings

        /// <summary>
        /// Retrieves the specified custom user settings.
        /// </summary>
        /// <param name="guid">The unique identifier of the settings.</param>
        /// <param name="name">The name of the settings.</param>
        /// <returns>A new or existing <see cref="SettingCollection"/>.</returns>
        public SettingCollection GetSettings(Guid guid, string name)
        {
            //  Look for an existing custom settings entry.
            SettingCollection collection = null;
            // Matching is by Guid only and the name is ignored here. A lookup with a different
            // name still returns the stored group, and if Guids repeat, the first entry in the
            // list wins.
            foreach (CustomSettingsEntry entry in ServiceManager.Settings.CustomSettings)
            {
                if (entry.Guid == guid)
                {
                    collection = entry.Settings;
                    break;
                }
            }

            //  If there's no collection then we need to create one
            //  for these settings.
            if (collection == null)
            {
                // Reached on the first request for a Guid. The entry is appended to the shared
                // settings, so the next call with the same Guid finds it instead of creating
                // another. The name is recorded only at this point.
                CustomSettingsEntry newEntry = new CustomSettingsEntry();
                newEntry.Guid = guid;
                newEntry.Name = name;
                ServiceManager.Settings.CustomSettings.Add(newEntry);

                collection = newEntry.Settings;
            }

            return collection;

        }

        #endregion

        #region ControlEntries
        /// <summary>
        /// Holds SettingsControlEntry items in registration order. The ControlEntries getter hands
        /// out this same list, not a copy.
        /// </summary>
        private ArrayList _controlEntries = new ArrayList();

        /// <summary>
        /// Gets a list of settings control entries.
        /// </summary>
        public IList ControlEntries { get { return _controlEntries; } }
        #endregion

        #region RegisterSettingsControl
        /// <summary>
        /// Registers a custom settings control.
        /// </summary>
        /// <param name="controlType">The type of user control.</param>
        /// <param name="text">The text to use for the button.</param>
        public void RegisterSettingsControl(Type controlType, string text)
        {
            // There is no duplicate check, so registering the same type twice adds two entries.
            _controlEntries.Add(new SettingsControlEntry(text, controlType));
        }
        #endregion

        #region UnregisterSettingsControl
        /// <summary>
        /// Unregisters a settings control.
        /// </summary>
        /// <param name="controlType">The type of user control.</param>
        public void UnregisterSettingsControl(Type controlType)
        {
            // Only the first entry with the given type is removed, and returning right after
            // RemoveAt avoids walking indexes that have shifted down. A type that was never
            // registered is ignored.
            for (int i = 0; i < _controlEntries.Count; i++)
            {
                if (((SettingsControlEntry)_controlEntries[i]).ControlType == controlType)
                {
                    _controlEntries.RemoveAt(i);
                    return;
                }
            }
        }
        #endregion

        #region SettingsControlEntry
        /// <summary>
        /// An entry in the options dialog box.
        /// </summary>
        public class SettingsControlEntry
        {
            /// <summary>
            /// The text to show on the option tree node.
            /// </summary>
            public string Text;

            /// <summary>
            /// The type of user control (derived from <see cref="System.Windows.Forms.UserControl"/>) used to edit the settings.
            /// </summary>
            public Type ControlType;

            /// <summary>
            /// Creates a new <see cref="SettingsControlEntry"/> class.
            /// </summary>
            /// <param name="text">The text to show on the option tree node.</param>
            /// <param name="controlType">The type of user control (derived from <see cref="System.Windows.Forms.UserControl"/>) used to edit the settings.</param>
            public SettingsControlEntry(string text, Type controlType)
            {
                this.Text = text;
                this.ControlType = controlType;
            }
        }
        #endregion
    }
}
