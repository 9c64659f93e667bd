/*
 * Menu command that calls Find on the shared find/replace service directly, without opening a
 * dialog, so it uses whatever find settings the service already holds. Its BMP icon treats magenta
 * as transparent.
 */
using qualenex.SnippetCompiler.Forms;
using System.Drawing;
using qualenex.SnippetCompiler.Languages;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Commands
{
    [AutoRegisterCommandAttribute]
    class FindNextCommand : TextEditorCommand
    {
        public FindNextCommand() : base("Edit.FindNext") {
        }

        public override string Text {
            get { return "Find &Next"; }
        }

        public override void Execute() {
            ServiceManager.FindReplace.Find();
        }

        public override Image SmallImage {
            get { return Images.FindNext; }
        }

        public override Color SmallImageTransparencyColor {
            get { return Color.Magenta; }
        }
    }
}
