/*
 * Guards method arguments by throwing ArgumentNullException for null, or ArgumentException naming
 * the argument for an empty string.
 */
using System;

namespace CYVETO.CodeAuditor.Business {
    public static class ArgumentAssert {
        public static void IsNotNull(object arg, string argName) {
            if (arg == null) {
                throw new ArgumentNullException(argName);
            }
        }

        public static void IsNotEmpty(string arg, string argName) {
            // Null is checked first, so the Length read below never sees null.
            IsNotNull(arg, argName);
            if (arg.Length == 0) {
                throw new ArgumentException(string.Format("Argument {0} cannot be empty string.", argName));
            }
        }
    }
}
