/*
 * Captions for the File menu. The ampersand marks the access key, so "Pro&ject" underlines j.
 */
using System;

namespace qualenex.SnippetCompiler.Literals
{
    class FileMenu
    {
        public const String New = "&New";
        public const String Open = "&Open";
        public const String Project = "Pro&ject";
        public const String Export = "Expo&rt";
    }
}
