/*
 * Wraps the find and replace form: visibility, the find text and showing either mode are passed
 * straight to it. Find runs the search on the active editor with the shared Options and reports
 * the result in message boxes.
 */
using System.Windows.Forms;

using ActiproSoftware.SyntaxEditor;

using qualenex.SnippetCompiler.Controls;
using qualenex.SnippetCompiler.Forms;

namespace qualenex.SnippetCompiler.Services
{
    internal class FindReplaceService
    {
        private FindReplaceForm _form;

        public FindReplaceOptions Options = new FindReplaceOptions();

        public FindReplaceService(FindReplaceForm form)
        {
            _form = form;
        }

        public bool Visible
        {
            get
            {
                return _form.Visible;
            }
            set
            {
                _form.Visible = value;
            }
        }

        public string FindText
        {
            get
            {
                return _form.FindText;
            }
            set
            {
                _form.FindText = value;
            }
        }

        public void ShowFind()
        {
            _form.ShowFind();
        }

        public void ShowReplace()
        {
            _form.ShowReplace();
        }

        public void Find()
        {
            // An empty or null search string is reported as not found without touching the editor.
            if (this.Options.FindText == "" || this.Options.FindText == null)
            {
                ShowSpecifiedTextNotFoundMessage();
                return;
            }

            // The active editor has to be a CodeTabPage; any other editor makes this cast throw.
            FindReplaceResultSet results = ((CodeTabPage)ServiceManager.Editor).FindReplace.Find(this.Options);

            // Passing the search start point is checked first, so that case never also shows the
            // not-found message.
            if (results.PastSearchStartOffset)
            {
                MessageBox.Show("Find reached the starting point of the search.",
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (results.Count == 0)
            {
                ShowSpecifiedTextNotFoundMessage();
            }
        }

        private void ShowSpecifiedTextNotFoundMessage()
        {
            MessageBox.Show("The specified text was not found.",
                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }
}
