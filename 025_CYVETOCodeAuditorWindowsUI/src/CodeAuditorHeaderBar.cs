/*
 * Draws a light-grey or white banner docked along the top of its parent. The banner holds a logo
 * from one of two image lists, a title and description in Tahoma, an optional picture in the
 * compact style, and thin gradient strips along its top and bottom edges. Every property setter
 * and every resize only invalidates the control, so all drawing happens in the Paint handler,
 * which reads the current style, text and picture afresh each time. Both image lists are filled
 * from the resource file in InitializeComponent and must hold at least one image, because painting
 * always takes index 0.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace CYVETO.CodeAuditor.WindowsUI
{
	/// <summary>
	/// Summary description for HeaderBar.
	/// </summary>
	public class CodeAuditorHeaderBar : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ImageList bigLogoImage;
		private System.Windows.Forms.ImageList smallLogoImage;
		private System.ComponentModel.IContainer components;

		public enum Style 
		{
			BigHeader,
			SmallHeader
		}
		/// <summary>
		/// Defaults to the large style, so a newly placed bar shows the big logo until HeaderStyle
		/// is changed.
		/// </summary>
		private Style m_style = CodeAuditorHeaderBar.Style.BigHeader;
		private string title;
		private string description;
		/// <summary>
		/// Drawn only in the small style; null means no picture is drawn.
		/// </summary>
		private Image headerImage = null;

		public CodeAuditorHeaderBar()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components such as the two image lists are released only on an explicit
			// Dispose, not from a finaliser.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodeAuditorHeaderBar));
            this.bigLogoImage = new System.Windows.Forms.ImageList(this.components);
            this.smallLogoImage = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // bigLogoImage
            // 
            this.bigLogoImage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("bigLogoImage.ImageStream")));
            this.bigLogoImage.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // smallLogoImage
            // 
            this.smallLogoImage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("smallLogoImage.ImageStream")));
            this.smallLogoImage.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // CodeAuditorHeaderBar
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Name = "CodeAuditorHeaderBar";
            this.Size = new System.Drawing.Size(584, 100);
            this.Load += new System.EventHandler(this.CodeAuditorHeaderBar_Load);
            this.Resize += new System.EventHandler(this.CodeAuditorHeaderBar_Resize);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.CodeAuditorHeaderBar_Paint);
            this.ResumeLayout(false);

		}
		#endregion

		[System.ComponentModel.Category("Part 11 Header"), System.ComponentModel.Description("The style of the header bar")]
		public Style HeaderStyle
		{
			set 
			{
				// Repaints only on a real change, so assigning the current style again causes no
				// redraw.
				if (m_style != value)
				{
					m_style = value;
					this.Invalidate();
				}
			}
			get { return m_style; }
		}

		[System.ComponentModel.Category("Part 11 Header"), System.ComponentModel.Description("The text of the header bar")]
		public string Title
		{
			set 
			{
				// Strings compare by value here, so setting equal text does not trigger a repaint.
				if (title != value)
				{
					title = value;
					this.Invalidate();
				}
			}
			get { return title; }
		}

		[System.ComponentModel.Category("Part 11 Header"), System.ComponentModel.Description("The description of the header bar")]
		public string Description
		{
			set 
			{ 
				if (description != value)
				{
					description = value;
					this.Invalidate();
				}
			}
			get { return description; }
		}

		[System.ComponentModel.Category("Part 11 Header"), System.ComponentModel.Description("The optional icon of the header bar")]
		public Image HeaderImage
		{
			set 
			{ 
				// Images compare by reference, so a different Image object with identical pixels
				// still causes a repaint.
				if (headerImage != value)
				{
					headerImage = value;
					this.Invalidate();
				}
			}
			get { return headerImage; }
		}

		private void CodeAuditorHeaderBar_Load(object sender, System.EventArgs e)
		{
			// Docking at load time makes the bar span its parent's full width, whatever its
			// designer size of 584 by 100.
			this.Dock = DockStyle.Top;
		}

		private void CodeAuditorHeaderBar_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The background colour is chosen again on every paint from the current style.
			if (m_style == Style.BigHeader)
			{
				this.BackColor		= Color.FromArgb(240, 241, 243);
			}
			else if (m_style == Style.SmallHeader)
			{
				this.BackColor		= Color.White;
			}
			if (m_style == Style.BigHeader)
			{
				Image image			= bigLogoImage.Images[0];
				e.Graphics.DrawImage(image, 32,13);
			}
			else if (m_style == Style.SmallHeader)
			{
				Image image			= smallLogoImage.Images[0];
				e.Graphics.DrawImage(image, 0, 2);

				if (headerImage != null)
				{
					// The picture is stretched into a fixed 190 by 96 box that sits flush right, so
					// on a 584-wide bar it starts at x 394 whatever the image's own width.
					e.Graphics.DrawImage(headerImage, this.Width-190, 2, 190, 96);
				}
			}

			// Titles
			Font titleFont;
			Font descriptionFont;
			if (m_style == Style.BigHeader)
			{
				titleFont		= new Font("Tahoma", 15, FontStyle.Bold);
				descriptionFont = new Font("Tahoma", 8.75F);
				// Offsets are fixed pixels to the right of the large logo; the description starts
				// two pixels further right than the title.
				using (titleFont)
				using (descriptionFont)
				using (SolidBrush textBrush = new SolidBrush(Color.Black))
				{
					e.Graphics.DrawString(title, titleFont, textBrush, 280, 26);
					e.Graphics.DrawString(description, descriptionFont, textBrush, 282, 54);
				}
			}
			else if (m_style == Style.SmallHeader)
			{
				titleFont		= new Font("Tahoma", 13.25F, FontStyle.Regular);
				descriptionFont = new Font("Tahoma", 8.75F);
				using (titleFont)
				using (descriptionFont)
				using (SolidBrush titleBrush = new SolidBrush(Color.Black))
				using (SolidBrush descriptionBrush = new SolidBrush(Color.FromArgb(98,98,98)))
				{
					e.Graphics.DrawString(title, titleFont, titleBrush, 100, 24);
					e.Graphics.DrawString(description, descriptionFont, descriptionBrush, 102, 54);
				}
			}

			// Draw the colour lines
			// Logical grey - 115,115,115
			// Dark grey	- 153,153,153
			LinearGradientBrush brushTop			= new LinearGradientBrush(new Point(0, 0), new Point(Width, 2), Color.FromArgb(153, 153, 153), Color.FromArgb(115, 115, 115));
			// Each brush's Rectangle is the box between its two points, so filling it paints a
			// two-pixel strip: rows 0 and 1 at the top, and rows 98 and 99 for a 100-pixel-high
			// bar.
			LinearGradientBrush brushBottom = new LinearGradientBrush(new Point(0, Height-2), new Point(Width, Height), Color.FromArgb(255, 0, 0), Color.FromArgb(188, 3, 1));
			using (brushTop)
			using (brushBottom)
			{
				e.Graphics.FillRectangle(brushTop, brushTop.Rectangle);
				e.Graphics.FillRectangle(brushBottom, brushBottom.Rectangle);
			}
		}

		private void CodeAuditorHeaderBar_Resize(object sender, System.EventArgs e)
		{
			// Drawing positions depend on Width and Height, so the whole bar is redrawn whenever
			// its size changes.
			this.Invalidate();
		}
	}
}
