/*
 * Paints the parent's themed background behind the link label when visual styles are active, and
 * uses the standard background otherwise or in the designer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using qualenex.Windows.Forms.Themed.Api;

namespace qualenex.Windows.Forms.Themed
{
	/// <summary>
	/// Summary description for ThemedLinkLabel.
	/// </summary>
	[ToolboxBitmap(typeof(LinkLabel))]
	public class ThemedLinkLabel : System.Windows.Forms.LinkLabel
	{
		/// <summary>
		/// Paint the background
		/// </summary>
		/// <param name="pevent"></param>
		protected override void OnPaintBackground(PaintEventArgs pevent) 
		{
			if (DesignMode || !ThemeUtil.IsCompatibleOS || !ThemeUtil.IsThemeActive()) 
			{
				base.OnPaintBackground(pevent);
				return;
			}

            Graphics gr = pevent.Graphics;
            IntPtr hdc = gr.GetHdc();

            ThemeData.DrawParentBackground(this, hdc, ClientRectangle);

            // The Graphics cannot be drawn on again until the handle taken by GetHdc is released.
            gr.ReleaseHdc(hdc);			
		}

	}
}
