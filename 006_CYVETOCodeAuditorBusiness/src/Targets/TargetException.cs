/*
 * Wraps a failed target read or write together with its underlying cause.
 */
using System;

namespace CYVETO.CodeAuditor.Business.Targets
{
    public class TargetException : Exception
    {
        public TargetException(string message, Exception innerException) : base(message,innerException)
        {

        }
    }
}
