// Stand-in IDE (Visual Studio 2003/2005 for its add-ins): the IDE's command bars, handed out as the
// 2005 IDE's CommandBars (Microsoft.VisualStudio.CommandBars) or the 2003 IDE's Office command bars
// (Microsoft.Office.Core). Bars and buttons that are not temporary outlive the session: they are
// kept in the profile folder when the IDE closes and come back when it starts, without the click
// handlers of the add-in that made them, as in the IDE.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using Office = Microsoft.Office.Core;
using VS = Microsoft.VisualStudio.CommandBars;

namespace VSHost
{
	/// <summary>CommandBars: the IDE's bars, by name or 1-based index.</summary>
	public class CommandBarsModel : AutomationObject
	{
		readonly Ide ide;
		readonly string file;
		public readonly List<CommandBarModel> Items = new List<CommandBarModel>();

		public CommandBarsModel(Ide ide, string file)
		{
			this.ide = ide;
			this.file = file;
			load();
		}

		protected override Type[] AutomationTypes
		{
			get
			{
				return ide.IsVS2003
					? new Type[] { typeof(Office.CommandBars) }
					: new Type[] { typeof(VS._CommandBars), typeof(VS.CommandBars) };
			}
		}

		internal Ide Ide
		{
			get { return ide; }
		}

		public int Count
		{
			get { return Items.Count; }
		}

		/// <summary>The bar of a name or index; an unknown one throws ArgumentException, as in the IDE.</summary>
		public CommandBarModel this[object Index]
		{
			get
			{
				if (Index is int)
					return Items[(int)Index - 1];
				CommandBarModel bar = Find(Index as string);
				if (bar == null)
					throw new ArgumentException("There is no command bar named '" + Index + "'.");
				return bar;
			}
		}

		/// <summary>
		/// MenuBar is ignored here, so the new bar never replaces the active menu bar. In the IDE,
		/// a MenuBar of true makes the new bar the menu bar.
		/// </summary>
		public CommandBarModel Add(object Name, object Position, object MenuBar, object Temporary)
		{
			string name = Name as string;
			if (Find(name) != null)
				throw new ArgumentException("A command bar named '" + name + "' already exists.");
			CommandBarModel bar = new CommandBarModel(this, name);
			if (Position is int)
				bar.Position = (int)Position;
			bar.Temporary = Temporary is bool && (bool)Temporary;
			Items.Add(bar);
			ide.OnChanged();
			return bar;
		}

		public IEnumerator GetEnumerator()
		{
			return new List<CommandBarModel>(Items).GetEnumerator();
		}

		/// <summary>The bar of a name, or null.</summary>
		public CommandBarModel Find(string name)
		{
			foreach (CommandBarModel bar in Items)
				if (bar.Name == name)
					return bar;
			return null;
		}

		internal void Remove(CommandBarModel bar)
		{
			Items.Remove(bar);
			ide.OnChanged();
		}

		/// <summary>Keeps the bars and buttons that are not temporary for the next session.</summary>
		public void Save()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("CommandBars");
			doc.AppendChild(root);
			foreach (CommandBarModel bar in Items)
			{
				if (bar.Temporary)
					continue;
				XmlElement e = doc.CreateElement("Bar");
				e.SetAttribute("Name", bar.Name);
				e.SetAttribute("Visible", bar.Visible.ToString());
				foreach (string p in new string[] { "Position", "RowIndex", "Left", "Top", "Width", "Height" })
					e.SetAttribute(p, typeof(CommandBarModel).GetProperty(p).GetValue(bar, null).ToString());
				foreach (CommandBarButtonModel button in bar.Controls.Items)
				{
					if (button.Temporary)
						continue;
					XmlElement b = doc.CreateElement("Button");
					b.SetAttribute("Caption", button.Caption);
					b.SetAttribute("FaceId", button.FaceId.ToString());
					b.SetAttribute("Style", button.Style.ToString());
					e.AppendChild(b);
				}
				root.AppendChild(e);
			}
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			doc.Save(file);
		}

