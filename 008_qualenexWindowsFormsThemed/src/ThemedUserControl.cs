using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using qualenex.Windows.Forms.Themed.Api;

namespace qualenex.Windows.Forms.Themed
{
	/// <summary>
	/// Summary description for ThemedUserControl.
	/// </summary>
	[ToolboxBitmap(typeof(UserControl))]
	public class ThemedUserControl : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ThemedUserControl()
		{
			// This call is required by the Windows.Forms Designer.
			SetStyle(ControlStyles.UserPaint, true);
			// AllPaintingInWmPaint with DoubleBuffer routes background and foreground into one
			// buffered paint, so the parent-background copy does not flicker.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if( components != null )
                    components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// ThemedUserControl
			// 
			this.Name = "ThemedUserControl";
			this.Size = new System.Drawing.Size(352, 150);

		}
		#endregion

		/// <summary>
		/// Paint the background
		/// </summary>
		/// <param name="pevent"></param>
		protected override void OnPaintBackground(PaintEventArgs pevent) 
		{
			// Designer and unthemed paths fall back to the ordinary background, since theme calls
			// are only valid with visual styles active.
			if(!DesignMode && ThemeUtil.IsCompatibleOS && ThemeUtil.IsThemeActive()) 
			{
                // The device context stays locked until ReleaseHdc, so Graphics calls between
                // these lines would fail; keep only native drawing here.
                IntPtr hdc = pevent.Graphics.GetHdc();

				// Paint the background
				ThemeData.DrawParentBackground(this, hdc, pevent.ClipRectangle);

				pevent.Graphics.ReleaseHdc(hdc);
			} 
			else 
			{
				// Also reached on systems where theme APIs are absent, so this branch must not
				// call ThemeData.
				base.OnPaintBackground(pevent);
			}
		}
	}
}
