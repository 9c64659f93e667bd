// Stand-in IDE (Visual Studio 2003/2005 for its add-ins): the automation root (DTE), its open
// documents and its output window. Text written to an output pane is kept per pane, raised as an
// event for the window and echoed to standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using EnvDTE;
using EnvDTE80;

namespace VSHost
{
	/// <summary>
	/// The IDE an add-in is connected to: DTE / _DTE / DTE2.
	/// </summary>
	public class Ide : AutomationObject
	{
		/// <summary>Whether it plays the 2003 IDE (Office command bars, version 7.10).</summary>
		public readonly bool IsVS2003;
		readonly SolutionModel solution;
		readonly DocumentsModel documents;
		readonly WindowsModel windows;
		readonly CommandBarsModel bars;
		string commandLineArguments = "";

		/// <summary>Raised when anything the window shows has changed.</summary>
		public event EventHandler Changed;

		public Ide(bool isVS2003, string profileFolder)
		{
			IsVS2003 = isVS2003;
			solution = new SolutionModel(this);
			documents = new DocumentsModel(this);
			windows = new WindowsModel(this);
			bars = new CommandBarsModel(this, Path.Combine(profileFolder, "CommandBars" + (isVS2003 ? "7.1" : "8.0") + ".xml"));
		}

		protected override Type[] AutomationTypes
		{
			get { return new Type[] { typeof(DTE2), typeof(DTE) }; }
		}

		internal void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		public string Version
		{
			get { return IsVS2003 ? "7.10" : "8.0"; }
		}

		public string CommandLineArguments
		{
			get { return commandLineArguments; }
			set { commandLineArguments = value ?? ""; }
		}

		/// <summary>DTE.CommandBars: the IDE's bars (VS or Office command bars), which the 2005
		/// add-in both casts and reaches through late binding.</summary>
		public object CommandBars
		{
			get { return bars.NewProxy(); }
		}

		public SolutionModel Solution
		{
			get { return solution; }
		}

		public DocumentsModel Documents
		{
			get { return documents; }
		}

		public WindowsModel Windows
		{
			get { return windows; }
		}

		/// <summary>The IDE's bars as the host sees them.</summary>
		public CommandBarsModel Bars
		{
			get { return bars; }
		}

		/// <summary>Runs an IDE command; File.SaveAll is the one add-ins call.</summary>
		public void ExecuteCommand(string CommandName, string CommandArgs)
		{
			switch (CommandName)
			{
				case "File.SaveAll":
					documents.SaveAll();
					break;
				default:
					throw new ArgumentException("The stand-in IDE has no command " + CommandName + ".");
			}
		}
	}

	/// <summary>Documents: the files open in editors.</summary>
	public class DocumentsModel : AutomationObject
	{
		readonly Ide ide;
		public readonly List<DocumentModel> Items = new List<DocumentModel>();

		public DocumentsModel(Ide ide)
		{
			this.ide = ide;
		}

		protected override Type[] AutomationTypes
		{
			get { return new Type[] { typeof(Documents) }; }
		}

		/// <summary>Opens a file in an editor; an unsaved one has changes not yet written.</summary>
		public DocumentModel Open(string fileName, bool unsaved)
		{
			DocumentModel document = new DocumentModel(ide, Path.GetFullPath(fileName));
			document.Saved = !unsaved;
			Items.Add(document);
			ide.OnChanged();
			return document;
		}

		public int Count
		{
			get { return Items.Count; }
		}

		public object Item(object index)
		{
			if (index is int)
				return Items[(int)index - 1];
			foreach (DocumentModel document in Items)
				if (document.Name == (string)index || document.FullName == (string)index)
					return document;
			throw new ArgumentException("No document " + index + ".");
		}

		public void SaveAll()
		{
			foreach (DocumentModel document in Items)
				document.Save("");
			ide.OnChanged();
		}

		public IEnumerator GetEnumerator()
		{
			return new List<DocumentModel>(Items).GetEnumerator();
		}
	}

	/// <summary>Document: an open file; Saved is false while it has unwritten changes.</summary>
	public class DocumentModel : AutomationObject
	{
		readonly Ide ide;
		readonly string fullName;
		bool saved = true;

		public DocumentModel(Ide ide, string fullName)
		{
			this.ide = ide;
			this.fullName = fullName;
		}

		protected override Type[] AutomationTypes
		{
			get { return new Type[] { typeof(Document) }; }
		}

		public string FullName
		{
			get { return fullName; }
		}

		public string Name
		{
			get { return Path.GetFileName(fullName); }
		}

