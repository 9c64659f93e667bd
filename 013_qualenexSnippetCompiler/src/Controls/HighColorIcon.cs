/*
 * Control that draws a single icon stretched to its own size and keeps that size to one of the
 * standard square icon sizes. Setting Icon or resizing causes a repaint. Text and Font are hidden
 * from the designer because painting never uses them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace qualenex.SnippetCompiler.Controls
{
    public class HighColorIcon : Control
    {
        // Public Properties
        [
        DefaultValue(null)
        ]
        public Icon Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                _icon = value;
                Invalidate();
            }
        }

        // Protected Methods
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (_icon != null)
            {
                using (Icon sized = new Icon(_icon, Width, Height))
                {
                    // Building a new Icon at the control's size picks the icon's best-matching
                    // image before it is drawn into the client area.
                    e.Graphics.DrawIcon(sized, ClientRectangle);
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize (e);

            // Snaps to the largest of 48, 32, 24 or 16 that either side reaches: 40x20 becomes
            // 32x32 and 10x30 becomes 24x24. Setting Width raises OnResize again, and this settles
            // because each of these sizes maps to itself.
            if (this.Width >= 48 || this.Height >= 48)
            {
                this.Width = 48;
                this.Height = 48;
            }
            else if (this.Width >= 32 || this.Height >= 32)
            {
                this.Width = 32;
                this.Height = 32;
            }
            else if (this.Width >= 24 || this.Height >= 24)
            {
                this.Width = 24;
                this.Height = 24;
            }
            else
            {
                this.Width = 16;
                this.Height = 16;
            }

            Invalidate();
        }

        // Hide Base Class Properties
        [Browsable(false)]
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

        [Browsable(false)]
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

        // Private Instance Variables
        private Icon _icon;
    }
}
