/*
 * Hosts one code document in a tab: an editor control whose display options follow the shared
 * Settings instance through its change events, and which are unsubscribed on dispose. Compiler
 * errors and warnings arrive through DrawWaveLine, are drawn in the editor and recorded in
 * _waveLines so hover tooltips can show their text; editing a line clears its marks. Member
 * completion and signature prompts resolve the dotted name left of the caret through reflection
 * over loaded assemblies, retrying with each import of the file, and fall back to an XML
 * catalogue. A Ctrl+K chord sends the next key to the comment and uncomment commands.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using System.Reflection;
using Syncfusion.Windows.Forms.Edit;
using qualenex.Win32;
using qualenex.Win32.Api;
using qualenex.SnippetCompiler.IntelliSense;
using qualenex.SnippetCompiler.AliasProviders;

namespace qualenex.SnippetCompiler
{
	/// <summary>
	/// A TabPage with an embedded EditControl
	/// </summary>
	public class CodeTabPage : Windows.Forms.Themed.ThemedTabPage
	{
		public EditControl TextBox = new EditControl();
		public bool IsTemplate = true;
		private Settings _settings = Settings.Instance;
		private string _filename = "";
		/// <summary>
		/// Holds the first key of a pending chord, or 0 when no chord is under way; TextBox_KeyDown
		/// checks it before anything else.
		/// </summary>
		private Keys _lastCommandKeyPressed = 0;
		private bool _handlingKeystrokes = false;
		private CompilerType _fileType;
		/// <summary>
		/// Records each drawn wave line together with its description. The editor only draws the
		/// lines, so tooltips and removals look the text up here.
		/// </summary>
		private WaveLineCollection _waveLines = new WaveLineCollection();
		/// <summary>
		/// The editor's own menu, saved after FixContextMenu so that HandlingKeystrokes can detach
		/// it and later restore it.
		/// </summary>
		private ContextMenu _textBoxContextMenu;

		//Static constants for fast member comparison
		private static ArrayList _alphaNumericChars = new ArrayList();
		private static ArrayList _typeNameChars = new ArrayList();

		/// <summary>
		/// Shared by every page. Its image order must match the MemberType enum, whose values are
		/// used as image indexes.
		/// </summary>
		static private ImageList _memberTypeImageList = new ImageList();
		
		/// <summary>
		/// Builds the image list in MemberType order and fills the two character sets once for all
		/// pages.
		/// </summary>
		static CodeTabPage()
		{
			//Initialize the imageList
			string[] memberTypes = new string[] {"PublicMethod.bmp", "PublicProperty.bmp", "PublicField.bmp", "Namespace.bmp", "Class.bmp", "Enum.bmp", "ValueType.bmp", "Interface.bmp"};
			foreach(string m in memberTypes)
			{
				_memberTypeImageList.Images.Add(Images.GetImage(m));
			}

			//_alphaNumericChars
			for (int i=48; i<=57; i++)
			{
				// Codes 48 to 57 are the ASCII digits; the next two loops add the upper-case and
				// lower-case ASCII letters, so underscore is not counted as alphanumeric.
				_alphaNumericChars.Add((char) i);
			}
			for (int i=65; i<=90; i++)
			{
				_alphaNumericChars.Add((char) i);
			}
			for (int i=97; i<=122; i++)
			{
				_alphaNumericChars.Add((char) i);
			}

			//_typeNameChars
			_typeNameChars.AddRange(_alphaNumericChars);
			// Type names also allow dots and underscores, so GetTypeNameStartChar can walk back
			// over a qualified name such as System.IO.
			_typeNameChars.Add('.');
			_typeNameChars.Add('_');
		}

		/// <summary>
		/// Editor options are read from Settings once here; the matching change handlers keep them
		/// in step afterwards.
		/// </summary>
		public CodeTabPage()
		{
			Size = new Size(100, 100);

			//Add the EditControl and initialize
			TextBox.Location = new Point(8, 8);
			TextBox.Size = new Size(84, 84);
			TextBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
			TextBox.StatusBarVisible = false;
			TextBox.LineNumberMarginVisible = _settings.ShowLineNumbers;
			TextBox.IndicatorMarginVisible = false;
			TextBox.OutliningEnabled = _settings.EnableFolding;
			TextBox.BraceMatchingEnabled = _settings.EnableBraceMatching;
			TextBox.WhiteSpaceVisible = _settings.ShowWhiteSpace;
			TextBox.KeepTabs = !_settings.InsertSpacesForTabs;
			TextBox.ContextPromptEnabled = _settings.EnableMethodSignature;
			TextBox.ContextChoiceEnabled = _settings.EnableMemberCompletion;

			//Hook imp events
			TextBox.KeyDown += new KeyEventHandler(TextBox_KeyDown);
			TextBox.ModifiedChanged += new EventHandler(TextBox_ModifiedChanged);
			TextBox.ContextChoicePopup += new ContextChoicePopupEventHandler(TextBox_ContextChoicePopup);
			TextBox.ContextPromptPopup += new ContextPromptPopupEventHandler(TextBox_ContextPromptPopup);
			TextBox.ContextTooltipPopup += new ContextTooltipPopupEventHandler(TextBox_ContextTooltipPopup);
			TextBox.ContentChanged += new ContentChangedEventHandler(TextBox_ContentChanged);

			//Fix up the context menu
			FixContextMenu();

			// Must come after FixContextMenu so the saved menu already has its items hidden.
			_textBoxContextMenu = TextBox.ContextMenu;

			//Hook settings events
			_settings.ShowLineNumbersChanged += new EventHandler(Settings_ShowLineNumbersChanged);
			_settings.EnableFoldingChanged += new EventHandler(Settings_EnableFoldingChanged);
			_settings.EditorFontChanged += new EventHandler(Settings_EditorFontChanged);
			_settings.ShowPathOnTabChanged += new EventHandler(Settings_ShowPathOnTabChanged);
			_settings.EnableBraceMatchingChanged += new EventHandler(Settings_EnableBraceMatchingChanged);
			_settings.ShowWhiteSpaceChanged += new EventHandler(Settings_ShowWhiteSpaceChanged);
			_settings.InsertSpacesForTabsChanged += new EventHandler(Settings_InsertSpacesForTabsChanged);
			_settings.AsteriskOnTabChanged += new EventHandler(Settings_AsteriskOnTabChanged);
			_settings.EnableMethodSignatureChanged += new EventHandler(Settings_EnableMethodSignatureChanged);
			_settings.EnableMemberCompletionChanged += new EventHandler(Settings_EnableMemberCompletionChanged);

			SetFont();
			Controls.Add(TextBox);

		}

		/// <summary>
		/// Parent must be a TabControl; with no parent the getter throws.
		/// </summary>
		public int Index
		{
			get
			{
				return ((TabControl) Parent).TabPages.IndexOf(this);
			}
		}

		/// <summary>
		/// While a chord is pending the editor's context menu is detached; setting this to false
		/// puts the saved menu back.
		/// </summary>
		public bool HandlingKeystrokes
		{
			get
			{
				return _handlingKeystrokes;
			}
			set
			{
				_handlingKeystrokes = value;
				TextBox.ContextMenu = (_handlingKeystrokes ? null : _textBoxContextMenu);
			}
		}

		#region Context Menu Stuff
		private void FixContextMenu()
		{
			TextBox.FileMenu.Visible = false;
			TextBox.FileMenu.Enabled = false;

			TextBox.ContextMenu.MenuItems[1].Visible = false; //file menu
			TextBox.EditMenu.MenuItems[14].Shortcut = 0; //Select All
			TextBox.EditMenu.MenuItems[8].Visible = false; //Find In Files
			TextBox.EditMenu.MenuItems[8].Enabled = false;
			TextBox.EditMenu.MenuItems[8].Text = "asfsdf";
			TextBox.EditMenu.MenuItems[9].Visible = false; //Find In Files
			TextBox.EditMenu.MenuItems[9].Enabled = false;
			TextBox.EditMenu.MenuItems[9].Text = "asfsdf";

			TextBox.BookmarkMenu.Visible = false;

			TextBox.ContextMenu.MenuItems[7].Visible = false; //BeginReverseGesture
			TextBox.ContextMenu.MenuItems[8].Visible = false; //EndReverseGesture
		}
		#endregion

		/// <summary>
		/// Also read by GetStaticPublicMethods and GetTypeFromAllAssemblies to choose
		/// case-insensitive matching for VB. After the syntax definition is swapped, KeepTabs is
		/// applied again so the tab preference stays set.
		/// </summary>
		public CompilerType FileType
		{
			get
			{
				return _fileType;
			}
			set
			{
				_fileType = value;
				TextBox.SettingFile = SyntaxHighlightingUtil.GetDefinition(value);
				TextBox.KeepTabs = !_settings.InsertSpacesForTabs;
			}
		}

		/// <summary>
		/// Updates the editor's current file and the tab caption; an empty name gives the caption
		/// "Default".
		/// </summary>
		public string Filename
		{
			get
			{
				return _filename;
			}
			set
			{
				_filename = value;
				TextBox.CurrentFile = value;
				SetTabText();
			}
		}

		/// <summary>
		/// The setter discards every value, so the caption changes only when SetTabText writes
		/// base.Text.
		/// </summary>
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				//I am THE ONLY one who can set the Tab's text.
			}
		}

		/// <summary>
		/// Settings is a shared instance that outlives pages. Removing the handlers stops it from
		/// keeping disposed pages alive and calling into their editors. A freshly made delegate
		/// removes the earlier one because delegates compare by target and method.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);
			_settings.ShowLineNumbersChanged -= new EventHandler(Settings_ShowLineNumbersChanged);
			_settings.EnableFoldingChanged -= new EventHandler(Settings_EnableFoldingChanged);
			_settings.EditorFontChanged -= new EventHandler(Settings_EditorFontChanged);
			_settings.ShowPathOnTabChanged -= new EventHandler(Settings_ShowPathOnTabChanged);
			_settings.EnableBraceMatchingChanged -= new EventHandler(Settings_EnableBraceMatchingChanged);
			_settings.ShowWhiteSpaceChanged -= new EventHandler(Settings_ShowWhiteSpaceChanged);
			_settings.InsertSpacesForTabsChanged -= new EventHandler(Settings_InsertSpacesForTabsChanged);
			_settings.AsteriskOnTabChanged -= new EventHandler(Settings_AsteriskOnTabChanged);
			_settings.EnableMethodSignatureChanged -= new EventHandler(Settings_EnableMethodSignatureChanged);
			_settings.EnableMemberCompletionChanged -= new EventHandler(Settings_EnableMemberCompletionChanged);
		}

		/// <summary>
		/// The caption is either the path shortened to ShowPathOnTabLength characters by
		/// PathCompactPathEx or the bare file name. It gets " *" appended when AsteriskOnTab is on
		/// and the editor is modified.
		/// </summary>
		public void SetTabText()
		{
			if (Filename == "")
			{
				base.Text = "Default";
				return;
			}

			string filename;
			if (_settings.ShowPathOnTab)
			{
				int count = Settings.Instance.ShowPathOnTabLength;
				// The buffer holds count characters plus the terminating null.
				StringBuilder pathText = new StringBuilder(count + 1);
				ShlwApi.PathCompactPathEx(pathText, _filename, (uint)count, 0);
				filename = pathText.ToString();
			}
			else
			{
				FileInfo fi = new FileInfo(_filename);
				filename = fi.Name;
			}

			if (_settings.AsteriskOnTab && TextBox.Modified)
			{
				filename += " *";
			}

			base.Text  = filename;
		}

		public void SetSelection(int line, int @char)
		{
			int col = TextBox.GetColumnFromChar(line, @char);
			TextBox.GoToLineColumn(new EditLocation(line, col));
		}


		#region Settings Event Handlers

		private void Settings_EditorFontChanged(object sender, EventArgs e)
		{
			SetFont();
		}

		private void SetFont()
		{
			TextBox.Font = new Font(Settings.Instance.EditorFontName, Settings.Instance.EditorFontSize);
		}

		#endregion

		/// <summary>
		/// X is the column and Y the line, both as the editor reports them.
		/// </summary>
		public Point CursorPosition
		{
			get
			{
				return new Point(TextBox.CurrentColumn, TextBox.CurrentLine);
			}
		}

		public void DrawWaveLine(int line, int @char, string description, bool warning)
		{
			@char = (@char == 0 ? 1 : @char);

			//figure out the range of realistic values that can be wavelined
			string lineText = TextBox.Lines[line - 1];

			//Find the first alpha char at or before @char
			int startIndex = GetFirstAlphaNumericChar(lineText, @char - 1);

			//Find the first non alpha char after startIndex
			int endIndex = GetFirstNonAlphaNumericChar(lineText, startIndex);

			// Stores 0-based indexes here; the editor call below takes 1-based columns, hence the
			// +1.
			_waveLines.Add(new WaveLineInfo(line, startIndex, endIndex, description));
			string color = warning ? "Wave Line Blue" : "Wave Line Red";
			TextBox.AddWaveLine(line, startIndex + 1, line, endIndex + 1, color);
		}

		/// <summary>
		/// Widens the range to whole lines for the editor, so every mark on an edited line goes,
		/// and _waveLines drops its entries for the same lines. Any exception thrown here is
		/// ignored, so content-change handling carries on.
		/// </summary>
		private void RemoveWaveLines(EditLocationRange range)
		{
			try
			{
				EditLocationRange fullRange = new EditLocationRange(range);
				fullRange.Start.C = 1;
				fullRange.End.C = TextBox.GetLineLengthPlusOne(fullRange.End.L);

				TextBox.RemoveWaveLines(fullRange);
				_waveLines.RemoveWaveLines(range.Start.L, range.End.L);
				TextBox.RedrawLines(range.Start.L, range.End.L);
			}
			catch
			{
			}
		}

		public void ClearErrors()
		{
			TextBox.RemoveWaveLines(new EditLocationRange(1, 1, TextBox.Lines.Length, TextBox.GetLineLengthPlusOne(TextBox.Lines.Length)));
			_waveLines.Clear();
		}

		/// <summary>
		/// Scans from startIndex for the first non-alphanumeric character, stopping before the last
		/// character of text. If none is found, or the first one is at startIndex itself, the
		/// result is text.Length, so the mark runs to the end of the line.
		/// </summary>
		private int GetFirstNonAlphaNumericChar(string text, int startIndex)
		{
			int returnValue = startIndex;
			for (int i=startIndex; i<text.Length - 1; i++)
			{
				if (!_alphaNumericChars.Contains(text[i]))
				{
					returnValue = i;
					break;
				}
			}

			if(returnValue == startIndex)
			{
				returnValue = text.Length;
			}
			return returnValue;
		}

		/// <summary>
		/// Returns the index of the first alphanumeric character at or after startIndex. If none is
		/// found before the last character, it returns startIndex itself.
		/// </summary>
		private int GetFirstAlphaNumericChar(string text, int startIndex)
		{
			int returnValue = startIndex;
			for (int i=startIndex; i<text.Length - 1; i++)
			{
				if (_alphaNumericChars.Contains(text[i]))
				{
					returnValue = i;
					break;
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Walks left from startIndex - 1 over type-name characters. It returns the 1-based column
		/// just after the first character that is not one, or 1 if the run reaches the start of the
		/// line. For "x = System.IO" with startIndex 13, it stops at the space at index 3 and
		/// returns 5, the column of 'S'.
		/// </summary>
		private int GetTypeNameStartChar(string line, int startIndex)
		{
			for (int i=startIndex - 1; i>=0; i--)
			{
				if (!_typeNameChars.Contains(line[i]))
				{
					return i + 2;
				}
			}
			return 1;
		}

		#region Nasty Big Event Handlers

		private void Settings_ShowLineNumbersChanged(object sender, EventArgs e)
		{
			TextBox.LineNumberMarginVisible = _settings.ShowLineNumbers;
		}

		private void Settings_EnableFoldingChanged(object sender, EventArgs e)
		{
			TextBox.OutliningEnabled = _settings.EnableFolding;
		}

		private void Settings_ShowPathOnTabChanged(object sender, EventArgs e)
		{
			SetTabText();
		}

		/// <summary>
		/// Ctrl+K starts a chord: the key is swallowed, remembered and announced in the status bar.
		/// The next key down then goes to HandleChordKeySequence instead of the switch.
		/// </summary>
		private void TextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (_lastCommandKeyPressed == (Keys.Control | Keys.K))
			{
				HandleChordKeySequence(e);
				return;
			}

			switch (e.KeyData)
			{
					//Build Shortcuts
				case Keys.Control | Keys.K:
					e.Handled = true;
					_lastCommandKeyPressed = e.KeyData;
					MainForm.Instance.SetStatusBarText("({0}) was pressed.  Waiting for second key of chord...", _lastCommandKeyPressed.ToString());
					_lastCommandKeyPressed = e.KeyData;
					HandlingKeystrokes = true;
					break;
			}
		}

		/// <summary>
		/// Ctrl+K then Ctrl+C comments, and Ctrl+K then Ctrl+U uncomments, the selected lines, or
		/// the caret line when nothing is selected. Any other second key beeps and reports the
		/// combination. Every path except a bare Ctrl press clears the pending chord and restores
		/// the context menu.
		/// </summary>
		private void HandleChordKeySequence(KeyEventArgs e)
		{
			e.Handled = true;
			switch (_lastCommandKeyPressed)
			{
				case Keys.ControlKey:
				case Keys.Control:
					//Do nothing
					break;
				case Keys.Control | Keys.K:
					switch (e.KeyData)
					{
						case Keys.Control | Keys.C:
							if (TextBox.HasSelection)
							{
								TextBox.CommentLines(TextBox.SelectionLocationRange.Start.L, TextBox.SelectionLocationRange.End.L);
							}
							else
							{
								TextBox.CommentLine(TextBox.CurrentLine);
							}

							e.Handled = true;
							MainForm.Instance.SetStatusBarText("Ready");
							break;
						case Keys.Control | Keys.U:
							if (_lastCommandKeyPressed == (Keys.Control | Keys.K))
							{
								if (TextBox.HasSelection)
								{
									TextBox.UncommentLines(TextBox.SelectionLocationRange.Start.L, TextBox.SelectionLocationRange.End.L);
								}
								else
								{
									TextBox.UncommentLine(TextBox.CurrentLine);
								}
							}

							e.Handled = true;
							MainForm.Instance.SetStatusBarText("Ready");
							break;
						// Pressing Ctrl alone as the second stroke arrives as Control plus
						// ControlKey. Returning here keeps the chord pending until the real second
						// key comes.
						case Keys.Control | Keys.ControlKey:
							return;
						default:
							MainForm.Instance.SetStatusBarText("The key combination ({0}, {1}) is not a command", this._lastCommandKeyPressed, e.KeyData);
							Win32.Sound.Beep(Win32.Sound.BeepType.Default);
							e.Handled = true;
							break;
					}
					break;
			}

			_lastCommandKeyPressed = 0;
			HandlingKeystrokes = false;
		}

		private void Settings_EnableBraceMatchingChanged(object sender, EventArgs e)
		{
			TextBox.BraceMatchingEnabled = _settings.EnableBraceMatching;
		}

		private void Settings_InsertSpacesForTabsChanged(object sender, EventArgs e)
		{
			TextBox.KeepTabs = !_settings.InsertSpacesForTabs;
		}

		private void Settings_ShowWhiteSpaceChanged(object sender, EventArgs e)
		{
			TextBox.WhiteSpaceVisible = _settings.ShowWhiteSpace;
		}

		private void Settings_AsteriskOnTabChanged(object sender, EventArgs e)
		{
			SetTabText();
		}

		private void TextBox_ModifiedChanged(object sender, EventArgs e)
		{
			SetTabText();
		}

		#endregion

		#region Member Helpers
		/// <summary>
		/// Steps two columns back from location to the word there and checks that a "." sits
		/// directly before it. It then returns the word in front of that dot. It returns null when
		/// the word starts at column 1 or no dot precedes it.
		/// </summary>
		private string GetVariableForMember(EditLocation location)
		{
			//Get the word to the left
			EditLocation editLocation = new EditLocation(location);
			editLocation.C -= 2;
			EditLocationRange loc = TextBox.GetWordLocationRange(editLocation);

			if (loc.Start.C == 1)
			{
				return null;
			}

			//Check for a "." immediately to the left
			if (TextBox.GetString(location.L, loc.Start.C - 1, location.L, loc.Start.C) != ".")
			{
				return null;
			}

			//Get the word to the left
			editLocation = loc.Start;
			editLocation.C -= 2;
			EditLocationRange varLocRange = TextBox.GetWordLocationRange(editLocation);
			return TextBox.GetString(varLocRange);

		}
		#endregion

		#region Member Completion for Static Methods
		private void TextBox_ContextChoicePopup(object sender, ContextChoicePopupEventArgs e)
		{
			//Parse the dotted type name to the left of the cursor
			string line = TextBox.GetStringObject(e.Location.L);
			string typeName;
			string nameSpace;
			// e.Location.C is a 1-based column, so C - 2 is the 0-based index of the character
			// just before the caret.
			if(!CodeUtil.ParseDottedName(line, e.Location.C - 2, out nameSpace, out typeName))
			{
				return;
			}

			//Alias the typeName
			typeName = AliasProviderFactory.GetProvider(FileType).GetAlias(typeName);

			// Joins with a dot only when there is a namespace part: "System" and "Console" give
			// "System.Console", while an empty namespace leaves "Console".
			string qualifiedName = string.Format("{0}{1}{2}", nameSpace, (nameSpace != "" ? "." : ""), typeName);

			Type type = ResolveType(qualifiedName);

			if (type != null)
			{
				ArrayList members = new ArrayList();
				ArrayList imageIndexes = new ArrayList();

				e.ItemFont = Font;
				// Members are sorted by MemberInfoComparer and then deduplicated by name, so
				// overloads appear once. Methods with IsSpecialName, such as property accessors,
				// are left out because their property is already listed.
				ArrayList memberInfos = new ArrayList(GetStaticPublicMethodsAndPropertiesForType(type));
				memberInfos.Sort(new MemberInfoComparer());
				foreach (MemberInfo mi in memberInfos)
				{
					if (mi is MethodInfo && !((MethodInfo) mi).IsSpecialName && !members.Contains(mi.Name))
					{
						members.Add(mi.Name);
						imageIndexes.Add(MemberType.PublicMethod);
					}
					else if (mi is PropertyInfo && !members.Contains(mi.Name))
					{
						members.Add(mi.Name);
						imageIndexes.Add(MemberType.PublicProperty);
					}
					else if (mi is FieldInfo && !members.Contains(mi.Name))
					{
						members.Add(mi.Name);
						imageIndexes.Add(MemberType.PublicField);
					}
				}

				if (members.Count > 0)
				{
					e.ItemImageList = _memberTypeImageList;
					// The visible list shows at most 5 rows.
					e.ItemsPerPage = Math.Min(5, members.Count);
					e.Choices = members;
					e.ImageIndexes = imageIndexes;
				}
				else
				{
					e.Choices = null;
				}
			}

			else
			{
				// Names that are not loaded types, such as namespaces, are looked up in the
				// IntelliSense XML. Each child's "type" attribute picks its icon, and unknown
				// kinds get the field icon.
				XmlNodeList children = IntelliSenseUtil.GetChildItems(qualifiedName, true);

				if (children != null)
				{
					ArrayList members = new ArrayList(children.Count);
					ArrayList imageIndexes = new ArrayList(children.Count);
					MemberType imageIndex;
					foreach (XmlElement member in children)
					{
						members.Add(member.GetAttribute("name"));

						//Determine image index
						imageIndex = MemberType.PublicMethod;
						switch (member.GetAttribute("type"))
						{
							case "class":
								imageIndex = MemberType.Class;
								break;
							case "namespace":
								imageIndex = MemberType.Namespace;
								break;
							case "enum":
								imageIndex = MemberType.Enum;
								break;
							case "value":
								imageIndex = MemberType.ValueType;
								break;
							case "interface":
								imageIndex = MemberType.Interface;
								break;
							default:
								imageIndex = MemberType.PublicField;
								break;
						}
						imageIndexes.Add(imageIndex);
					}

					if (members.Count > 0)
					{
						e.ItemImageList = _memberTypeImageList;
						e.ItemsPerPage = Math.Min(5, members.Count);
						e.Choices = members;
						e.ImageIndexes = imageIndexes;
					}
				}
				else
				{
					e.Choices = null;
				}
			}
		}

		/// <summary>
		/// Values double as indexes into _memberTypeImageList, so their order must match the bitmap
		/// list in the static constructor.
		/// </summary>
		private enum MemberType {PublicMethod, PublicProperty, PublicField, Namespace, Class, Enum, ValueType, Interface}
		#endregion

		#region Type Prompting and Info (Docs here too!)
		private void TextBox_ContextPromptPopup(object sender, ContextPromptPopupEventArgs e)
		{
			//We want to determine if they are:
			// 1) Constructing an object of a type
			// 2) Calling the static method of a type

			// THEORY: The event fires when the '(' is typed (which also happens to complete a question)
			// That happens to help my situation a lot since this determines WHICH type of prompting to do

			//Parse the dotted type name to the left of the cursor
			EditLocation location = new EditLocation(e.Location);
			location.C -= 2;
			string line = TextBox.GetStringObject(location.L);
			string nameSpaceOfMember;
			string memberName;
			if(!CodeUtil.ParseDottedName(line, location.C, out nameSpaceOfMember, out memberName))
			{
				return;
			}

			//Are we constructing an instance of a type?
			bool constructing = false;
			// If the whole dotted name is a type, as in "new StringBuilder(" with System.Text
			// imported, its constructors are prompted. Otherwise the part before the last dot must
			// be a type, and its static methods named e.ItemName are prompted, as for "Math.Max("
			// with System imported. A bare name that is not a type gives no prompt.
			string qualifiedName = nameSpaceOfMember + (nameSpaceOfMember == "" ? "" : ".") + memberName;
			Type type = ResolveType(qualifiedName);
			if (type != null)
			{
				constructing = true;
			}
			else if (nameSpaceOfMember == "")
			{
				return;
			}
			else
			{
				type = ResolveType(nameSpaceOfMember);
			}


			//Get the type's methods with that name
			if (type != null)
			{
				ArrayList entries = new ArrayList();
				MethodBase[] methods;
				if (constructing)
				{
					methods = type.GetConstructors();
				}
				else
				{
					methods = GetStaticPublicMethods(type, e.ItemName);
				}

				// Each entry reads "ReturnType Qualifier.Method(ParamType name, ...)" for methods,
				// or "TypeName(ParamType name, ...)" for constructors, with optional documentation
				// lines after it.
				foreach (MethodBase method in methods)
				{
					StringBuilder entry = new StringBuilder();

					//Append returnValue MethodName
					if (constructing)
					{
						entry.Append(method.DeclaringType.Name);
					}
					else
					{
						entry.Append(((MethodInfo) method).ReturnType.Name + " ").Append(nameSpaceOfMember).Append(".")
							.Append(method.Name);
					}
					
					entry.Append("(");

					//Append parameters
					ParameterInfo[] parameters = method.GetParameters();
					for (int i=0; i<parameters.Length; i++)
					{
						ParameterInfo pi = parameters[i];
						entry.Append(pi.ParameterType.Name + " " + pi.Name);
						if (i < parameters.Length - 1)
						{
							entry.Append(", ");
						}
					}
					entry.Append(")");

					//See if we should add method documentation
					if (_settings.ShowMethodInformation)
					{
						//First, the method description
						XmlNode xmlDoc = IntelliSenseUtil.GetXmlDocElement(method);
						if (xmlDoc != null)
						{
							XmlNode summaryNode = xmlDoc.SelectSingleNode("summary/para");
							if (summaryNode != null)
							{
								// Line breaks and double spaces are removed so the first summary
								// paragraph fits on one line.
								entry.Append("\n" + summaryNode.InnerText
									.Replace("\r", "")
									.Replace("\n", "")
									.Replace("  ", "")
									.TrimStart());
							}

							//See if we have any params
							XmlNodeList argNodes = xmlDoc.SelectNodes("param");
							if (argNodes.Count > 0)
							{
								entry.Append("\n");
								foreach (XmlNode child in argNodes)
								{
									// Each parameter is shown as its name on one line and its
									// indented description on the next.
									entry.AppendFormat("\n{0}:\n  {1}", child.Attributes["name"].Value, child.InnerText);
								}
							}
						}
					}

					entries.Add(entry.ToString());				
				}

				if (entries.Count > 0)
				{
					// Prompts are sorted as whole strings, so overloads are ordered by their text.
					entries.Sort();
					e.Prompts = entries;
				}
			}
		}

		/// <summary>
		/// Returns fields and nested types as well as methods and properties, which is why the
		/// caller filters by MemberInfo kind.
		/// </summary>
		private MemberInfo[] GetStaticPublicMethodsAndPropertiesForType(Type type)
		{
			return type.GetMembers(BindingFlags.Public | BindingFlags.Static);
		}

		/// <summary>
		/// VB is case-insensitive, so both names are lower-cased before comparison there; other
		/// languages compare exactly. All overloads with the name are returned.
		/// </summary>
		private MethodInfo[] GetStaticPublicMethods(Type type, string methodName)
		{
			ArrayList methods = new ArrayList();
			string compareTo;

			foreach (MethodInfo mi in type.GetMethods(BindingFlags.Static | BindingFlags.Public))
			{				
				compareTo = (FileType == CompilerType.VB ? mi.Name.ToLower() : mi.Name);
				if (FileType == CompilerType.VB)
				{
					methodName = methodName.ToLower();
				}

				if (compareTo == methodName)
				{
					methods.Add(mi);
				}
			}
			return (MethodInfo[]) methods.ToArray(typeof(MethodInfo));
		}

		/// <summary>
		/// Tries the name as given first, then prefixed by each import of the current text in
		/// order, and the first match wins. For example, "StringBuilder" resolves when
		/// "System.Text" is imported.
		/// </summary>
		private Type ResolveType(string name)
		{
			Type type = GetTypeFromAllAssemblies(name);

			if (type == null)
			{
				string[] imports = CodeUtil.GetImports(TextBox.Lines, FileType);

				foreach (string import in imports)
				{
					string fullName = import + "." + name;
					type = GetTypeFromAllAssemblies(fullName);
					if (type != null)
					{
						break;
					}
				}
			}

			return type;
		}

		/// <summary>
		/// Searches only assemblies already loaded in the app domain, in the order they are
		/// returned. GetType is told not to throw, and it ignores case for VB.
		/// </summary>
		private Type GetTypeFromAllAssemblies(string name)
		{
			Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
			foreach (Assembly a in assemblies)
			{
				Type t = a.GetType(name, false, FileType == CompilerType.VB);
				if (t != null)
				{
					return t;
				}
			}
			return null;
		}

		private void Settings_EnableMethodSignatureChanged(object sender, EventArgs e)
		{
			TextBox.ContextPromptEnabled = _settings.EnableMethodSignature;
		}

		private void Settings_EnableMemberCompletionChanged(object sender, EventArgs e)
		{
			TextBox.ContextChoiceEnabled = _settings.EnableMemberCompletion;
		}
		#endregion

		/// <summary>
		/// Shows the stored description of the error mark under the pointer, if there is one.
		/// </summary>
		private void TextBox_ContextTooltipPopup(object sender, ContextTooltipPopupEventArgs e)
		{
			WaveLineInfo waveLineInfo = _waveLines.GetWaveLineAt(e.Location.L, e.Location.C);
			if (waveLineInfo != null)
			{
				e.ItemTooltip = waveLineInfo.Description;
			}
		}

		/// <summary>
		/// Editing lines drops their error marks, since the last compile result no longer matches
		/// their text.
		/// </summary>
		private void TextBox_ContentChanged(object sender, ContentChangedEventArgs e)
		{
			RemoveWaveLines(e.LocationRange);
		}
	}//eoc

	/// <summary>
	/// Context menu that carries a CodeTabPage in its public TabPage field.
	/// </summary>
	public class CodeTabPageContextMenu : ContextMenu
	{
		public CodeTabPage TabPage;
		public CodeTabPageContextMenu()
		{
		}
	}
}
