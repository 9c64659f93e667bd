/*
 * A Windows Forms control that draws an icon stretched to its client area and snaps its own size
 * to a square of 48, 32, 24 or 16 pixels. Setting the icon or resizing triggers a repaint, and
 * each paint builds a sized copy of the icon that is disposed right after drawing.
 */
namespace qualenex.Windows.Forms
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;

    public partial class HighColorIcon : Control
    {
        public Icon Icon
        {
            get { return this._icon; }
            set
            {
                this._icon = value;
                base.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this._icon != null)
            {
                // The Icon copy picks the image in the icon closest to the control size, so a
                // snapped size keeps the drawn image sharp.
                using (Icon sized = new Icon(this._icon,
                    base.Width, base.Height))
                {
                    e.Graphics.DrawIcon(sized, base.ClientRectangle);
                }
            }
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            // The larger side decides the size: 40 by 20 fails the 48 test, passes the 32 test on
            // width, and becomes 32 by 32.
            if((base.Width >= 48) || (base.Height >= 48))
            {
                base.Width = 48;
                base.Height = 48;
            }
            else if((base.Width >= 32) || (base.Height >= 32))
            {
                base.Width = 32;
                base.Height = 32;
            }
            else if((base.Width >= 24) || (base.Height >= 24))
            {
                base.Width = 24;
                base.Height = 24;
            }
            else
            {
                base.Width = 16;
                base.Height = 16;
            }
            base.Invalidate();
        }

        /// <summary>
        /// Passes straight to the base control; painting never draws the text.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }
    }
}
