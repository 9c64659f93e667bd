/*
 * Base of the editable business objects. It raises PropertyChanged for the names given to
 * NotifyChanged, and answers IDataErrorInfo from the property validators added to it: each
 * validator that covers a property and fails adds its message to that property's error text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

namespace CYVETO.CodeAuditor.Business.Objects
{
    public abstract class BusinessObject : INotifyPropertyChanged, IDataErrorInfo
    {
        private List<PropertyValidator> _validators = new List<PropertyValidator>();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The validators consulted by IDataErrorInfo.
        /// </summary>
        protected List<PropertyValidator> Validators
        {
            get { return _validators; }
        }

        /// <summary>
        /// Raises PropertyChanged once for each name given.
        /// </summary>
        protected virtual void NotifyChanged(params String[] propertyNames)
        {
            if (PropertyChanged == null)
                return;

            foreach (String propertyName in propertyNames)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Runs the validators that cover the property, or all of them when the name is null, and
        /// joins their messages one per line; an empty string means valid.
        /// </summary>
        protected virtual String Validate(String propertyName)
        {
            StringBuilder errors = new StringBuilder();
            foreach (PropertyValidator validator in _validators)
            {
                if (propertyName != null && Array.IndexOf(validator.PropertyNames, propertyName) < 0)
                    continue;

                String error;
                if (!validator.Validate(this, out error))
                {
                    if (errors.Length > 0) errors.AppendLine();
                    errors.Append(error);
                }
            }
            return errors.ToString();
        }

        #region IDataErrorInfo Members

        public virtual String Error
        {
            get { return Validate(null); }
        }

        public virtual String this[String columnName]
        {
            get { return Validate(columnName); }
        }

        #endregion
    }
}
