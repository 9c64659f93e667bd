/*
 * File.Exit command that closes the form it was given at construction; it has no auto-register
 * attribute, so its owner must create it with that form.
 */
using System.Windows.Forms;

namespace qualenex.SnippetCompiler.Commands
{
    internal class ExitCommand : CommandBase
    {
        private Form _form;

        public ExitCommand(Form form) : base("File.Exit")
        {
            _form = form;
        }

        public override string Text
        {
            get
            {
                return "E&xit";
            }
        }

        public override void Execute()
        {
            _form.Close();
        }
    }
}
