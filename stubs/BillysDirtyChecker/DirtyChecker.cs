// Stand-in for BillysDirtyChecker.DirtyChecker (an outside dirty-tracking extender component):
// remembers the values of the checked controls at Start and tells whether any has changed since.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace BillysDirtyChecker
{
    /// <summary>
    /// Extends controls with DirtyCheckingEnabled. Start takes the current values of the enabled
    /// controls as clean; IsDirty is true once any of them holds another value.
    /// </summary>
    [ProvideProperty("DirtyCheckingEnabled", typeof(Control))]
    public class DirtyChecker : Component, IExtenderProvider
    {
        private readonly Dictionary<Control, bool> _enabled = new Dictionary<Control, bool>();
        private readonly Dictionary<Control, string> _clean = new Dictionary<Control, string>();

        public DirtyChecker()
        {
        }

        public DirtyChecker(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>The answer IsDirty gave last.</summary>
        [DefaultValue(false)]
        public bool LastDirty { get; set; }

        /// <summary>
        /// Whether a checked control holds another value than at Start.
        /// </summary>
        [Browsable(false)]
        public bool IsDirty
        {
            get
            {
                bool dirty = false;
                foreach (KeyValuePair<Control, string> pair in _clean)
                {
                    if (ValueOf(pair.Key) != pair.Value)
                    {
                        dirty = true;
                        break;
                    }
                }
                LastDirty = dirty;
                return dirty;
            }
        }

        public bool CanExtend(object extendee)
        {
            return extendee is Control && !(extendee is Form);
        }

        public bool GetDirtyCheckingEnabled(Control control)
        {
            bool enabled;
            return _enabled.TryGetValue(control, out enabled) && enabled;
        }

        public void SetDirtyCheckingEnabled(Control control, bool enabled)
        {
            _enabled[control] = enabled;
        }

        /// <summary>
        /// Takes the present values of the checked controls as clean.
        /// </summary>
        public void Start()
        {
            _clean.Clear();
            foreach (KeyValuePair<Control, bool> pair in _enabled)
            {
                if (pair.Value)
                    _clean[pair.Key] = ValueOf(pair.Key);
            }
            LastDirty = false;
        }

        private static string ValueOf(Control control)
        {
            CheckBox checkBox = control as CheckBox;
            if (checkBox != null)
                return checkBox.CheckState.ToString();
            RadioButton radioButton = control as RadioButton;
            if (radioButton != null)
                return radioButton.Checked.ToString();
            ListControl list = control as ListControl;
            if (list != null)
                return list.SelectedIndex + "|" + list.Text;
            NumericUpDown number = control as NumericUpDown;
            if (number != null)
                return number.Value.ToString();
            DateTimePicker date = control as DateTimePicker;
            if (date != null)
                return date.Value.Ticks.ToString();
            return control.Text;
        }
    }
}
