/*
 * Editor right-click menu that can be filled through the same menu interfaces as other menus.
 * Entries are added to Items as ScToolStripMenuItem or ToolStripSeparator objects. The collection
 * members look entries up, clear them or remove them directly in that list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace qualenex.SnippetCompiler.Controls
{
    class ScContextMenuStrip : ContextMenuStrip, IMenu, IMenuCollection
    {
        #region IMenuCollection Members

        IMenu IMenuCollection.this[int index]
        {
            // The cast throws InvalidCastException if the item at index is a separator or any
            // other item that does not implement IMenu.
            get { return (IMenu)this.Items[index]; }
        }

        IMenu IMenuCollection.this[string text]
        {
            get
            {
                IMenu menu = null;

                // Searches in order and returns the first IMenu item whose Text equals text
                // exactly. Separators are skipped, and null comes back when nothing matches.
                foreach (object o in this.Items)
                {
                    IMenu cmenu = o as IMenu;
                    if (cmenu != null && cmenu.Text == text)
                    {
                        menu = cmenu;
                        break;
                    }
                }

                return menu;
            }
        }

        void IMenuCollection.Clear()
        {
            this.Items.Clear();
        }

        void IMenuCollection.Remove(IMenu menu)
        {
            // The menu passed in must be a ToolStripItem, since it is cast before removal.
            this.Items.Remove((ToolStripItem)menu);
        }

        #endregion

        #region IMenu Members

        IMenu IMenu.AddMenu(string text)
        {
			// Creates a submenu from its text alone; the caller fills it through the returned
			// IMenu.
			ScToolStripMenuItem item = new ScToolStripMenuItem(text);
			this.Items.Add(item);
			return item;
		}

        IMenu IMenu.AddMenu(string text, System.Drawing.Image image)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        IMenuItem IMenu.AddMenuItem(Commands.ICommand command)
        {
			// Items added here carry no shortcut keys, since only the command is passed on.
			ScToolStripMenuItem item = new ScToolStripMenuItem(command);
			this.Items.Add(item);
			return item;
        }

        IMenuItem IMenu.AddMenuItem(Commands.ICommand command, Keys shortcutKey)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void IMenu.AddSeparator()
        {
            // Adds an actual ToolStripSeparator object rather than relying on a "-" string.
            this.Items.Add(new ToolStripSeparator());
        }

        IMenuItem IMenu.AddToggleMenu(Commands.ICommand command)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        IMenuItem IMenu.AddToggleMenu(Commands.ICommand command, Shortcut shortcut)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        bool IMenu.Enabled
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        System.Drawing.Image IMenu.Image
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        IMenuCollection IMenu.MenuItems
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        event EventHandler IMenu.Popup
        {
            add { throw new Exception("The method or operation is not implemented."); }
            remove { throw new Exception("The method or operation is not implemented."); }
        }

        void IMenu.Remove()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        string IMenu.Text
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        #endregion
    }
}
