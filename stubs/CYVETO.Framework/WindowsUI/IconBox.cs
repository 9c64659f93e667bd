// Stand-in for CYVETO.Framework.WindowsUI.IconBox (the maker's shared framework): a box that
// draws an icon.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.Framework.WindowsUI
{
    /// <summary>
    /// Draws Icon at the size of the box.
    /// </summary>
    public class IconBox : Control
    {
        private Icon _icon;

        public IconBox()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            TabStop = false;
        }

        public Icon Icon
        {
            get { return _icon; }
            set
            {
                _icon = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_icon != null)
                e.Graphics.DrawIcon(_icon, ClientRectangle);
        }
    }
}
