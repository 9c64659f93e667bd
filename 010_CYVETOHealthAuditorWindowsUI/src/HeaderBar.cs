/*
 * White banner docked along the top of the Health Auditor's windows: the product name in bold, a
 * line of description under it and a thin rule along the bottom edge. Drawing happens in OnPaint,
 * and a resize repaints the whole bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.HealthAuditor.WindowsUI
{
	/// <summary>
	/// Banner at the top of a window.
	/// </summary>
	public class HeaderBar : System.Windows.Forms.UserControl
	{
		private readonly string title = "CYVETO Health Auditor";
		private string description = "Audit and analyze the projects of your solution with the tools installed on this machine.";

		public HeaderBar()
		{
			this.BackColor = Color.White;
			this.Size = new Size(536, 100);
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		/// <summary>
		/// The line under the title.
		/// </summary>
		public string Description
		{
			get { return description; }
			set { description = value; this.Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			using (Font titleFont = new Font(this.Font.FontFamily, 12F, FontStyle.Bold))
			{
				e.Graphics.DrawString(title, titleFont, Brushes.Black, 16, 24);
			}
			RectangleF descriptionArea = new RectangleF(32, 52, this.Width - 48, this.Height - 56);
			e.Graphics.DrawString(description, this.Font, Brushes.Black, descriptionArea);
			e.Graphics.DrawLine(SystemPens.ControlDark, 0, this.Height - 1, this.Width, this.Height - 1);
		}
	}
}