		public bool Saved
		{
			get { return saved; }
			set { saved = value; }
		}

		/// <summary>Writes the editor's text: the stand-in keeps none of its own, so it touches the file.</summary>
		public int Save(string FileName)
		{
			if (!saved && File.Exists(fullName))
				File.SetLastWriteTime(fullName, DateTime.Now);
			saved = true;
			ide.OnChanged();
			return 0;
		}
	}

	/// <summary>Windows: the IDE's tool windows; the Output window is the one add-ins ask for.</summary>
	public class WindowsModel : AutomationObject
	{
		public readonly OutputWindowModel Output;

		public WindowsModel(Ide ide)
		{
			Output = new OutputWindowModel(ide);
		}

		protected override Type[] AutomationTypes
		{
			get { return new Type[] { typeof(Windows) }; }
		}

		public int Count
		{
			get { return 1; }
		}

		public object Item(object index)
		{
			if ((index is int && (int)index == 1) || Constants.vsWindowKindOutput.Equals(index as string, StringComparison.OrdinalIgnoreCase))
				return Output;
			throw new ArgumentException("The stand-in IDE has no window " + index + ".");
		}
	}

	/// <summary>The Output tool window (Window) and the OutputWindow object it holds.</summary>
	public class OutputWindowModel : AutomationObject
	{
		readonly Ide ide;
		public readonly OutputWindowPanesModel Panes;
		bool visible;

		public OutputWindowModel(Ide ide)
		{
			this.ide = ide;
			Panes = new OutputWindowPanesModel(ide);
		}

		protected override Type[] AutomationTypes
		{
			get { return new Type[] { typeof(Window), typeof(OutputWindow) }; }
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; ide.OnChanged(); }
		}

		public bool AutoHides
		{
			get { return false; }
			set { }
		}

		public void SetFocus()
		{
			Visible = true;
		}

		/// <summary>Window.Object of the Output window: the OutputWindow, this same object.</summary>
		public object Object
		{
			get { return Proxy; }
		}

		public OutputWindowPanesModel OutputWindowPanes
		{
			get { return Panes; }
		}

	}

	/// <summary>OutputWindowPanes: the panes of the Output window, 1-based.</summary>
	public class OutputWindowPanesModel : AutomationObject
	{
		readonly Ide ide;
		public readonly List<OutputWindowPaneModel> Items = new List<OutputWindowPaneModel>();
		public OutputWindowPaneModel Active;

		public OutputWindowPanesModel(Ide ide)
		{
			this.ide = ide;
		}

		protected override Type[] AutomationTypes
		{
			get { return new Type[] { typeof(OutputWindowPanes) }; }
		}

		public int Count
		{
			get { return Items.Count; }
		}

		public object Item(object index)
		{
			if (index is int)
				return Items[(int)index - 1];
			OutputWindowPaneModel pane = Find((string)index);
			if (pane == null)
				throw new ArgumentException("No output pane " + index + ".");
			return pane;
		}

		public object Add(string Name)
		{
			OutputWindowPaneModel pane = new OutputWindowPaneModel(ide, this, Name);
			Items.Add(pane);
			ide.OnChanged();
			return pane;
		}

		public IEnumerator GetEnumerator()
		{
			return new List<OutputWindowPaneModel>(Items).GetEnumerator();
		}

		/// <summary>The pane of a name, or null.</summary>
		public OutputWindowPaneModel Find(string name)
		{
			foreach (OutputWindowPaneModel pane in Items)
				if (pane.Name == name)
					return pane;
			return null;
		}
	}

	/// <summary>OutputWindowPane: a named page of the Output window that keeps what is written to it.</summary>
	public class OutputWindowPaneModel : AutomationObject
	{
		readonly Ide ide;
		readonly OutputWindowPanesModel panes;
		readonly string name;
		string text = "";

		public OutputWindowPaneModel(Ide ide, OutputWindowPanesModel panes, string name)
		{
			this.ide = ide;
			this.panes = panes;
			this.name = name;
		}

		protected override Type[] AutomationTypes
		{
			get { return new Type[] { typeof(OutputWindowPane) }; }
		}

		public string Name
		{
			get { return name; }
		}

		/// <summary>All the pane holds.</summary>
		public string Text
		{
			get { return text; }
		}

		public void OutputString(string Text)
		{
			text += Text;
			Console.WriteLine("[" + name + "] " + Text);
			ide.OnChanged();
		}

		public void Clear()
		{
			text = "";
			ide.OnChanged();
		}

		public void Activate()
		{
			panes.Active = this;
			ide.OnChanged();
		}
	}
}
