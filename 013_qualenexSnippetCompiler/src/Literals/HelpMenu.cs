/*
 * Captions for the Help menu. Each ampersand sets the keyboard access key, so "Your &Feedback"
 * uses F.
 */
using System;

namespace qualenex.SnippetCompiler.Literals
{
    class HelpMenu
    {
        public const String About = "&About Snippet Compiler";
        public const String YourFeedback = "Your &Feedback";
        public const String WebSite = "&Web site";
        public const String Help = "&Help";
    }
}
