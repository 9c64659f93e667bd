/*
 * Checks a business object, returning success and passing a message back through error.
 */
namespace CYVETO.CodeAuditor.Business.Objects
{
    public delegate bool ValidateDelegate(BusinessObject businessObject, out string error);
}
