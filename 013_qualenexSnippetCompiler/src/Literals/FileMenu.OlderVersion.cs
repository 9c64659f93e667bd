/*
 * Holds captions for the file menu and for its New, Open, Project and Export entries as constants.
 * An ampersand marks each access key letter, and a trailing ellipsis marks a command that opens a
 * dialog before acting.
 */
namespace qualenex.SnippetCompiler.Literals
{
	public class FileMenu
	{
		public const string New = "&New";
		public const string NewDefault = "&Default";
		public const string Open = "&Open";
		public const string OpenFile = "File...";
		public const string Save = "&Save";
		public const string SaveAs = "Save &As...";
		public const string SaveAll = "Save A&ll";
		public const string Close = "&Close";
		public const string CloseAll = "Close A&ll";
		public const string Project = "Pro&ject";
		public const string OpenProject = "Open P&roject...";
		public const string SaveProject = "Save Pro&ject...";
		public const string CloseProject = "Close Projec&t";
		public const string Print = "&Print...";
		public const string PrintPreview = "Print Pre&view...";
		public const string ImportVSProject = "&Import VS.NET Project...";
		public const string Export = "Expo&rt";
		public const string ExportHtml = "&HTML File...";
		/// <summary>
		/// Unlike the file-based export captions, this one has no ellipsis.
		/// </summary>
		public const string ExportHtmlToClipbord = "HTML to &Clipboard";
		public const string ExportRtf = "&RTF File...";
	}
}
