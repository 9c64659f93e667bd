/*
 * The Snippet Compiler's editor jobs, each through the program's own commands and
 * CodeTabPage as StartUp joins them; the same fixture and main window as SnippetCompilerTests.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using ActiproSoftware.SyntaxEditor;
using NUnit.Framework;

using qualenex.SnippetCompiler.Commands;
using qualenex.SnippetCompiler.Configuration;
using qualenex.SnippetCompiler.Controls;
using qualenex.SnippetCompiler.Forms;
using qualenex.SnippetCompiler.IntelliSense;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Tests
{
	public partial class SnippetCompilerTests
	{
		#region Editor helpers

		private static SyntaxEditor EditorControl(IEditor editor)
		{
			// The control is held in the editor's private _editor field.
			return Field<SyntaxEditor>(editor, "_editor");
		}

		/// <summary>
		/// Types the text as keystrokes do, so the language's triggers fire.
		/// </summary>
		private static void Type(IEditor editor, string text)
		{
			// Looked up once; each character is passed separately, so a trigger such as the member
			// list after "." fires at that character.
			MethodInfo typeChar = typeof(SyntaxEditor).GetMethod("TypeChar", BindingFlags.Instance | BindingFlags.NonPublic);
			foreach (char c in text)
			{
				typeChar.Invoke(EditorControl(editor), new object[] { c });
			}
		}

		/// <summary>
		/// Handles the next modal form the predicate picks, and gives back the text of a message box
		/// (null when none was handled); asking for the text stops the watch.
		/// </summary>
		private static Func<string> OnDialog(Func<Form, bool> match, Action<Form> handle)
		{
			// Stays null if the handled form has no message box text or if nothing matched before
			// the returned function is called.
			string message = null;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			// A Windows Forms timer ticks on the UI thread through the message loop, so it runs
			// inside a dialog's modal loop while the command waits.
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					// Only modal forms are considered, so the main window and a find form shown
					// non-modally are passed over.
					if (form.Modal && match(form))
					{
						// Stopped before handling so a later tick cannot handle the same form
						// again while it closes.
						timer.Stop();
						// The message box form keeps its text in this private field; other forms
						// give null.
						FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
						message = text == null ? null : (string)text.GetValue(form);
						handle(form);
						// At most one form is handled per watch.
						return;
					}
				}
			};
			timer.Start();
			// Calling the result disposes the timer, so a watch that never matched stops there; it
			// returns whatever the tick stored by then.
			return () => { timer.Dispose(); return message; };
		}

		private static Func<string> AnswerMessage()
		{
			// OK closes the message box, letting the command that showed it return.
			return OnDialog(f => f.GetType().Name == "MessageBoxForm", f => f.DialogResult = DialogResult.OK);
		}

		#endregion

		[Test]
		public void EditCommandsUndoRedoCutCopyPasteDeleteAndSelectAll()
		{
			IEditor editor = OpenSnippet("Edit.cs", "class A {}");
			// Select all, copy, delete: the clipboard now holds "class A {}" and the editor is
			// empty.
			Run<SelectAllCommand>();
			Run<CopyCommand>();
			Run<DeleteCommand>();
			Assert.That(editor.Text, Is.EqualTo(""));
			Run<UndoCommand>();
			Assert.That(editor.Text, Is.EqualTo("class A {}"));
			// Redo applies the delete again.
			Run<RedoCommand>();
			Assert.That(editor.Text, Is.EqualTo(""));
			// The first paste leaves the caret at the end, so the second appends the same text
			// after it.
			Run<PasteCommand>();
			Run<PasteCommand>();
			Assert.That(editor.Text, Is.EqualTo("class A {}class A {}"));

			// Offsets 0 to 4 select "class".
			editor.Select(0, 5, false);
			Run<CutCommand>();
			Assert.That(editor.Text, Is.EqualTo(" A {}class A {}"));
			// Cut puts the removed text on the clipboard.
			Assert.That(Clipboard.GetText(), Is.EqualTo("class"));
		}

		[Test]
		public void FindReplaceIncrementalSearchAndGoToLine()
		{
			IEditor editor = OpenSnippet("Find.cs", "int a = 1;\nint b = a;\nint c = a;\n");
			// Offset 4 is the first line's "a"; FindCommand takes the selection as its search
			// text.
			editor.Select(4, 1, false);
			Run<FindCommand>();
			FindReplaceForm form = Application.OpenForms.OfType<FindReplaceForm>().Single();
			Assert.That(form.FindText, Is.EqualTo("a"));
			Field<Button>(form, "cmdFindNext").PerformClick();
			Assert.That(editor.Selection.StartOffset, Is.EqualTo(19));
			Run<FindNextCommand>();
			Assert.That(editor.Selection.StartOffset, Is.EqualTo(30));

			// The same find form serves replace; Replace changes only the current match at 30.
			Run<ReplaceCommand>();
			Field<TextBox>(form, "txtReplace").Text = "z";
			Field<Button>(form, "cmdReplace").PerformClick();
			Assert.That(editor.Text, Is.EqualTo("int a = 1;\nint b = a;\nint c = z;\n"));
			// The watch starts before the click, because Replace All shows its count in a modal
			// message box and the click returns only after it closes.
			Func<string> message = AnswerMessage();
			Field<Button>(form, "cmdReplaceAll").PerformClick();
			Assert.That(editor.Text, Is.EqualTo("int z = 1;\nint b = z;\nint c = z;\n"));
			Assert.That(message(), Is.EqualTo("2 occurrence(s) replaced."));

			form.FindText = "missing";
			message = AnswerMessage();
			// A search with no match shows a message box, answered by the watch started above.
			Field<Button>(form, "cmdFindNext").PerformClick();
			Assert.That(message(), Is.EqualTo("The specified text was not found."));
			form.Visible = false;

			// Incremental search starts from the caret at 0, so typing "int" matches the first
			// line's.
			editor.Select(0, 0, false);
			Run<IncrementalSearchCommand>();
			Type(editor, "int");
			Assert.That(editor.Selection.StartOffset, Is.EqualTo(0));
			Assert.That(editor.SelectedText, Is.EqualTo("int"));
			Run<IncrementalSearchCommand>();
			Assert.That(editor.Selection.StartOffset, Is.EqualTo(11));
			((CodeTabPage)editor).FindReplace.IncrementalSearch.Active = false;

			// Registered before the command, which shows the dialog modally; the dialog takes 3
			// and the zero-based Position.Line is then 2.
			OnDialog(f => f.Text == "Go To Line", f =>
			{
				f.Controls.OfType<NumericUpDown>().Single().Value = 3;
				f.DialogResult = DialogResult.OK;
			});
			Run<GoToLineCommand>();
			Assert.That(editor.Position.Line, Is.EqualTo(2));
		}

		[Test]
		public void TextCommandsChangeTheSelectedLines()
		{
			// Tabs stay tabs, so the indent commands insert "\t" as the expected lines spell it.
			Settings.Default.ConvertTabsToSpaces = false;
			IEditor editor = OpenSnippet("Text.cs", "class A\n{\n\tint   x;\n}\n");
			// The command is run twice so the setting ends as it started.
			bool whitespace = Settings.Default.WhitespaceVisible;
			Run<ViewWhiteSpaceCommand>();
			Assert.That(EditorControl(editor).WhitespaceSpacesVisible, Is.EqualTo(!whitespace));
			Run<ViewWhiteSpaceCommand>();

			// Offsets 0 to 4 are "class".
			editor.Select(0, 5, false);
			Run<MakeUppercaseCommand>();
			Assert.That(editor.Lines[0], Is.EqualTo("CLASS A"));
			Run<MakeLowercaseCommand>();
			Assert.That(editor.Lines[0], Is.EqualTo("class A"));

			editor.Select(15, 0, false);
			Run<DeleteHorizontalWhiteSpaceCommand>();
			Assert.That(editor.Lines[2], Is.EqualTo("\tintx;"));

			editor.Select(10, 3, false);
			Run<CommentSelectionCommand>();
			Assert.That(editor.Lines[2], Is.EqualTo("//\tintx;"));
			Run<UncommentSelectionCommand>();
			Assert.That(editor.Lines[2], Is.EqualTo("\tintx;"));
			Run<IncreaseIndentCommand>();
			Assert.That(editor.Lines[2], Is.EqualTo("\t\tintx;"));
			Run<DecreaseIndentCommand>();
			Assert.That(editor.Lines[2], Is.EqualTo("\tintx;"));

			Run<DuplicateLineCommand>();
			Assert.That(editor.Lines, Is.EqualTo(new[] { "class A", "{", "\tintx;", "\tintx;", "}", "" }));
		}

		[Test]
		public void BookmarksToggleNextPreviousAndClear()
		{
			IEditor editor = OpenSnippet("Bookmarks.cs", "a\nb\nc\nd\ne\n");
			IndicatorCollection indicators = EditorControl(editor).Document.Indicators;
			editor.Select(editor.GetOffset(1, 0), 0, false);
			Run<ToggleBookmarkCommand>();
			typeof(SyntaxEditor).GetMethod("OnMarginClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(EditorControl(editor), new object[] { 3 });
			Assert.That(indicators.Count, Is.EqualTo(2));

			editor.Select(0, 0, false);
			Run<NextBookmarkInDocumentCommand>();
			Assert.That(editor.Position.Line, Is.EqualTo(1));
			Run<NextBookmarkInDocumentCommand>();
			Assert.That(editor.Position.Line, Is.EqualTo(3));
			Run<PreviousBookmarkInDocumentCommand>();
			Assert.That(editor.Position.Line, Is.EqualTo(1));

			Run<ToggleBookmarkCommand>();
			Assert.That(indicators.Count, Is.EqualTo(1));
			Run<ClearBookmarksCommand>();
			Assert.That(indicators.Count, Is.EqualTo(0));
		}

		[Test]
		public void OutliningOfCSharpAndVisualBasic()
		{
			IEditor editor = OpenSnippet("Outline.cs", "/* note\n */\nclass A\n{\n\t#region Fields\n\tint x;\n\t#endregion\n}\n");
			OutliningNode root = EditorControl(editor).Document.Outlining.RootNode;
			// Two top-level nodes: the comment block and the class, whose first child is the
			// region.
			Assert.That(root.Count, Is.EqualTo(2));
			Assert.That(root[0].CollapsedText, Is.EqualTo("/**/"));
			OutliningNode region = root[1][0];
			Assert.That(region.CollapsedText, Is.EqualTo("Fields"));
			// The region is collapsed as soon as the snippet opens.
			Assert.That(region.Expanded, Is.False);

			// The caret at the region's start picks the node the toggle acts on.
			editor.Select(region.StartOffset, 0, false);
			Run<ToggleOutliningExpansionCommand>();
			Assert.That(region.Expanded, Is.True);
			// The first ToggleAll collapses every node and the second expands every one.
			Run<ToggleAllOutliningCommand>();
			Assert.That(root[0].Expanded || root[1].Expanded || region.Expanded, Is.False);
			Run<ToggleAllOutliningCommand>();
			Assert.That(root[0].Expanded && root[1].Expanded && region.Expanded, Is.True);
			Run<StopOutliningCommand>();
			// After StopOutlining the root has no nodes left.
			Assert.That(EditorControl(editor).Document.Outlining.RootNode.Count, Is.EqualTo(0));

			// In Visual Basic the Sub and the region are both children of the Module node, and the
			// region is again collapsed.
			editor = OpenSnippet("Outline.vb", "Module Main\n\tSub Run()\n\tEnd Sub\n\t#Region \"Helpers\"\n\t#End Region\nEnd Module\n");
			root = EditorControl(editor).Document.Outlining.RootNode;
			Assert.That(root[0].CollapsedText, Is.EqualTo("Module Main"));
			Assert.That(root[0][0].CollapsedText, Is.EqualTo("Sub Run()"));
			Assert.That(root[0][1].CollapsedText, Is.EqualTo("Helpers"));
			Assert.That(root[0][1].Expanded, Is.False);
		}

		[Test]
		public void CompileErrorsAreMarkedShownOnHoverAndSelectedOnClick()
		{
			IEditor editor = OpenSnippet("Marked.cs", "class Marked\n{\n\tint x = y;\n}\n");
			// Building marks the error with one span indicator, length 1, on the y.
			Run<BuildCurrentCommand>();
			SyntaxEditor control = EditorControl(editor);
			SpanIndicator mark = control.Document.Indicators.GetSpanIndicatorsForOffset(editor.GetOffset(2, 9)).Single();
			Assert.That(mark.StartOffset, Is.EqualTo(editor.GetOffset(2, 9)));
			Assert.That(mark.Length, Is.EqualTo(1));

			// The event args have a non-public constructor taking the token, so they are made by
			// reflection as the control would make them.
			TokenMouseEventArgs hover = (TokenMouseEventArgs)Activator.CreateInstance(typeof(TokenMouseEventArgs), BindingFlags.Instance | BindingFlags.NonPublic, null,
				new object[] { control.Document.Tokens.GetTokenAtOffset(mark.StartOffset) }, null);
			// The hover event's delegate field is invoked directly, running the program's handler,
			// which fills ToolTipText.
			Field<Delegate>(control, "TokenMouseHover").DynamicInvoke(control, hover);
			Assert.That(hover.ToolTipText, Does.Contain("y"));

			// The caret is moved away first, so the check proves the click moved it back to the
			// error.
			editor.Select(0, 0, false);
			Errors.Items[0].Selected = true;
			// The main form's private mouse-up handler is called with the error list as sender and
			// a left click.
			_mainForm.GetType().GetMethod("lvErrors_MouseUp", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(_mainForm, new object[] { Errors, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
			Assert.That(editor.Selection.StartOffset, Is.EqualTo(mark.StartOffset));
		}

		[Test]
		public void ExportToHtmlAndRtfFilesAndTheClipboard()
		{
			IEditor editor = OpenSnippet("Export.cs", "class Export { }");
			string html = Path.Combine(_temp, "Export.html");
			string rtf = Path.Combine(_temp, "Export.rtf");
			// Files are written through IEditor directly; the commands below go to the clipboard
			// instead.
			editor.ExportHtmlToFile(new FileInfo(html));
			editor.SaveAsRtf(rtf);
			// The keyword "class" appears closed by its own span.
			Assert.That(File.ReadAllText(html), Does.Contain("<html").And.Contain("class</span>"));
			Assert.That(File.ReadAllText(rtf), Does.StartWith("{\\rtf").And.Contain("Export"));

			Run<ExportHtmlToClipboardCommand>();
			Assert.That(Clipboard.GetText(), Does.Contain("<html"));
			Run<ExportRtfToClipboardCommand>();
			Assert.That(Clipboard.GetText(), Does.StartWith("{\\rtf"));
		}

		[Test]
		public void PrintPreviewShowsThePageAndPrintSendsItToThePrinter()
		{
			// In the font a new user has (other tests change it), the line fits the page's width.
			Settings.Default.EditorFontName = "Courier New";
			Settings.Default.EditorFontSize = 10;
			// One line of about seventy characters, expected to print on a single page.
			const string code = "class Printed { string Line = \"a line some sixty characters long\"; }";
			OpenSnippet("Printed.cs", code);
			// The control's private page list stays null until pages are laid out; the match waits
			// for it so the count is taken after layout.
			FieldInfo pageInfos = typeof(PrintPreviewControl).GetField("page_infos", BindingFlags.Instance | BindingFlags.NonPublic);
			int pages = 0;
			OnDialog(f => f is PrintPreviewDialog && pageInfos.GetValue(f.Controls.OfType<PrintPreviewControl>().First()) != null, f =>
			{
				pages = ((Array)pageInfos.GetValue(f.Controls.OfType<PrintPreviewControl>().First())).Length;
				// Closing the preview ends its modal loop, so PrintPreviewCommand returns.
				f.Close();
			});
			Run<PrintPreviewCommand>();
			Assert.That(pages, Is.EqualTo(1));

			// The default printer is CUPS's PDF printer (test.sh), which writes to ~/PDF a file named after the job,
			// whole once CUPS has no job left.
			string pdf = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");
			// Files already there are excluded below, so only the new PDF is found.
			string[] before = Directory.Exists(pdf) ? Directory.GetFiles(pdf) : new string[0];
			// Runs a program and returns its standard output.
			Func<string, string, string> output = (program, arguments) =>
			{
				using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
					return process.StandardOutput.ReadToEnd();
			};
			string dialog = null;
			// Any form but the main window is the print dialog; its accept button starts the job.
			OnDialog(f => f != _mainForm, f => { dialog = f.GetType().Name; f.AcceptButton.PerformClick(); });
			Run<PrintCommand>();
			Assert.That(dialog, Is.Not.Null);
			// lpstat -o lists pending jobs; empty output means the queue is done. Waits at most 60
			// × 500 ms, 30 seconds.
			for (int i = 0; i < 60 && output("lpstat", "-o") != ""; i++)
				System.Threading.Thread.Sleep(500);
			// Single fails if no new file or more than one appeared.
			string printed = Directory.GetFiles(pdf).Except(before).Single();
			Assert.That(Path.GetFileName(printed), Does.StartWith("Printed"));
			// -layout keeps the code on one line so it is found whole, together with the page
			// number text.
			Assert.That(output("pdftotext", "-layout \"" + printed + "\" -"), Does.Contain(code).And.Contain("Page 1"));
		}

		[Test]
		public void IntelliSenseListsMembersAndParameterInfo()
		{
			IEditor editor = OpenSnippet("Sense.cs", "using System;\nclass Sense\n{\n\tstatic void Main()\n\t{\n\t\t\n\t}\n}\n");
			SyntaxEditor control = EditorControl(editor);
			editor.Select(editor.GetOffset(5, 2), 0, false);
			// Typed character by character, so "." opens the member list for Math.
			Type(editor, "Math.");
			// The list's items are read from its private _items ArrayList.
			Assert.That(Field<System.Collections.ArrayList>(control.IntelliPrompt.MemberList, "_items").Cast<IntelliPromptMemberListItem>().Select(i => i.Text),
				Does.Contain("Max").And.Contain("PI"));
			// "(" opens parameter info; the Int32 overload is expected among it.
			Type(editor, "Max(");
			Assert.That(control.IntelliPrompt.InfoTip.Info, Does.Contain("Int32 Math.Max(Int32 val1, Int32 val2)"));

			// Building the cache in its child domain crashes Mono's test host (see the next test);
			// here the program loads one written in its format.
			File.WriteAllText(Path.Combine(Paths.IntelliSenseDirectory.FullName, "TypeCache.xml"),
				"<types><type name='System' type='namespace'><type name='Collections' type='namespace'><type name='ArrayList' type='class'/></type></type></types>");
			// Loads the file just written, so only its namespaces and types are known.
			IntelliSenseUtil.LoadTypeCache(false);
			// Closes the Max call, starts a new indented line and types a namespace path whose
			// members should include ArrayList.
			Type(editor, ");\n\t\tSystem.Collections.");
			Assert.That(Field<System.Collections.ArrayList>(control.IntelliPrompt.MemberList, "_items").Cast<IntelliPromptMemberListItem>().Select(i => i.Text),
				Does.Contain("ArrayList"));
		}

		[Test]
		public void IntelliSenseAssembliesAreSavedAndLoadedBack()
		{
			string workingFolder = Environment.CurrentDirectory;
			// The collection is expected to use an IntelliSense folder under the current
			// directory, so one is created under _temp and its parent made current.
			Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(_temp, "Work/IntelliSense")).Parent.FullName;
			try
			{
				IntelliSenseAssemblyCollection assemblies = new IntelliSenseAssemblyCollection();
				assemblies.Add(new IntelliSenseAssembly("System.Xml.dll"));
				assemblies[0].Include = false;
				// Save would report a failure in a message box; null means none appeared.
				Func<string> error = AnswerMessage();
				assemblies.Save();
				Assert.That(error(), Is.Null);
				IntelliSenseAssemblyCollection loaded = IntelliSenseAssemblyCollection.Load();
				// Both the name and the excluded state survive the round trip.
				Assert.That(loaded[0].AssemblyName, Is.EqualTo("System.Xml.dll"));
				Assert.That(loaded[0].Include, Is.False);
			}
			finally
			{
				// Put back so later tests resolve paths as before.
				Environment.CurrentDirectory = workingFolder;
			}
		}

		[Test]
		public void TheProgramBuildsItsTypeCacheFromTheReferencesAtFirstStart()
		{
			// Started as its user starts it, with settings of its own and no type cache yet.
			string config = Path.Combine(_temp, "first-start");
			// Run as a separate process; the comment in the previous test says why.
			System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo("mono", "\"" + Path.Combine(TestContext.CurrentContext.TestDirectory, "SnippetCompiler.exe") + "\"");
			start.UseShellExecute = false;
			// The program's settings folder is under _temp, where it has no type cache yet.
			start.EnvironmentVariables["XDG_CONFIG_HOME"] = config;
			string cache = Path.Combine(config, "qualenex/SnippetCompiler/IntelliSense/TypeCache.xml");
			using (System.Diagnostics.Process program = System.Diagnostics.Process.Start(start))
			{
				// Waits up to 120 × 500 ms, a minute, for the cache, then one second more so
				// writing can finish before the kill.
				for (int i = 0; i < 120 && !File.Exists(cache); i++)
					System.Threading.Thread.Sleep(500);
				System.Threading.Thread.Sleep(1000);
				program.Kill();
			}
			// Namespaces and types are nested type elements.
			Assert.That(File.ReadAllText(cache), Does.Contain("<type name=\"Collections\"").And.Contain("<type name=\"ArrayList\" type=\"class\""));
		}

		[Test]
		public void AFileWithoutAnExtensionIsRefusedWithTheNoLanguageMessage()
		{
			string path = Path.Combine(Settings.Default.SavedSnippetsPath, "README");
			File.WriteAllText(path, "notes");
			Func<string> message = AnswerMessage();
			// LoadFile returns null for an extension with no language; the empty extension fills
			// the message's quotes.
			Assert.That(ServiceManager.EditorContainer.LoadFile(new FileInfo(path), false), Is.Null);
			Assert.That(message(), Is.EqualTo("No language is registered for files with the extension of ''."));
		}

		[Test]
		public void OptionsOkKeepsAStoredFontThatTheFontsPageDoesNotList()
		{
			// A fractional size and a face that is not installed leave the page's lists unselected.
			Settings.Default.EditorFontName = "No Such Font";
			Settings.Default.EditorFontSize = 10.5f;
			using (OptionsForm form = new OptionsForm())
			{
				// Showing the form lets it load its pages before OK is pressed.
				form.Show();
				Field<Button>(form, "cmdOK").PerformClick();
			}
			// OK keeps both stored values although the page lists neither.
			Assert.That(Settings.Default.EditorFontName, Is.EqualTo("No Such Font"));
			Assert.That(Settings.Default.EditorFontSize, Is.EqualTo(10.5f));
		}

		[Test]
		public void ChangedOptionsApplyToOpenEditorsAtOnce()
		{
			IEditor editor = OpenSnippet("Live.cs", "class Live { }");
			SyntaxEditor control = EditorControl(editor);
			Settings settings = Settings.Default;
			// Each setting is changed and read straight back from the open control, with no
			// reopening.
			settings.ShowLineNumbers = !settings.ShowLineNumbers;
			Assert.That(control.LineNumberMarginVisible, Is.EqualTo(settings.ShowLineNumbers));
			settings.ConvertTabsToSpaces = !settings.ConvertTabsToSpaces;
			Assert.That(control.ConvertTabsToSpaces, Is.EqualTo(settings.ConvertTabsToSpaces));
			settings.SpacesPerTab = 3;
			Assert.That(control.Document.SpacesInTab, Is.EqualTo(3));
			settings.EditorFontSize = 15;
			// The control's font takes the new size at once.
			Assert.That(control.Font.Size, Is.EqualTo(15));

			// With both on, an edit makes the tab show the full path, starting in the temp folder,
			// and a trailing asterisk.
			settings.ShowPathOnTab = true;
			settings.AsteriskOnTab = true;
			editor.InsertText("// ");
			Assert.That(((TabPage)editor).Text, Does.StartWith(Path.GetTempPath()).And.EndsWith("Live.cs *"));
			settings.ShowPathOnTab = false;
			settings.AsteriskOnTab = false;
			// Turning both off shows just the file name, with no asterisk even though the text is
			// still changed.
			Assert.That(((TabPage)editor).Text, Is.EqualTo("Live.cs"));
		}
	}
}