		void load()
		{
			if (!File.Exists(file))
				return;
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			foreach (XmlElement e in doc.SelectNodes("/CommandBars/Bar"))
			{
				CommandBarModel bar = new CommandBarModel(this, e.GetAttribute("Name"));
				bar.Visible = bool.Parse(e.GetAttribute("Visible"));
				foreach (string p in new string[] { "Position", "RowIndex", "Left", "Top", "Width", "Height" })
					typeof(CommandBarModel).GetProperty(p).SetValue(bar, int.Parse(e.GetAttribute(p)), null);
				foreach (XmlElement b in e.SelectNodes("Button"))
				{
					CommandBarButtonModel button = bar.Controls.Add(1, null, null, null, false);
					button.Caption = b.GetAttribute("Caption");
					button.FaceId = int.Parse(b.GetAttribute("FaceId"));
					button.Style = int.Parse(b.GetAttribute("Style"));
				}
				Items.Add(bar);
			}
		}
	}

	/// <summary>CommandBar: a toolbar with its layout and controls.</summary>
	public class CommandBarModel : AutomationObject
	{
		readonly CommandBarsModel bars;
		readonly CommandBarControlsModel controls;
		string name;
		bool visible = true;
		int position = 1;
		int rowIndex = 1;
		int left, top, width = 200, height = 26;
		public bool Temporary;

		public CommandBarModel(CommandBarsModel bars, string name)
		{
			this.bars = bars;
			this.name = name;
			controls = new CommandBarControlsModel(this);
		}

		protected override Type[] AutomationTypes
		{
			get
			{
				return bars.Ide.IsVS2003
					? new Type[] { typeof(Office.CommandBar) }
					: new Type[] { typeof(VS.CommandBar) };
			}
		}

		internal Ide Ide
		{
			get { return bars.Ide; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; Changed(); }
		}

		public int Index
		{
			get { return bars.Items.IndexOf(this) + 1; }
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; Changed(); }
		}

		/// <summary>MsoBarPosition: 0 left, 1 top, 2 right, 3 bottom, 4 floating.</summary>
		public int Position
		{
			get { return position; }
			set { position = value; Changed(); }
		}

		public int RowIndex
		{
			get { return rowIndex; }
			set { rowIndex = value; Changed(); }
		}

		public int Left
		{
			get { return left; }
			set { left = value; Changed(); }
		}

		public int Top
		{
			get { return top; }
			set { top = value; Changed(); }
		}

		public int Width
		{
			get { return width; }
			set { width = value; Changed(); }
		}

		public int Height
		{
			get { return height; }
			set { height = value; Changed(); }
		}

		public CommandBarControlsModel Controls
		{
			get { return controls; }
		}

		public void Delete()
		{
			bars.Remove(this);
		}

		internal void Changed()
		{
			bars.Ide.OnChanged();
		}
	}

	/// <summary>CommandBarControls: the controls of a bar, 1-based.</summary>
	public class CommandBarControlsModel : AutomationObject
	{
		readonly CommandBarModel bar;
		public readonly List<CommandBarButtonModel> Items = new List<CommandBarButtonModel>();

		public CommandBarControlsModel(CommandBarModel bar)
		{
			this.bar = bar;
		}

		protected override Type[] AutomationTypes
		{
			get
			{
				return bar.Ide.IsVS2003
					? new Type[] { typeof(Office.CommandBarControls) }
					: new Type[] { typeof(VS.CommandBarControls) };
			}
		}

		internal CommandBarModel Bar
		{
			get { return bar; }
		}

		public int Count
		{
			get { return Items.Count; }
		}

		public CommandBarButtonModel this[object Index]
		{
			get
			{
				if (Index is int)
					return Items[(int)Index - 1];
				foreach (CommandBarButtonModel button in Items)
					if (button.Caption == (string)Index)
						return button;
				throw new ArgumentException("The bar has no control '" + Index + "'.");
			}
		}

		/// <summary>Adds a button (msoControlButton, the only kind the stand-in has) at the end or before a 1-based index.</summary>
		public CommandBarButtonModel Add(object Type, object Id, object Parameter, object Before, object Temporary)
		{
			if (Type is int && (int)Type != 1)
				throw new NotImplementedException("The stand-in IDE's bars hold buttons only.");
			// Id and Parameter are ignored, so giving the Id of a built-in control still adds a
			// plain new button. The IDE would add a copy of that built-in control.
			CommandBarButtonModel button = new CommandBarButtonModel(this);
			button.Temporary = Temporary is bool && (bool)Temporary;
			if (Before is int)
				Items.Insert((int)Before - 1, button);
			else
				Items.Add(button);
			bar.Changed();
			return button;
		}

		public IEnumerator GetEnumerator()
		{
			return new List<CommandBarButtonModel>(Items).GetEnumerator();
		}

		internal void Remove(CommandBarButtonModel button)
		{
			Items.Remove(button);
			bar.Changed();
		}
	}

	/// <summary>CommandBarButton: a button; Execute clicks it.</summary>
	public class CommandBarButtonModel : AutomationObject
	{
		readonly CommandBarControlsModel controls;
		string caption = "";
		int faceId;
		int style;
		bool visible = true;
		Delegate click;
		public bool Temporary;

		public CommandBarButtonModel(CommandBarControlsModel controls)
		{
			this.controls = controls;
		}

		protected override Type[] AutomationTypes
		{
			get
			{
				return controls.Bar.Ide.IsVS2003
					? new Type[] { typeof(Office.CommandBarButton) }
					: new Type[] { typeof(VS.CommandBarButton) };
			}
		}

		public string Caption
		{
			get { return caption; }
			set { caption = value; controls.Bar.Changed(); }
		}

		public int FaceId
		{
			get { return faceId; }
			set { faceId = value; controls.Bar.Changed(); }
		}

		/// <summary>MsoButtonStyle: 3 is icon and caption.</summary>
		public int Style
		{
			get { return style; }
			set { style = value; controls.Bar.Changed(); }
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; controls.Bar.Changed(); }
		}

		/// <summary>1-based position on the bar.</summary>
		public int Index
		{
			get { return controls.Items.IndexOf(this) + 1; }
		}

		/// <summary>Whether an add-in of this session handles its clicks.</summary>
		public bool HasClickHandler
		{
			get { return click != null; }
		}

		public void add_Click(Delegate handler)
		{
			click = Delegate.Combine(click, handler);
		}

		public void remove_Click(Delegate handler)
		{
			click = Delegate.Remove(click, handler);
		}

		public void Delete(object Temporary)
		{
			// Temporary is ignored, so the button is removed for good: it is no longer in Items
			// and is left out of the next Save. In the IDE, a Temporary of true removes the
			// control for the current session only and shows it again in the next.
			controls.Remove(this);
		}

		/// <summary>Clicks the button: its handlers get the button and CancelDefault.</summary>
		public void Execute()
		{
			if (click == null)
				return;
			try
			{
				click.DynamicInvoke(new object[] { Proxy, false });
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}
	}
}
