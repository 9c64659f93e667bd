/*
 * Base for checks on one or more named properties of a business object, reporting failure through
 * a boolean and an error message.
 */
using System;

namespace CYVETO.CodeAuditor.Business.Objects
{
    public abstract class PropertyValidator
    {
        String[] _propertyNames;
        public abstract Boolean Validate(BusinessObject businessObject, out String errorMessage);

        public PropertyValidator(String propertyName)
        {
            this.PropertyNames = new String[]{propertyName};
        }

        public PropertyValidator(String[] propertyNames)
        {
            // A null array becomes empty, so PropertyNames is never null after construction.
            if (propertyNames == null)
                propertyNames = new String[0];

            this.PropertyNames = propertyNames;
        }

        public virtual String[] PropertyNames
        {
            get { return _propertyNames; }
            protected set { _propertyNames = value; }
        }
    }
}
