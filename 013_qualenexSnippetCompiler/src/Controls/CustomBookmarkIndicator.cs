/*
 * Draws the bookmark mark in the editor margin as a bitmap taken from an embedded resource,
 * loading it on the first draw and reusing it for every later line.
 */
using ActiproSoftware.SyntaxEditor;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace qualenex.SnippetCompiler.Controls
{
	/// <summary>
	/// Custom bookmark indicator using custom art
	/// </summary>
	internal class CustomBookmarkIndicator : LineIndicator
	{
		/// <summary>
		/// The cached glyph stays null until the first DrawGlyph call loads it.
		/// </summary>
		private Image _image = null;

		public CustomBookmarkIndicator() : base("bookmark", 10)
		{
		}

		/// <summary>
		/// @see ActiproSoftware.SyntaxEditor.LineIndicator#DrawGlyph
		/// </summary>
		protected override void DrawGlyph(Graphics g, Rectangle bounds)
		{
			if(_image == null)
			{
				_image = Images.GetImage("Images.BookmarkIndicator.png");
			}
			// The image is drawn at its natural size from the top-left corner of the bounds,
			// without scaling.
			g.DrawImage(_image, bounds.Location);
		}
	}
}
