// Stand-in for CYVETO.Framework.WindowsUI.TipLabel (the maker's shared framework): an image that
// shows its tip as a tooltip.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.Framework.WindowsUI
{
    /// <summary>
    /// A label showing Image; hovering over it shows Tip.
    /// </summary>
    public class TipLabel : Label
    {
        private readonly ToolTip _toolTip = new ToolTip();
        private string _tip = string.Empty;

        public TipLabel()
        {
            ImageAlign = ContentAlignment.MiddleCenter;
            _toolTip.AutoPopDelay = 30000;
        }

        [DefaultValue("")]
        public string Tip
        {
            get { return _tip; }
            set
            {
                _tip = value ?? string.Empty;
                _toolTip.SetToolTip(this, _tip);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
