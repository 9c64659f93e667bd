/*
 * Menu entry that binds a toolstrip item to a command. The command's text, image and shortcut set
 * the item's look, its EnabledChanged event keeps Enabled in step, and a click runs it with any
 * exception shown in a message box. The same object acts as a menu, as its own child collection
 * and as a menu item, so submenus and command items are added as new instances to DropDownItems.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using qualenex.SnippetCompiler.Commands;

namespace qualenex.SnippetCompiler.Controls
{
	internal class ScToolStripMenuItem : ToolStripMenuItem, IMenu, IMenuCollection, IMenuItem
	{
		#region Event handling
		/// <summary>
		/// Dispatched when Menu is clicked
		/// </summary>
		public event EventHandler Popup;
		#endregion
		#region Fields
		/// <summary>
		/// This stays null for text-only submenus made by the string constructor, so clicking those
		/// runs nothing.
		/// </summary>
		private ICommand _command;

		#endregion

		#region Constructors
		public ScToolStripMenuItem(string text) : base(text)
		{
			// Popup is raised before the drop-down opens, so handlers can refill it first.
			DropDownOpening += delegate(object sender, EventArgs e)
			{
				if(Popup != null)
				{
					Popup(this, EventArgs.Empty);
				}
			};
		}

		public ScToolStripMenuItem(ICommand command) : this(command, Keys.None)
		{
		}

		/// <summary>
		/// The command must be non-null, because its Text is read in the base constructor call.
		/// </summary>
		public ScToolStripMenuItem(ICommand command, Keys shortcutKeys) : base(command.Text)
		{
			_command = command;
			_command.EnabledChanged += new EventHandler(Command_EnabledChanged);
			ShortcutKeys = shortcutKeys;
			// Items made after their command was disabled start out disabled too.
			Enabled = command.Enabled;
			if(command.SmallImage != null)
			{
				// The image is drawn into a new Bitmap, so the item holds its own bitmap instead
				// of the command's.
				Image = new Bitmap(command.SmallImage);
				// A transparency colour is applied only when the command gives a non-empty one;
				// FindCommand, for example, gives Magenta.
				if(command.SmallImageTransparencyColor != Color.Empty)
				{
					ImageTransparentColor = command.SmallImageTransparencyColor;
				}
			}
		}
		#endregion


		#region IMenu members
		private void Command_EnabledChanged(object sender, EventArgs e)
		{
			SetVisualState();
		}

		protected override void Dispose(bool disposing)
		{
			// A disposed item leaves its command, which lives on in the CommandManager.
			if(disposing && _command != null)
			{
				_command.EnabledChanged -= new EventHandler(Command_EnabledChanged);
			}
			base.Dispose(disposing);
		}

		private void SetVisualState()
		{
			// EnabledChanged may be raised off the UI thread, so the call is re-entered through
			// Invoke on the owning ToolStrip; a detached item with no Owner is updated directly.
			if(Owner != null && Owner.InvokeRequired)
			{
				Owner.Invoke(new MethodInvoker(SetVisualState));
				return;
			}
			Enabled = _command.Enabled;
		}

		protected override void OnClick(EventArgs e)
		{
			// Calling the base first lets ordinary Click handlers run before the command.
			base.OnClick (e);
			if(_command != null)
			{
				try
				{
					_command.Execute();
				}
				catch(Exception ex)
				{
					// For example, a failing FindCommand reports its class name "FindCommand"
					// followed by the exception message.
					string msg = string.Format("An unhandled exception was thrown while executing the '{0}' command:\n\n{1}", _command.GetType().Name, ex.Message);
					MessageBox.Show(msg, "Error in command", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}
		/// <summary>
		/// This delegates to the two-argument overload with no image.
		/// </summary>
		IMenu IMenu.AddMenu(string text)
		{
			return ((IMenu)this).AddMenu(text,null);
		}
		IMenu IMenu.AddMenu(string text, Image image)
		{
			// The string constructor creates a submenu with no command attached.
			ScToolStripMenuItem sub = new ScToolStripMenuItem(text);
			sub.Image = image;
			DropDownItems.Add(sub);
			return sub;
		}
		IMenuItem IMenu.AddMenuItem(ICommand command)
		{
			ScToolStripMenuItem mi = new ScToolStripMenuItem(command);
			DropDownItems.Add(mi);
			return mi;

		}
		IMenuItem IMenu.AddMenuItem(ICommand command, Keys shortcutKeys)
		{
			ScToolStripMenuItem mi = new ScToolStripMenuItem(command, shortcutKeys);
			DropDownItems.Add(mi);
			return mi;
		}

		void IMenu.AddSeparator()
		{
			DropDownItems.Add(new ToolStripSeparator());
		}

		IMenuItem IMenu.AddToggleMenu(ICommand command)
		{
			ScToolStripMenuItem mi = new ScToolStripMenuItem(command);
			// CheckOnClick makes the framework flip Checked on each click; the command is not
			// passed the new state.
			mi.CheckOnClick = true;
			
			DropDownItems.Add(mi);
			return mi;	
		}


		IMenuItem IMenu.AddToggleMenu(ICommand command, Shortcut shortcut)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		bool IMenu.Enabled
		{
			get
			{
				return Enabled;
			}
			set
			{
				Enabled = value;
			}
		}

		Image IMenu.Image
		{
			get
			{
				return Image;
			}
			set
			{
				Image = value;
			}
		}

		/// <summary>
		/// The item itself serves as the collection, backed by its DropDownItems.
		/// </summary>
		IMenuCollection IMenu.MenuItems
		{
			get
			{
				return this;
			}
		}

		void IMenu.Remove()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		string IMenu.Text
		{
			get
			{
				return Text;
			}
		}

		// Defined in IMenuCollection
		IMenu IMenuCollection.this[int index]
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		// Defined in IMenuCollection
		IMenu IMenuCollection.this[string text]
		{
			get
			{
				// The search covers direct children only and compares Text exactly and
				// case-sensitively, including mnemonics, so a child titled "&Find..." is found
				// only by "&Find...". Separators are skipped, and the result is the first match or
				// null.
				IMenu target = null;
				foreach(object menu in DropDownItems)
				{
					IMenu m = menu as IMenu;
					if(m != null && m.Text == text)
					{
						target = m;
						break;
					}
				}

				return target;
			}
		}
		void IMenuCollection.Clear()
		{
			ToolStripItem[] items = new ToolStripItem[DropDownItems.Count];
			DropDownItems.CopyTo(items, 0);
			DropDownItems.Clear();
			foreach(ToolStripItem item in items)
				item.Dispose();
		}

		void IMenuCollection.Remove(IMenu menu)
		{
			throw new Exception("The method or operation is not implemented.");
		}
		#endregion

		/// <summary>
		/// This is null for items created from text alone.
		/// </summary>
		public ICommand Command
		{
			get
			{
				return _command;
			}
		}

		public void Remove()
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}
}
