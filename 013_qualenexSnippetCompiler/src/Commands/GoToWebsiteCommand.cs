/*
 * Auto-registered Help.GoToWebsite command that opens a fixed web page with the system's default
 * handler; its menu image draws magenta pixels as transparent.
 */
using System.Drawing;
using System.Windows.Forms;

using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Commands
{
    [AutoRegisterCommand]
    public class GoToWebsiteCommand : CommandBase
    {
        public GoToWebsiteCommand() : base("Help.GoToWebsite")
        {
        }

        #region Overrides
        public override void Execute()
        {
            Util.StartWithShell("http://www.snippettools.example/dotnet/");
        }

        public override string Text
        {
            get
            {
                // The ampersand makes W the menu access key.
                return "&Web site";
            }
        }

        public override System.Drawing.Image SmallImage
        {
            get
            {
                return Images.Website;
            }
        }

        public override System.Drawing.Color SmallImageTransparencyColor
        {
            get
            {
                return Color.Magenta;
            }
        }
        #endregion
    }
}
