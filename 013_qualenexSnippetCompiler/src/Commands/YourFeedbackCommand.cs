/*
 * Menu command that opens the feedback mail form as a modal dialog with the subject already set.
 * The main window takes no input until the form closes. The BMP icon treats magenta as
 * transparent.
 */
using ActiproSoftware.SyntaxEditor;
using System.Windows.Forms;
using qualenex.SnippetCompiler.Forms;
using System.Drawing;

namespace qualenex.SnippetCompiler.Commands
{
    [AutoRegisterCommandAttribute]
    class YourFeedbackCommand : CommandBase
    {
        public YourFeedbackCommand() : base("Help.YourFeedback") {
        }

        public override string Text {
            get { return "Your &Feedback..."; }
        }

        public override void Execute() {
            SendEmailForm form = new SendEmailForm();
            form.Subject = "Snippet Compiler feedback";
            form.ShowDialog();
            // Disposed here: on Mono a dialog left to the finalizer fails when it leaves its owner.
            form.Dispose();
        }

        public override Image SmallImage {
            get { return Images.YourFeedback; }
        }

        public override Color SmallImageTransparencyColor {
            get { return Color.Magenta; }
        }
    }
}
