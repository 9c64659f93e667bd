/*
 * Link-click event data that adds the link's target address and a Handled flag to the standard
 * link text; Handled starts false and is only stored here.
 */
using System.Windows.Forms;

namespace qualenex.SnippetCompiler.Controls
{
    public class HtmlLinkClickedEventArgs : LinkClickedEventArgs
    {
        /// <summary>
        /// Starts empty, but the constructor always overwrites it, possibly with null.
        /// </summary>
        private string _href = "";
        
        public HtmlLinkClickedEventArgs(string linkText, string href)
            : base(linkText)
        {
            _href = href;
        }

        public string Href
        {
            get
            {
                return _href;
            }
            set
            {
                _href = value;
            }
        }

        private bool _handled;

        public bool Handled
        {
            get
            {
                return _handled;
            }
            set
            {
                _handled = value;
            }
        }
    }
}
