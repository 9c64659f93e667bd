/*
 * Adapts a supplied delegate into a validator for one property, forwarding each validation call to
 * it.
 */
using System;

namespace CYVETO.CodeAuditor.Business.Objects
{
    public class DelegateValidator : PropertyValidator
    {
        private ValidateDelegate _validateMethod;

        public DelegateValidator(String propertyName, ValidateDelegate method) : base(propertyName)
        {
            // Rejected here so Validate never invokes a null delegate.
            if (method == null)
                throw new ArgumentNullException("method");
			
            _validateMethod = method;
        }

        public override Boolean Validate(BusinessObject businessObject, out String error)
        {
            return _validateMethod(businessObject, out error);
        }
    }
}
