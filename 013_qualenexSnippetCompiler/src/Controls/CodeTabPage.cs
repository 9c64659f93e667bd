/*
 * Hosts one syntax-colouring editor control inside a tab page and exposes it through IEditor, so
 * the rest of the program can edit, save, print and export code without touching the control
 * directly. LoadFile and the Language setter must run before most other members: the file name
 * drives the caption, printing and saving, and the language supplies the syntax file, comment
 * prefix, case rules and semantic parser. Triggers from the language definition start reflection
 * over every loaded assembly to fill member lists and parameter tips. Compiler results become span
 * indicators, and each indicator's text is kept in a dictionary for hover tooltips. User settings
 * are applied in the constructor and applied again whenever the shared settings object reports a
 * change.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ActiproSoftware.SyntaxEditor;
using qualenex.SnippetCompiler;
using qualenex.SnippetCompiler.Configuration;
using qualenex.SnippetCompiler.IntelliSense;
using qualenex.SnippetCompiler.Languages;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Controls {
	/// <summary>
	/// The embedded editor sits 8 pixels inside the page and is anchored on all four sides, so it
	/// grows and shrinks with the tab.
	/// </summary>
	internal class CodeTabPage : TabPage, IEditor {

		#region Fields

		/// <summary>
		/// Raised with this page as sender whenever the editor's selection moves, so listeners
		/// never need to know about the embedded control.
		/// </summary>
		public event EventHandler SelectionChanged;
		
		private SyntaxEditor _editor = new SyntaxEditor();
		private ILanguage _language;
		/// <summary>
		/// Null until LoadFile is called; SetTabText, Print, SaveAs and Save all read it, so a page
		/// must be given a file before any of those are used.
		/// </summary>
		private FileInfo __fileInfo;								// backing field for FileInfo property
		/// <summary>
		/// Maps each error or warning indicator added by AddError to its message;
		/// Editor_TokenMouseHover looks indicators up here, and an indicator with no entry produces
		/// no tooltip.
		/// </summary>
		private HybridDictionary _indicatorText = new HybridDictionary();
		
		private static ArrayList _alphaNumericChars;
		private static ArrayList _typeNameChars;
		
		private bool _isTemplate;									// indicates whether the current file is a code template

		#endregion
		
		#region Pinvoke
		
		/// <summary>
		/// Win32 shell call that shortens a path to fit a character count by replacing middle
		/// folders with an ellipsis; SetTabText uses it for the caption.
		/// </summary>
		[DllImport("shlwapi.dll", CharSet=CharSet.Auto)]
		private static extern int PathCompactPathEx([Out] StringBuilder pszOut, string szPath, int cchMax, int dwFlags);
		
		#endregion
		
		#region Static Constructors
		
		static CodeTabPage() {

			// initialize arrays

			_alphaNumericChars = new ArrayList();
			for (int i = 48; i <= 57; i ++) {
				_alphaNumericChars.Add((char) i);						// 0 - 9
			}
			for (int i = 65; i <= 90; i ++) {
				_alphaNumericChars.Add((char) i);						// A(65) - Z(90)
			}
			for (int i = 97; i <= 122; i ++) {
				_alphaNumericChars.Add((char) i);						// a(97) - z(122)
			}
			_typeNameChars = new ArrayList();
			_typeNameChars.AddRange(_alphaNumericChars);				// add alpha-numeric chars
			_typeNameChars.Add('.');									// add period
			_typeNameChars.Add('_');									// add underscore
		}

		#endregion
		
		#region Constructors

		public CodeTabPage() {
			
			Size = new Size(100, 100);
			UseVisualStyleBackColor = true;
			
			_editor.Location = new Point(8, 8);
			_editor.Size = new Size(84, 84);
			_editor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			_editor.Document.Outlining.Mode = OutliningMode.Automatic;
			_editor.IndicatorMarginVisible = false;
			_editor.AllowDrop = true;
			_editor.IntelliPrompt.MemberList.ImageList = SyntaxEditor.ReflectionImageList;
			_editor.IndicatorMarginVisible = true;
			_editor.IndicatorMarginClick += new IndicatorMarginClickEventHandler(Editor_IndicatorMarginClick);
			_editor.IndicatorMarginWidth = 17;
			_editor.DocumentModifiedChanged += new EventHandler(TextBox_DocumentModifiedChanged);
			_editor.Document.SyntaxLanguageLoading += new SyntaxLanguageEventHandler(TextBox_SyntaxLanguageLoading);
			_editor.Trigger += new TriggerEventHandler(Editor_Trigger);
			_editor.TokenMouseHover += new TokenMouseEventHandler(Editor_TokenMouseHover);
			_editor.SelectionChanged += new SelectionEventHandler(Editor_SelectionChanged);
			_editor.ContextMenuStrip = (ContextMenuStrip) ServiceManager.Application.EditorContextMenu;

			// Each Set helper copies one user setting onto the editor; HandleChangedSetting calls
			// the same helpers later, so startup and live changes go through identical code.
			SetLineNumberMarginVisibility();
			SetBraceMatching();
			SetWhitespaceVisibility();
			SetConvertTabsToSpaces();
			SetSpacesPerTab();
			SetEditorFont();

			// listen for changes in user settings

			ServiceManager.Settings.PropertyChanged += new PropertyChangedEventHandler(Settings_PropertyChanged);

			this.Controls.Add(_editor);
		}

		#endregion
		
		#region Event Handlers

		/// <summary>
		/// Collects the messages of every span indicator covering the start of the hovered token,
		/// so a token with both an error and a warning lists both, one per line. Indicators absent
		/// from _indicatorText, such as bookmarks or temporary highlights, are skipped.
		/// </summary>
		private void Editor_TokenMouseHover(object sender, TokenMouseEventArgs e) {

			// gets the total list of indicators for the indicator offset of the token selected
			ArrayList tips = new ArrayList();
			SpanIndicator[] indicators = _editor.Document.Indicators.GetSpanIndicatorsForOffset(e.Token.StartOffset);
			if (indicators != null) {

				// build a list of all the tips to display
				string tip;
				foreach (SpanIndicator indicator in indicators) {
					tip = (string) _indicatorText[indicator];
					if (tip == null) {
						continue;
					}
					
					// must replace these characters because the tool tip control interprets them as HTML
					
					tip = tip.Replace("<", "&lt;");
					tip = tip.Replace(">", "&gt;");
					
					// add tip text
					
					tips.Add(tip);
				}
			}
			
			// set the tool tip text
			
			if (tips.Count > 0) {
				// The tooltip renders markup, so entries are joined with a line-break tag; when
				// there are no messages the tooltip text is left untouched.
				e.ToolTipText = string.Join("<br/>", (string[]) tips.ToArray(typeof(string)));
			}
		}
		
		private void Settings_PropertyChanged(object sender, PropertyChangedEventArgs e) {

			// identify the setting that changed
			
			HandleChangedSetting(e.PropertyName);
		}

		#endregion

		#region IEditor Members

		public ILanguage Language {
			get {
				return _language;
			}
			// _language is stored before the definition is loaded because loading raises
			// SyntaxLanguageLoading, whose handler reads _language.SemanticParser. The file is
			// looked up by name in the user's syntax-highlighting directory. A missing or
			// malformed file shows an error instead of throwing, and SetColors is then skipped.
			set {
				_language = value;

				// get the syntax highlighting file path to load
				
				string syntaxHighlightingFile  = Path.Combine(Paths.SyntaxHighlightingDirectory.FullName, _language.DefaultSyntaxHighlightingFile.Name);
				
				// try to check if there is a syntax highlighting file
				
				try {

					// load the syntax highlighting/outlining definition file
					
					_editor.Document.LoadLanguageFromXml(syntaxHighlightingFile, 0);

					// set text colors
					
					SetColors();
				}
				catch (Exception ex) {

					// show the error message
					
					string message = string.Format("The following error occurred while loading the syntax highlighting file '{0}'\n\n{1}.", syntaxHighlightingFile, ex.Message);
					MessageBox.Show(message, "Syntax Highlighting", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		
		public void SetEditorFocus() {
			_editor.Focus();
		}
		
		/// <summary>
		/// Overrides two style colours from the loaded definition; IsUpdating brackets the edits so
		/// the language is updated as one batch, and a style name the file does not define is
		/// simply skipped.
		/// </summary>
		private void SetColors() {
			_editor.Document.Language.IsUpdating = true;
			
			HighlightingStyle hls = _editor.Document.Language.HighlightingStyles["NumberStyle"];
			if (hls != null) {
				hls.ForeColor = Color.Red;
			}
			hls = _editor.Document.Language.HighlightingStyles["StringDefaultStyle"];
			if (hls != null) {
				hls.ForeColor = Color.Teal;
			}
			
			_editor.Document.Language.IsUpdating = false;
		}

		/// <summary>
		/// The name is recorded and the caption set before the text is read, so the page already
		/// carries the new name even if the load throws.
		/// </summary>
		public void LoadFile(string filename) {
			SetFilename(filename);
			_editor.Document.LoadFile(filename);
		}

		private void SetFilename(string filename) {
			__fileInfo = new FileInfo(filename);
			SetTabText();
		}

		/// <summary>
		/// Requires the page's parent to be a TabControl; IndexOf gives -1 if the page is not among
		/// its pages.
		/// </summary>
		public int Index {
			get {
				return ((TabControl) this.Parent).TabPages.IndexOf(this);
			}
		}
		
		private FileInfo FileInfo {
			get {
				return __fileInfo;
			}
		}

		/// <summary>
		/// Used by comment and uncomment, so Language must be set before either runs.
		/// </summary>
		private string CommentPrefix {
			get {
				return _language.SingleLineCommentPrefix;
			}
		}
		
		public EditorViewFindReplace FindReplace {
			get {
				return _editor.SelectedView.FindReplace;
			}
		}

		/// <summary>
		/// Returns false when the user declines to clear the read-only flag or when writing fails.
		/// Returns true only after the text is on disk with CRLF line ends. A file that does not
		/// exist yet is written without any attribute check.
		/// </summary>
		private bool SaveFile(FileInfo fileInfo) {
			
			// if the file already exists
			
			if (fileInfo.Exists) {

				// if the file is marked as read only, ask user if it should be resaved
				
				FileAttributes attributes = fileInfo.Attributes;
				if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) {
					if (Util.ShowQuestionMessageBox("Read only", "'{0}' cannot be saved because it is read only.  Would you like to remove the read only attribute and save?", false, fileInfo.Name) == DialogResult.Yes) {
						// This branch is entered only when ReadOnly is set, so the exclusive-or
						// clears just that bit and keeps every other attribute.
						attributes = attributes ^ FileAttributes.ReadOnly;
						fileInfo.Attributes = attributes;			// reset attributes
					}
					else {
						return false;
					}
				}
			}

			// After writing, existing line-modification marks are recoloured from the current
			// marking colour to lime, so lines changed before this save look different from later
			// edits. The modified flag is then cleared, and SetModifiedIndicator drops the
			// caption's asterisk.
			try {
				// save the file
				
				_editor.Document.SaveFile(fileInfo.FullName, LineEndStyle.CrLf);

				// change line modification colors
				
				_editor.Document.ChangeLineModificationMarkColor(_editor.Document.LineModificationMarkingColor, Color.Lime);

				// clear modification flag
				
				_editor.Document.Modified = false;

				// set Save indicator
				
				SetModifiedIndicator();

				// return successful
				
				return true;
			}
			catch (Exception ex) {
				
				// report save error
				
				MessageBox.Show("There was an error while saving the file:\n\n" + ex.Message, "Save error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// A failed write shows the message and leaves the modified flag set, so the
				// caption keeps its asterisk.
				return false;
			}
		}
		
		/// <summary>
		/// Only a successful save makes the page adopt the new name and leave template mode.
		/// Cancelling or a failed save keeps the old name and template state and returns false.
		/// </summary>
		bool IEditor.SaveAs() {
			
			using (SaveFileDialog dialog = new SaveFileDialog()) {

			// set up template filter
			
			dialog.Filter = string.Format("{0} Files (*.{1})|*.{1}|All Files (*.*)|*.*", Language.Name, Language.FileExtension);
			// With a language named "C#" and extension "cs", the filter reads "C# Files
			// (*.cs)|*.cs|All Files (*.*)|*.*".
			dialog.FilterIndex = 0;
			
			// set initial file name, and directory
			
			dialog.FileName = FileInfo.Name;
			dialog.InitialDirectory = ServiceManager.Settings.TemplatesPath;
			string directory;
			// Templates start in the saved-snippets folder and other files start in their own
			// folder; this replaces the templates path assigned just above.
			if (_isTemplate) {
				directory = ServiceManager.Settings.SavedSnippetsPath;
			}
			else {
				directory = this.FileInfo.DirectoryName;
			}
			dialog.InitialDirectory = directory;

			// show the dialog
			
			if (dialog.ShowDialog() == DialogResult.OK) {

				// save the file
			
				string filename = dialog.FileName;
				if (SaveFile(new FileInfo(filename))) {
			
					// set the filename on this page
			
					SetFilename(filename);
				
					// indicate that this not a code template anymore
					
					_isTemplate = false;
				
					// indicate successful save
					
					return true;
				
				}
				else {

					// indicate that the save failed
					
					return false;
				}
			}
			else {
				
				// indicate that the save was cancelled
				
				return false;
			}
			}
		}
		
		#endregion
		
		#region Accessors

		/// <summary>
		/// Assignments are ignored, so outside code cannot change the caption; only SetTabText and
		/// SetModifiedIndicator change it, and they write through base.Text.
		/// </summary>
		public override string Text {
			get {
				return base.Text;
			}
			set {
			}
		}

		#endregion
		
		#region Dispose

		/// <summary>
		/// The handler is removed by delegate equality, so a new delegate for the same method
		/// detaches the one added in the constructor, and the shared settings object no longer
		/// references this page.
		/// </summary>
		protected override void Dispose(bool disposing) {

			// continue the dispose process
			
			base.Dispose(disposing);

			// don't listen for changes to user settings
			
			ServiceManager.Settings.PropertyChanged -= new PropertyChangedEventHandler(Settings_PropertyChanged);
		}
		
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Rebuilds the whole caption from settings: either the compacted full path or just the
		/// file name, plus " *" when the document is modified and asterisks are enabled.
		/// </summary>
		public void SetTabText() {

			// if file name is empty, set tab to Default
			
			if (FileInfo.Name == "") {
				base.Text = "Default";
				return;
			}

			string tabText;

			if (ServiceManager.Settings.ShowPathOnTab) {
				
				// get length of path to show in tab
				
				int maxSize = ServiceManager.Settings.ShowPathOnTabLength;
			
				// resize the path
				
				StringBuilder sb = new StringBuilder(maxSize + 1);
				// The buffer holds maxSize characters plus one, which leaves room for the
				// terminator; a deep path comes back with its middle folders replaced by an
				// ellipsis.
				if (Environment.OSVersion.Platform == PlatformID.Win32NT) {
					PathCompactPathEx(sb, FileInfo.FullName, maxSize, 0);
				}
				else {
					sb.Append(CompactPath(FileInfo.FullName, maxSize));
				}
			
				// set that as the text
				
				tabText = sb.ToString();
			}
			else {
				tabText = FileInfo.Name;
			}

			// add modified char
			
			if (ServiceManager.Settings.AsteriskOnTab && ((IEditor) this).Modified) {
				tabText += " *";
			}
			
			base.Text = tabText;
		}
		
		/// <summary>
		/// What PathCompactPathEx does where shlwapi is missing (Mono on Unix): the path fits in
		/// maxSize - 1 characters, its start kept and the folders before the file name replaced by
		/// an ellipsis.
		/// </summary>
		private static string CompactPath(string path, int maxSize) {
			int max = maxSize - 1;
			if (path.Length <= max) {
				return path;
			}
			string tail = "..." + Path.DirectorySeparatorChar + Path.GetFileName(path);
			if (tail.Length >= max) {
				return tail.Substring(tail.Length - max);
			}
			return path.Substring(0, max - tail.Length) + tail;
		}

		/// <summary>
		/// Adds or removes only the trailing " *" without rebuilding the caption: "Program.cs"
		/// becomes "Program.cs *" when modified, and cutting the last two characters restores
		/// "Program.cs" once saved. With asterisks disabled it does nothing, and any existing
		/// marker stays until SetTabText runs.
		/// </summary>
		public void SetModifiedIndicator() {
			if (ServiceManager.Settings.AsteriskOnTab) {
				bool startsWithStar = base.Text.EndsWith(" *");
				if (((IEditor) this).Modified) {
					if (! startsWithStar) {
						base.Text += " *";
					}
				}
				else {
					if (startsWithStar) {
						base.Text = base.Text.Substring(0, base.Text.Length - 2);
					}
				}
			}
		}

		public void TemporarilyHighlight(Color foreColor, Color backColor, TimeSpan time, int offset, int length) {
			// The duration is passed as whole milliseconds, so 1.5 seconds becomes 1500 and any
			// sub-millisecond part is dropped.
			SpanIndicator flash = new DisappearingIndicator("", 0, foreColor, backColor, (int) time.TotalMilliseconds);
			_editor.Document.Indicators.Add(flash, offset, length);
		}
	
		/// <summary>
		/// The span starts at offset itself and takes the length of the token there, so callers
		/// pass a token's start offset to cover exactly that word.
		/// </summary>
		public void TemporarilyHighlightWord(Color foreColor, Color backColor, TimeSpan time, int offset) {
			Token token = _editor.Document.Tokens.GetTokenAtOffset(offset);
			TemporarilyHighlight(foreColor, backColor, time, offset, token.Length);
		}
		
		public int GetOffset(int line, int character) {
			return _editor.Document.PositionToOffset(new Position(line, character));
		}
		
		/// <summary>
		/// Removes every indicator in the document, bookmarks included, not only error markers.
		/// </summary>
		public void ClearErrors() {
			_editor.Document.Indicators.Clear();
			_indicatorText.Clear();
		}

		/// <summary>
		/// Shows the members of a type named to the left of the caret. If no loaded type matches,
		/// it shows the namespace entries IntelliSenseUtil knows for that name instead. A language
		/// alias is swapped for its real type name first.
		/// </summary>
		private void ShowMemberList() {
			string tn = GetTypeName();
			if (tn == null) {
				return;
			}

			// clear list
			
			IntelliPromptMemberList mlist = _editor.IntelliPrompt.MemberList;
			mlist.Clear();
			mlist.Sorted = false;

			// handle alias
			
			string alias = _language.AliasProvider.GetAlias(tn);
			tn = (alias == null) ? tn : alias;

			// get type
			
			Type type = ResolveType(tn);
			
			if (type != null) {
				
				ArrayList names = new ArrayList();
				// Only static public members are gathered, so instance members never appear in
				// this list.
				ArrayList members = new ArrayList(GetStaticPublicMethodsAndPropertiesForType(type));
				ArrayList items = new ArrayList(members.Count);

				// Sorting happens before de-duplication, so for an overloaded name the member kept
				// is the first in MemberInfoComparer order, and each name appears once.
				members.Sort(new MemberInfoComparer());
				
				bool showProperties = Language.SupportsProperties;
				foreach (MemberInfo memberInfo in members) {
					string name = memberInfo.Name;
					
					if (! names.Contains(name)) {
						
						int image = -1;
						
						// When the language has properties, special-name methods such as get_ and
						// set_ accessors are hidden and properties are shown. Otherwise properties
						// are hidden and the accessor methods appear as ordinary methods. Fields
						// are listed in both cases, and any other member kind is skipped.
						if (memberInfo is MethodInfo) {
							if (((MethodInfo) memberInfo).IsSpecialName) {
								if (showProperties) {
									continue;
								}
							}
							image = 15;
						}
						else if (memberInfo is PropertyInfo) {
							if (showProperties) {
								image = 19;
							}
							else {
								continue;
							}
						}
						else if (memberInfo is FieldInfo) {
							image = 11;
						}
						else {
							continue;
						}
						
						items.Add(new IntelliPromptMemberListItem(name, image));
						names.Add(name);
					}
				}
				foreach (IntelliPromptMemberListItem item in items) {
					mlist.Add(item);
				}
				// The list is sorted once, just before showing, and is never shown empty.
				if (mlist.Count > 0) {
					mlist.Sorted = true;
					mlist.Show();
				}
			}
			else {
				// see if we want to do IntelliSense

				XmlNodeList list = IntelliSenseUtil.GetNamespaceItems(tn, _language.CaseSensitive);
				// Null means no namespace data matched. Each element's type attribute picks its
				// icon index, and an unrecognised type gets -1.
				if (list != null) {

					// build dynamic list
					
					foreach (XmlElement element in list) {
						int image = -1;
						switch (element.GetAttribute("type")) {
							case "class":
								image = 26;
								break;
							case "namespace":
								image = 22;
								break;
							case "enum":
								image = 38;
								break;
							case "value":
								image = 30;
								break;
							case "interface":
								image = 34;
								break;
							default:
								image = -1;
								break;
						}
						mlist.Add(new IntelliPromptMemberListItem(element.GetAttribute("name"), image));
					}
					
					// only show list if items were found
					
					if (mlist.Count > 0) {
						mlist.Sorted = true;
						mlist.Show();
					}
				}
			}
		}

		/// <summary>
		/// Walks tokens backwards from the character before the caret, collecting identifiers and
		/// single periods until any other token appears. The first identifier met becomes right,
		/// and earlier ones are prepended to left. A period is prepended only after left has text,
		/// so a trailing period just before the caret is dropped. For "System.Text.Encoding." this
		/// gives right "Encoding", left "System.Text" and the result "System.Text.Encoding".
		/// </summary>
		private string GetTypeName(out string left, out string right) {
		
			right = null;
			left = null;

			int tagStartOffset = _editor.SelectedView.Selection.EndOffset - 1;
			int index = _editor.Document.Tokens.IndexOf(tagStartOffset);
			TokenStream stream = _editor.Document.GetTokenStream(index);
			int periodCount = 0;
			
			while (stream.Position > 0) {
				Token token = stream.ReadReverse();
				
				string text = _editor.Document.GetTokenText(token);

				switch (token.Key) {
					case "IdentifierToken":
					case "NativeTypeToken":
						if (right == null) {
							right = text;
						}
						else {
							left = text + left;		// concat backward since we're reading backwards
						}
						break;
					case "PunctuationToken":
						if (token.Length == 1 && text == ".") {
							if (left != null) {
								left = text + left;
							}
							periodCount ++;
							break;
						}
						else {
							// Setting Position to 0 ends the loop, so a multi-character
							// punctuation token or any other token kind marks the start of the
							// name.
							stream.Position = 0;
						}
						break;
					
					default:
						stream.Position = 0;
						break;
				}
			}
			
			// handle

			if (right == null) {
				// No identifier was found, for example when the caret follows a bare period.
				return null;
			}
			else if (left == null) {
				return right;
			}
			else {
				return left + '.' + right;
			}
		}

		private string GetTypeName() {
			string left;
			string right;
			return GetTypeName(out left, out right);
		}
		
		#region Parameter Info

		/// <summary>
		/// Handles two cases. If the whole name resolves to a type, its constructors are listed as
		/// "TypeName(...)". Otherwise left must resolve to a type and right is taken as a static
		/// method name, so "Math.Max" lists every static public Max overload, for example "Int32
		/// Math.Max(Int32 val1, Int32 val2)", one tip entry per overload.
		/// </summary>
		private void ShowParameterInfo() {
			string left;
			string right;
			string tn = GetTypeName(out left, out right);
			if (tn == null) {
				return;
			}

			bool staticType = false;
			
			Type type = ResolveType(tn);
			if (type != null) {
				staticType = true;
			}
			else {
				// use left
				if (left == null || left == "") {
					// A single unresolved name with nothing to its left has no type to search.
					return;			// nothing more to do				
				}
				type = ResolveType(left);
			}

			if (type != null) {
				string methodName = right;

				// get either constructors or static public methods
				
				MethodBase[] methodBases;
				if (staticType) {
					methodBases = type.GetConstructors();
				}
				else {
					methodBases = GetStaticPublicMethods(type, methodName);
				}
				
				// get cursor position
				
				int offset = _editor.SelectedView.Selection.EndOffset;
				
				// clear existing info
				
				_editor.IntelliPrompt.InfoTip.Info.Clear();

				// build list of method signatures
				
				foreach (MethodBase method in methodBases) {
					
					StringBuilder sb = new StringBuilder();
					if (staticType) {
						sb.Append(method.DeclaringType.Name);
					}
					else {
						// left is written exactly as typed, so a name found through an import
						// keeps its typed form in the signature.
						sb.Append(((MethodInfo) method).ReturnType.Name + " ").Append(left).Append(".").Append(method.Name);
					}

					// construct a string with parameters
					
					sb.Append("(");
					
					ParameterInfo[] ps = method.GetParameters();
					
					for (int j = 0; j < ps.Length; j++) {
						ParameterInfo p = ps[j];
						sb.Append(p.ParameterType.Name + " " + p.Name);
						if (j < ps.Length - 1) {
							sb.Append(", ");
						}
					}
					
					sb.Append(")");
					
					// show more information about methods
					
					if (ServiceManager.Settings.ShowMethodInformation) {
						
						// Only the first summary/para and the param elements are used. Line breaks
						// and double spaces are stripped from the summary, and each parameter
						// follows on its own line with its name in bold.
						XmlElement element = IntelliSenseUtil.GetXmlDocElement(method);
						if (element != null) {
							XmlNode summary = element.SelectSingleNode("summary/para");
							if (summary != null) {
								sb.Append("<br/>" + summary.InnerText.Replace("\r", "").Replace("\n", "").Replace("  ", "").TrimStart());
							}
							XmlNodeList list = element.SelectNodes("param");
							if (list.Count > 0) {
								sb.Append("<br/>");
								foreach (XmlNode param in list) {
									sb.AppendFormat("<br/><b>{0}</b>: {1}", param.Attributes["name"].Value, param.InnerText);
								}
							}
						}
					}

					// add info tip
					
					_editor.IntelliPrompt.InfoTip.Info.Add(sb.ToString());
				}

				// show the info tip
				
				if (methodBases.Length > 0) {
					_editor.IntelliPrompt.InfoTip.Show(offset - 10);
				}
			}
		}
		#endregion

		private MemberInfo[] GetStaticPublicMethodsAndPropertiesForType(Type type) {
			return type.GetMembers(BindingFlags.Static | BindingFlags.Public);
		}

		/// <summary>
		/// Matches by exact name, lower-casing both sides when the language is case-insensitive, so
		/// "writeline" finds every WriteLine overload.
		/// </summary>
		private MethodInfo[] GetStaticPublicMethods(Type type, string methodName) {
			ArrayList list = new ArrayList();

			foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public)) {
				string name = (Language.CaseSensitive) ? method.Name : method.Name.ToLower();
						
				if (! Language.CaseSensitive) {
					methodName = methodName.ToLower();
				}
						
				if (name == methodName) {
					list.Add(method);
				}
			}
			return (MethodInfo[]) list.ToArray(typeof(MethodInfo));
		}

		#region ResolveType Methods

		/// <summary>
		/// Tries the name as written first, then each import prefix found in the current text, and
		/// stops at the first match. For "StringBuilder", with System.Text among the imports
		/// CodeUtil.GetImports returns, the second step finds System.Text.StringBuilder. Only
		/// assemblies already loaded into the application domain are searched.
		/// </summary>
		private Type ResolveType(string name) {
			Type type = GetTypeFromAllAssemblies(name);
			
			// try to use imports

			if (type == null) {
				string[] imports = CodeUtil.GetImports(_editor.Text, Language);
				foreach (string import in imports) {
					string newName = import + '.' + name;
					type = GetTypeFromAllAssemblies(newName);
					if (type != null) {
						break;
					}
				}
			}
			return type;
		}
		
		private Type GetTypeFromAllAssemblies(string name) {
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies()) {
				// The third argument ignores case when the language is case-insensitive; a lookup
				// that fails returns null instead of throwing.
				Type type = asm.GetType(name, false, ((! Language.CaseSensitive)));	// important to not throw exception on error
				if (type != null) {
					return type;
				}
			}
			return null;
		}
		#endregion

		#endregion

		#region IEditor Members
		
		bool IEditor.Close() {
			return ServiceManager.EditorContainer.Close(this);
		}

		void IEditor.CommentSelection() {
			_editor.SelectedView.CommentLines(CommentPrefix);
		}

		void IEditor.UncommentSelection() {
			_editor.SelectedView.UncommentLines(CommentPrefix);
		}

		void IEditor.MakeLowerCase() {
			_editor.SelectedView.ChangeCharacterCasing(CharacterCasing.Lower);
		}
		
		void IEditor.MakeUpperCase() {
			_editor.SelectedView.ChangeCharacterCasing(CharacterCasing.Upper);
		}

		/// <summary>
		/// The copy is inserted at the start of the current line as one undoable insert, so the
		/// line appears twice and a single Undo removes the copy.
		/// </summary>
		void IEditor.DuplicateLine() {
			
			// get the line text
			
			DocumentLine line = _editor.SelectedView.CurrentDocumentLine;
			string text = line.Text + '\n';
			
			// insert the text after the line
			
			_editor.Document.UndoableInsert(DocumentModificationType.InsertBlock, line.StartOffset, 0, text);
		}

		void IEditor.Copy() {
			_editor.SelectedView.CopyToClipboard();
		}
		
		void IEditor.DecreaseIndent() {
			_editor.SelectedView.Outdent();
		}
		
		void IEditor.Cut() {
			_editor.SelectedView.CutToClipboard();
		}

		void IEditor.Delete() {
			_editor.SelectedView.Delete();
		}
		
		public void DeleteHorizontalWhiteSpace() {
			_editor.SelectedView.DeleteHorizontalWhitespace();
		}

		bool IEditor.GoToNextBookmark() {
			// A value of -1 means no bookmark was found, and the caret stays where it is.
			int line = _editor.SelectedView.FindNextLineIndicator("bookmark");
			if (line > -1) {
				_editor.SelectedView.GotoNextLineIndicator("bookmark");
			}
			return (line > -1);
		}
		
		bool IEditor.GoToPreviousBookmark() {
			int line = _editor.SelectedView.FindPreviousLineIndicator("bookmark");
			if (line > -1) {
				_editor.SelectedView.GotoPreviousLineIndicator("bookmark");
			}
			return (line > -1);
		}

		void IEditor.IncreaseIndent() {
			_editor.SelectedView.Indent();
		}
		
		void IEditor.ClearBookmarks() {
			_editor.Document.Indicators.Clear("bookmark");
		}

		void IEditor.Paste() {
			_editor.SelectedView.PasteFromClipboard();
		}
		
		void IEditor.InsertText(string text) {
			_editor.SelectedView.InsertText(text);
		}

		/// <summary>
		/// The first call only starts incremental search; later calls, while it is active, search
		/// again.
		/// </summary>
		public void IncrementalSearch() {
			if (FindReplace.IncrementalSearch.Active) {
				FindReplace.IncrementalSearch.PerformSearch();
			}
			else {
				FindReplace.IncrementalSearch.Active = true;
			}
		}		

		/// <summary>
		/// Each call copies every line's text into a fresh array, so edits made later don't change
		/// an array already returned.
		/// </summary>
		string[] IEditor.Lines {
			get {
				string[] buffer = new string[_editor.Document.Lines.Count];
				for (int i = 0; i < buffer.Length; i ++) {
					buffer[i] = _editor.Document.Lines[i].Text;
				}
				return buffer;
			}
		}

		/// <summary>
		/// Converts the editor's selection into the program's own types, carrying over both offsets
		/// and both line and character positions.
		/// </summary>
		DocumentSelection IEditor.Selection {
			get {
				Selection selection = _editor.SelectedView.Selection;
				DocumentPosition startPosition = new DocumentPosition(selection.StartPosition.Line, selection.StartPosition.Character);
				DocumentPosition endPosition = new DocumentPosition(selection.EndPosition.Line, selection.EndPosition.Character);
				return new DocumentSelection(selection.StartOffset, startPosition, selection.EndOffset, endPosition);
			}
		}
		
		/// <summary>
		/// The position reported is the selection's start.
		/// </summary>
		DocumentPosition IEditor.Position {
			get {
				Selection selection = _editor.SelectedView.Selection;
				return new DocumentPosition(selection.StartPosition.Line, selection.StartPosition.Character);
			}
		}

		void IEditor.Undo() {
			_editor.Document.UndoRedo.Undo();
		}
		
		void IEditor.Redo() {
			_editor.Document.UndoRedo.Redo();
		}

		void IEditor.SelectAll() {
			_editor.SelectedView.Selection.SelectAll();
		}
		
		void IEditor.Print() {
			_editor.PrintSettings.DocumentTitle = FileInfo.Name;
			_editor.Print(true);
		}
		
		string IEditor.SelectedText {
			get {
				return _editor.SelectedView.SelectedText;
			}
			set {
				_editor.SelectedView.SelectedText = value;
			}
		}

		void IEditor.PrintPreview() {
			_editor.PrintSettings.DocumentTitle = FileInfo.Name;
			_editor.PrintPreview();
		}

		/// <summary>
		/// Removes the first line indicator found on that line, of whatever kind, and returns at
		/// once, so the index shift caused by Remove never matters. If none is found, a new
		/// bookmark is added.
		/// </summary>
		void IEditor.ToggleBookmark(int line) {
			
			// try to see if the bookmark already exists
			
			for (int i = 0; i < _editor.Document.Indicators.Count; i ++) {
				Indicator indicator = _editor.Document.Indicators[i];
				if (indicator is LineIndicator) {
					if (((LineIndicator) indicator).LineIndex == line) {
						_editor.Document.Indicators.Remove(indicator);
						return;
					}
				}
			}

			// add new bookmark
			
			_editor.Document.Indicators.Add(new CustomBookmarkIndicator(), line);
		}

		/// <summary>
		/// Nodes are cleared and the mode is set to manual, so no outlining returns until
		/// StartAutomaticOutlining switches it back; the view is then refreshed.
		/// </summary>
		void IEditor.StopOutlining() {
			_editor.Document.Outlining.Clear();
			_editor.Document.Outlining.Mode = OutliningMode.Manual;
			_editor.RefreshOutlining();
		}
		
		/// <summary>
		/// A column below 1 marks the first non-whitespace token from that point, so a line "
		/// return x" reported at column 0 marks "return". The marker then spans the whole token
		/// containing the offset, and the message is stored for the hover tooltip.
		/// </summary>
		void IEditor.AddError(int line, int character, string description, bool warning) {

			// add new error indicator
			
			int offset = GetOffset(line, character);
			if (character < 1) {
				
				// get token stream
				
				TokenStream stream = _editor.Document.GetTokenStream(_editor.Document.Tokens.IndexOf(offset));
				Token token = stream.Read();
				
				// find start of next token that is not whitespace
				
				while (token.IsWhitespace) {
					token = stream.Read();
				}

				offset = token.StartOffset;
			}
			
			// get token that is selected to be marked
			
			Token selectedToken = _editor.Document.Tokens.GetTokenAtOffset(offset);

			SpanIndicator spi;
			if (! warning) {
				spi = new SyntaxErrorIndicator();
			}
			else {
				spi = new CompilerErrorIndicator();
			}
			
			// set token text
			
			_indicatorText[spi] = description;
			_editor.Document.Indicators.Add(spi, selectedToken.StartOffset, selectedToken.Length);
		}
		
		bool IEditor.Modified {
			get {
				return _editor.Document.Modified;
			}
		}

		/// <summary>
		/// Templates always go through SaveAs, so a template is never written back to its own file.
		/// </summary>
		bool IEditor.Save() {
			
			// if in template mode, ask them to save-as first
			
			if (_isTemplate) {
				return ((IEditor) this).SaveAs();
			}
			else {
				return SaveFile(this.FileInfo);
			}
		}

		FileInfo IEditor.FileInfo {
			get {
				return __fileInfo;
			}
		}

		/// <summary>
		/// The same markup is stored both as plain text and as HTML, so targets without HTML
		/// support receive the markup source. Passing true keeps the data on the clipboard after
		/// the program exits.
		/// </summary>
		void IEditor.ExportHtmlToClipboard() {
			string text = _editor.Document.GetTextAsHtml(HtmlExportType.FullHtml, LineEndStyle.CrLf);
			IDataObject dataObject = new DataObject();
			dataObject.SetData(DataFormats.Text, text);
			dataObject.SetData(DataFormats.Html, text);
			Clipboard.SetDataObject(dataObject, true);
		}
		
		void IEditor.ExportHtmlToFile(FileInfo file) {
			_editor.Document.SaveFileAsHtml(file.FullName, HtmlExportType.FullHtml, LineEndStyle.CrLf);
		}
		
		/// <summary>
		/// Same pattern as the HTML export, in RTF and using the editor's current font.
		/// </summary>
		void IEditor.ExportRtfToClipboard() {
			string text = _editor.Document.GetTextAsRtf(_editor.Font, LineEndStyle.CrLf);
			IDataObject dataObject = new DataObject();
			dataObject.SetData(DataFormats.Text, text);
			dataObject.SetData(DataFormats.Rtf, text);
			Clipboard.SetDataObject(dataObject, true);
		}
		
		/// <summary>
		/// Selects from offset up to offset plus length; when requested, collapsed outlining over
		/// that range is expanded so the selection can be seen.
		/// </summary>
		void IEditor.Select(int offset, int length, bool ensureVisible) {
			Selection selection = _editor.SelectedView.Selection;
			selection.StartOffset = offset;
			selection.EndOffset = offset + length;

			// force make visible
			
			if (ensureVisible) {
				_editor.Document.Outlining.EnsureVisible(offset, offset + length);
			}
		}
		
		void IEditor.SaveAsRtf(string filename) {
			_editor.Document.SaveFileAsRtf(filename, _editor.Font, LineEndStyle.CrLf);
		}

		bool IEditor.CanPaste {
			get {
				return _editor.SelectedView.CanPaste;
			}
		}
		
		public bool CanRedo {
			get {
				return _editor.Document.UndoRedo.CanRedo;
			}
		}
		
		public bool CanUndo {
			get {
				return _editor.Document.UndoRedo.CanUndo;
			}
		}
		
		bool IEditor.IsTemplate {
			get {
				return _isTemplate;
			}
			set {
				_isTemplate = value;
			}
		}

		string IEditor.Text {
			get {
				return _editor.Text;
			}
		}

		void IEditor.ScrollToCaret() {
			_editor.SelectedView.ScrollToCaret();
		}

		void IEditor.StartAutomaticOutlining() {
			_editor.Document.Outlining.Mode = OutliningMode.Automatic;
		}
		
		/// <summary>
		/// Makes one decision from a reference node and applies it to the whole tree. The first
		/// top-level node sets the default, overridden by the node containing the caret or, failing
		/// that, the node just before it. An expanded reference node collapses everything and a
		/// collapsed one expands everything. With no nodes at all it collapses, which changes
		/// nothing.
		/// </summary>
		void IEditor.ToggleAllOutlining() {
			bool expand = true;
			
			// see if the root node has expanded nodes

			if (_editor.Document.Outlining.RootNode.Count > 0) {
				expand = _editor.Document.Outlining.RootNode[0].Expanded;
			}

			// try to get the node that the caret is located in
			
			OutliningNode currentNode = _editor.Document.Outlining.RootNode.FindNodeRecursive(_editor.Caret.Offset);
			if (currentNode != null) {
				expand = currentNode.Expanded;
			}
			else if (_editor.Caret.Offset > 0) {
				currentNode = _editor.Document.Outlining.RootNode.FindNodeRecursive(_editor.Caret.Offset - 1);
				if (currentNode != null) {
					expand = currentNode.Expanded;
				}
			}
			
			// toggle everything
			
			if (expand) {
				_editor.Document.Outlining.RootNode.CollapseDescendants();
			}
			else {
				_editor.Document.Outlining.RootNode.ExpandDescendants();
			}
		}
		
		/// <summary>
		/// Uses the same caret and caret-minus-one lookup as ToggleAllOutlining, but toggles only
		/// the node found.
		/// </summary>
		void IEditor.ToggleOutliningExpansion() {
			OutliningNode currentNode = _editor.Document.Outlining.RootNode.FindNodeRecursive(_editor.Caret.Offset);
			if (currentNode != null) {
				currentNode.ToggleExpansion();
			}
			else if (_editor.Caret.Offset > 0) {
				currentNode = _editor.Document.Outlining.RootNode.FindNodeRecursive(_editor.Caret.Offset - 1);
				if (currentNode != null) {
					currentNode.ToggleExpansion();
				}
			}
		}
		#endregion
		
		#region EventRaiser Methods

		private void TextBox_DocumentModifiedChanged(object sender, EventArgs e) {
			SetModifiedIndicator();
		}
		
		/// <summary>
		/// Runs while a language loads and hands it the semantic parser from _language; a parser
		/// that is not a SemanticParser becomes null.
		/// </summary>
		private void TextBox_SyntaxLanguageLoading(object sender, SyntaxLanguageEventArgs e) {
			e.Language.SemanticParser = _language.SemanticParser as SemanticParser;
		}
		
		#endregion

		#region Helper Methods

		private void SetBraceMatching() {
			_editor.BracketHighlightingVisible = ServiceManager.Settings.EnableBraceMatching;
		}

		private void SetConvertTabsToSpaces() {
			_editor.ConvertTabsToSpaces = ServiceManager.Settings.ConvertTabsToSpaces;
		}
		
		private void SetSpacesPerTab() {
			_editor.Document.SpacesInTab = ServiceManager.Settings.SpacesPerTab;
		}

		/// <summary>
		/// An invalid size such as zero makes the Font constructor throw; the message is shown and
		/// the previous font stays.
		/// </summary>
		private void SetEditorFont() {

			// get user settings
			
			Settings s = ServiceManager.Settings;
			
			// set font properties
			
			try {
				Font newFont = new Font(s.EditorFontName, s.EditorFontSize);
				_editor.Font = newFont;
			}
			catch (Exception e) {
				string message = string.Format("An error occurred while creating the font '{0}':\n\n{1}", s.EditorFontName, e.Message);
				MessageBox.Show(message, "Font Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		private void SetLineNumberMarginVisibility() {
			_editor.LineNumberMarginVisible = ServiceManager.Settings.ShowLineNumbers;
		}

		private void SetWhitespaceVisibility() {
			bool whitespaceVisible = ServiceManager.Settings.WhitespaceVisible;
			this._editor.WhitespaceSpacesVisible = whitespaceVisible;
			this._editor.WhitespaceTabsVisible = whitespaceVisible;
			this._editor.WhitespaceLineEndsVisible = whitespaceVisible;
		}
		
		/// <summary>
		/// Property names must match a SettingName member or Enum.Parse throws, and settings not
		/// listed here are ignored. Both caption settings rebuild the whole caption through
		/// SetTabText.
		/// </summary>
		private void HandleChangedSetting(string name) {
			SettingName settingName = (SettingName) Enum.Parse(typeof(SettingName), name);
			switch (settingName) {
				case SettingName.ShowLineNumbers:
					SetLineNumberMarginVisibility();
					break;
				case SettingName.AsteriskOnTab:
					SetTabText();
					break;
				case SettingName.ConvertTabsToSpaces:
					SetConvertTabsToSpaces();
					break;
				case SettingName.EnableBraceMatching:
					SetBraceMatching();
					break;
				case SettingName.WhitespaceVisible:
					SetWhitespaceVisibility();
					break;
				case SettingName.EditorFontName:
				case SettingName.EditorFontSize:
					SetEditorFont();
					break;
				case SettingName.ShowPathOnTab:
					SetTabText();
					break;
				case SettingName.SpacesPerTab:
					SetSpacesPerTab();
					break;
			}
		}
		#endregion
		
		#region Editor Event Handlers
		
		/// <summary>
		/// Trigger keys come from the loaded language definition, and unknown keys are ignored.
		/// </summary>
		private void Editor_Trigger(object sender, TriggerEventArgs e) {
			
			// handle trigger
			
			switch (e.Trigger.Key) {
				case "MemberListTrigger":
					ShowMemberList();																// shows member list
					break;
				case "ParameterInfoTrigger":
					ShowParameterInfo();															// shows parameter info
					break;
				case "ParameterCloseTrigger":
					if (_editor.IntelliPrompt.InfoTip.Visible) {
						_editor.IntelliPrompt.InfoTip.Hide();
					}
					break;
			}
		}

		private void Editor_SelectionChanged(object sender, SelectionEventArgs e) {
			if (SelectionChanged != null) {
				SelectionChanged(this, EventArgs.Empty);
			}
		}
		
		#endregion

		/// <summary>
		/// Clicking the indicator margin adds a bookmark on that line, or removes whatever line
		/// indicator is already there.
		/// </summary>
		private void Editor_IndicatorMarginClick(object sender, IndicatorMarginClickEventArgs e) {
			((IEditor) this).ToggleBookmark(e.LineIndex);
		}
	}
}
