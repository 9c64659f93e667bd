/*
 * Gives an enum field a readable label; DisplayConverter reads it and falls back to the field
 * name. AllowMultiple is false, so each field has one label.
 */
using System;

namespace CYVETO.CodeAuditor.Business
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple=false)]
    public class DisplayNameAttribute : Attribute
    {
        string _displayName = string.Empty;
        public DisplayNameAttribute(string name)
        {
            this._displayName = name;
        }

        public string DisplayName
        {
            get { return _displayName; }
        }

    }
}
