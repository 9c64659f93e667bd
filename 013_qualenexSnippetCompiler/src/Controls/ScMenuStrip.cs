/*
 * Adapts a Windows Forms menu strip to the IMenu and IMenuCollection interfaces, so menu-building
 * code can treat the top-level bar like any other menu. Calling AddMenu through IMenu creates an
 * ScToolStripMenuItem, appends it to the strip's items and returns it so submenus can be added to
 * it. MenuItems returns the strip itself, so lookups by caption run over those same items. The
 * interface members are implemented explicitly, so they are reachable only through an IMenu or
 * IMenuCollection reference.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using qualenex.SnippetCompiler.Commands;


namespace qualenex.SnippetCompiler.Controls
{
	/// <summary>
	/// Custom class for our menus in the IDE. The .NET Framework's MenuStrip
	/// is non-commital to IMenu or IMenuCollection, therefore we can't just use
	/// it in our Windows.xml.  This class builds the conceptual equivalent
	/// for MenuStrip items.
	/// </summary>
	internal class ScMenuStrip : MenuStrip, IMenu, IMenuCollection
	{
		public ScMenuStrip()
		{
		}
		
		/// <summary>
		/// Sets the control name and whether the strip starts out shown.
		/// </summary>
		public ScMenuStrip(string name, bool visible)
		{
			this.Name = name;
			this.Visible = visible;
		}

		#region IMenu Members

		/// <summary>
		/// Each new top-level menu is added after the existing ones, so menus appear in the order
		/// AddMenu is called. The returned item works as an IMenu, so callers can keep building the
		/// menu from it.
		/// </summary>
		IMenu	IMenu.AddMenu(string text) {
			ScToolStripMenuItem newMenu = new ScToolStripMenuItem(text);
			base.Items.Add(newMenu);
			return newMenu;
		}

		IMenu	IMenu.AddMenu(string text, System.Drawing.Image image) {
			throw new Exception("The method or operation is not implemented.");
		}

		IMenuItem	IMenu.AddMenuItem(ICommand command) {
			throw new Exception("The method or operation is not implemented.");
		}

		IMenuItem	IMenu.AddMenuItem(ICommand command, System.Windows.Forms.Keys shortcutKey) {
			throw new Exception("The method or operation is not implemented.");
		}

		void	IMenu.AddSeparator() {
			throw new Exception("The method or operation is not implemented.");
		}

		IMenuItem	IMenu.AddToggleMenu(ICommand command) {
			throw new Exception("The method or operation is not implemented.");
		}

		IMenuItem	IMenu.AddToggleMenu(ICommand command, Shortcut shortcut) {
			throw new Exception("The method or operation is not implemented.");
		}

		bool	IMenu.Enabled {
			get {
				throw new Exception("The method or operation is not implemented.");
			}
			set {
				throw new Exception("The method or operation is not implemented.");
			}
		}

		Image	IMenu.Image {
			get {
				throw new Exception("The method or operation is not implemented.");
			}
			set {
				throw new Exception("The method or operation is not implemented.");
			}
		}

		/// <summary>
		/// The strip acts as its own collection, so the IMenu view and the IMenuCollection view
		/// share one item list.
		/// </summary>
		IMenuCollection	IMenu.MenuItems {
			get {
				return this;
			}
		}

		event EventHandler IMenu.Popup {
			add {
				throw new Exception("The method or operation is not implemented.");
			}
			remove {
				throw new Exception("The method or operation is not implemented.");
			}
		}

		void	IMenu.Remove() {
			throw new Exception("The method or operation is not implemented.");
		}

		string	IMenu.Text {
			get {
				throw new Exception("The method or operation is not implemented.");
			}
		}

		#endregion

		#region IMenuCollection Members

		IMenu IMenuCollection.this[int index] {
			get {
				throw new Exception("The method or operation is not implemented.");
			}
		}

		/// <summary>
		/// Searches the items one by one and compares captions with string ==, which is exact and
		/// case-sensitive. It returns the first match, or null when no item has that text.
		/// </summary>
		IMenu IMenuCollection.this[string text] {
			get {
                IMenu menu = null;
                // The foreach casts every entry to IMenu, so every item on the strip must
                // implement IMenu; otherwise an InvalidCastException is thrown when that item is
                // reached.
                foreach (IMenu item in this.Items)
                {
                    if (item.Text == text)
                    {
                        menu = item;
                        break;
                    }
                }
                return menu;
			}
		}

		void	IMenuCollection.Clear() {
			throw new Exception("The method or operation is not implemented.");
		}

		void	IMenuCollection.Remove(IMenu menu) {
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion
	}
}
