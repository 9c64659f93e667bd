/*
 * Menu command that shows or hides one toolbar and keeps its checked state equal to the toolbar's
 * visibility. The caption is the toolbar's name, and SetState runs after construction and after
 * every toggle.
 */
using System;
using qualenex.SnippetCompiler.Controls;

namespace qualenex.SnippetCompiler.Commands
{
    class ToolBarMenuCommand : CommandBase
    {
        public ToolBarMenuCommand(IToolBar toolBar) : base("View.Toolbar") {
            _toolBar = toolBar;
            this.SetState();
        }

        public override String Text {
            get { return _toolBar.Name; }
        }

        public override void Execute() {
            _toolBar.Visible = !_toolBar.Visible;
            this.SetState();
        }

        private void SetState() {
            this.Selected = _toolBar.Visible;
        }

        private IToolBar _toolBar;
    }
}
