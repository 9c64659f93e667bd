/*
 * Menu command that asks the application to stop the running snippet process. Its icon is a BMP
 * resource, so magenta pixels are declared transparent.
 */
using ActiproSoftware.SyntaxEditor;
using System.Windows.Forms;
using System.Drawing;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Commands
{
    [AutoRegisterCommandAttribute]
    class KillProcessCommand : CommandBase
    {
        public KillProcessCommand() : base("Debug.KillProcess") {
        }

        public override string Text {
            get { return "&Kill Process"; }
        }

        public override void Execute() {
            ServiceManager.Application.KillSnippetProcess();
        }

        public override Image SmallImage {
            get { return Images.KillProcess; }
        }

        public override Color SmallImageTransparencyColor {
            get { return Color.Magenta; }
        }
    }
}
