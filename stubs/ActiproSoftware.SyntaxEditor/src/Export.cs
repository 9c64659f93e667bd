// Stand-in for ActiproSoftware.SyntaxEditor (the Snippet Compiler's editor control): the document
// as HTML or RTF with the colours of its language's styles, and printing of the editor's
// document (a title line, then the coloured text page after page).
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor {

	public partial class Document {

		/// <summary>A page with the text in a pre block, one span per coloured token.</summary>
		public string GetTextAsHtml(HtmlExportType type, LineEndStyle lineEndStyle) {
			StringBuilder html = new StringBuilder();
			html.Append("<html>\n<head>\n<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">\n</head>\n<body>\n<pre style=\"font-family: Courier New, monospace; font-size: 10pt;\">");
			TokenCollection tokens = Tokens;
			for (int i = 0; i < tokens.Count; i ++) {
				Token token = tokens[i];
				string text = GetTokenText(token).Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
				HighlightingStyle style = token.Style;
				if (style == null || (style.ForeColor.IsEmpty && ! style.Bold && ! style.Italic)) {
					html.Append(text);
					continue;
				}
				html.Append("<span style=\"");
				if (! style.ForeColor.IsEmpty) {
					html.AppendFormat("color: #{0:X2}{1:X2}{2:X2};", style.ForeColor.R, style.ForeColor.G, style.ForeColor.B);
				}
				html.Append(style.Bold ? " font-weight: bold;" : "").Append(style.Italic ? " font-style: italic;" : "");
				html.Append("\">").Append(text).Append("</span>");
			}
			html.Append("</pre>\n</body>\n</html>\n");
			return WithLineEnds(html.ToString());
		}

		public void SaveFileAsHtml(string path, HtmlExportType type, LineEndStyle lineEndStyle) {
			File.WriteAllText(path, GetTextAsHtml(type, lineEndStyle), new UTF8Encoding(false));
		}

		/// <summary>RTF in the given font, with a colour table of the styles used.</summary>
		public string GetTextAsRtf(Font font, LineEndStyle lineEndStyle) {
			ArrayList colors = new ArrayList();
			StringBuilder body = new StringBuilder();
			TokenCollection tokens = Tokens;
			for (int i = 0; i < tokens.Count; i ++) {
				Token token = tokens[i];
				HighlightingStyle style = token.Style;
				int color = 0;
				if (style != null && ! style.ForeColor.IsEmpty) {
					int rgb = style.ForeColor.ToArgb() & 0xFFFFFF;
					if (! colors.Contains(rgb)) {
						colors.Add(rgb);
					}
					color = colors.IndexOf(rgb) + 1;
				}
				bool bold = style != null && style.Bold;
				bool italic = style != null && style.Italic;
				body.Append("\\cf").Append(color).Append(bold ? "\\b" : "").Append(italic ? "\\i" : "").Append(' ');
				foreach (char c in GetTokenText(token)) {
					if (c == '\\' || c == '{' || c == '}') {
						body.Append('\\').Append(c);
					}
					else if (c == '\n') {
						body.Append("\\par\r\n");
					}
					else if (c == '\t') {
						body.Append("\\tab ");
					}
					else if (c > 127) {
						body.Append("\\u").Append((int) (short) c).Append('?');
					}
					else {
						body.Append(c);
					}
				}
				body.Append(bold ? "\\b0" : "").Append(italic ? "\\i0" : "");
			}
			StringBuilder rtf = new StringBuilder();
			rtf.Append("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0\\fmodern ").Append(font.OriginalFontName != null ? font.OriginalFontName : font.Name).Append(";}}\r\n{\\colortbl ;");
			foreach (int rgb in colors) {
				rtf.AppendFormat("\\red{0}\\green{1}\\blue{2};", (rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF);
			}
			rtf.Append("}\r\n\\f0\\fs").Append((int) Math.Round(font.SizeInPoints * 2)).Append(' ');
			rtf.Append(body.ToString()).Append("}");
			return rtf.ToString();
		}

		public void SaveFileAsRtf(string path, Font font, LineEndStyle lineEndStyle) {
			File.WriteAllText(path, GetTextAsRtf(font, lineEndStyle), Encoding.ASCII);
		}
	}

	public partial class PrintSettings {
		private string _documentTitle = "";

		/// <summary>Printed at the top of each page and used as the print job's name.</summary>
		public string DocumentTitle {
			get { return _documentTitle; }
			set { _documentTitle = value == null ? "" : value; }
		}
	}

	public partial class SyntaxEditor {

		/// <summary>Prints the document, first asking for the printer when showDialog.</summary>
		public void Print(bool showDialog) {
			using (PrintDocument document = CreatePrintDocument()) {
				if (showDialog) {
					using (PrintDialog dialog = new PrintDialog()) {
						dialog.Document = document;
						dialog.UseEXDialog = true;
						if (dialog.ShowDialog(FindForm()) != DialogResult.OK) {
							return;
						}
					}
				}
				// Mono's StartDoc for CUPS puts the document's name on a copy of the job's record, and the job
				// would be "(Untitled)": the name is put on the record itself before the job is sent.
				document.EndPrint += delegate {
					foreach (object job in ((Hashtable) typeof(PrintDocument).Assembly.GetType("System.Drawing.Printing.PrintingServicesUnix").GetField("doc_info", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Values) {
						job.GetType().GetField("title").SetValue(job, document.DocumentName);
					}
				};
				document.Print();
			}
		}

		public void PrintPreview() {
			using (PrintDocument document = CreatePrintDocument())
			using (PrintPreviewDialog dialog = new PrintPreviewDialog()) {
				dialog.Document = document;
				dialog.Text = _printSettings.DocumentTitle;
				dialog.Width = 800;
				dialog.Height = 600;
				dialog.ShowDialog(FindForm());
			}
		}

		private PrintDocument CreatePrintDocument() {
			PrintDocument document = new PrintDocument();
			document.DocumentName = _printSettings.DocumentTitle;
			int line = 0;
			int page = 0;
			document.BeginPrint += delegate { line = 0; page = 0; };
			document.PrintPage += delegate(object sender, PrintPageEventArgs e) {
				page ++;
				if (! document.PrintController.IsPreview) {
					// Mono's printer graphics draws text a point to a unit: lines and clips are put in points too, and the
					// page, laid out in hundredths of an inch as in the preview (lines a screen font's height), is scaled to them.
					e.Graphics.PageUnit = GraphicsUnit.Point;
					e.Graphics.ResetTransform();
					e.Graphics.ScaleTransform(0.72f, 0.72f);
				}
				line = PrintPage(e, line, page);
				e.HasMorePages = line < _document.LineCount;
			};
			return document;
		}

		/// <summary>Prints lines from first on; returns the first line left for the next page.</summary>
		private int PrintPage(PrintPageEventArgs e, int first, int page) {
			Graphics g = e.Graphics;
			Rectangle bounds = e.MarginBounds;
			float lineHeight = Font.GetHeight();
			using (Font bold = new Font(Font, FontStyle.Bold)) {
				g.DrawString(_printSettings.DocumentTitle, bold, Brushes.Black, bounds.Left, bounds.Top);
				string number = "Page " + page;
				g.DrawString(number, Font, Brushes.Black, bounds.Right - g.MeasureString(number, Font).Width, bounds.Top);
			}
			float y = bounds.Top + lineHeight * 2;
			TokenCollection tokens = _document.Tokens;
			StringFormat format = StringFormat.GenericTypographic;
			format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
			int line = first;
			g.SetClip(bounds);
			for (; line < _document.LineCount && y + lineHeight <= bounds.Bottom; line ++) {
				int start = _document.LineStart(line);
				int end = _document.LineEnd(line);
				float x = bounds.Left;
				int column = 0;
				for (int i = tokens.IndexOf(start); i >= 0 && i < tokens.Count && tokens[i].StartOffset < end; i ++) {
					Token token = tokens[i];
					int from = Math.Max(start, token.StartOffset);
					int to = Math.Min(end, token.EndOffset);
					StringBuilder run = new StringBuilder();
					foreach (char c in _document.GetText(from, Math.Max(0, to - from))) {
						if (c == '\t') {
							int spaces = _document.SpacesInTab - column % _document.SpacesInTab;
							run.Append(' ', spaces);
							column += spaces;
						}
						else {
							run.Append(c);
							column ++;
						}
					}
					HighlightingStyle style = token.Style;
					FontStyle fontStyle = style == null ? FontStyle.Regular : (style.Bold ? FontStyle.Bold : 0) | (style.Italic ? FontStyle.Italic : 0);
					using (Font font = new Font(Font, fontStyle))
					using (Brush brush = new SolidBrush(style == null || style.ForeColor.IsEmpty ? ForeColor : style.ForeColor)) {
						g.DrawString(run.ToString(), font, brush, x, y, format);
						x += g.MeasureString(run.ToString(), font, 100000, format).Width;
					}
				}
				y += lineHeight;
			}
			g.ResetClip();
			return line;
		}
	}
}
