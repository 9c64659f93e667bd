/*
 * Toolbar split button that runs its command when the button face is clicked and exposes its
 * drop-down as a menu. Menu-building code can therefore fill it through the same interfaces it
 * uses for ordinary menus. Opening the drop-down raises Popup, which lets subscribers rebuild the
 * list just before it is shown. Entries are added to DropDownItems as ScToolStripMenuItem objects
 * or separators, and clearing the collection empties that list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using qualenex.SnippetCompiler.Commands;

namespace qualenex.SnippetCompiler.Controls
{
    class ScToolStripSplitButton :
        ToolStripSplitButton, IMenuButton, IToolBarButton, IMenu, IMenuCollection
    {
		/// <summary>
		/// The command run by the button face and returned through IToolBarButton.Command; it is
		/// set once in the constructor.
		/// </summary>
		private ICommand _command;

		/// <summary>
		/// Raised from DropDownOpening, before the drop-down appears, so handlers can repopulate
		/// DropDownItems and have the new entries shown in that same opening.
		/// </summary>
		public event EventHandler Popup;

		public ScToolStripSplitButton(string text, ICommand command)
		{
			this.Text = text;
			this._command = command;

			this.DropDownOpening += delegate(object e, EventArgs args)
			{
				if (this.Popup != null)
					this.Popup(this, EventArgs.Empty);
			};

			// An image is only assigned when the command supplies one, and the transparency colour
			// is applied only alongside an image and only when it differs from Color.Empty.
			if (command.SmallImage != null)
			{
				this.Image = command.SmallImage;
				if (command.SmallImageTransparencyColor != Color.Empty)
				{
					this.ImageTransparentColor = command.SmallImageTransparencyColor;
				}
			}
		}

        /// <summary>
        /// Only the main face runs the command; clicking the arrow part of a ToolStripSplitButton
        /// opens the drop-down instead, which raises Popup.
        /// </summary>
        protected override void OnButtonClick(EventArgs e)
        {
            this._command.Execute();
        }

        #region IToolBarButton Members

		ICommand IToolBarButton.Command
		{
			get { return _command; }
		}

        /// <summary>
        /// The button is its own menu, so Menu.MenuItems and Menu.AddMenuItem both act on this
        /// button's DropDownItems.
        /// </summary>
        IMenu IToolBarButton.Menu
        {
            get { return this; }
        }

        void IToolBarButton.Remove()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IMenu Members

        IMenu IMenu.AddMenu(string text)
        {
			throw new Exception("The method or operation is not implemented.");
		}

        IMenu IMenu.AddMenu(string text, Image image)
        {
			ScToolStripMenuItem menuItem =
				new ScToolStripMenuItem(text);
			menuItem.Image = image;
			this.DropDownItems.Add(menuItem);
			return menuItem;
        }

        IMenuItem IMenu.AddMenuItem(ICommand command)
        {
			// Delegates to the overload with Keys.None, so the item gets no shortcut.
			return ((IMenu)this).AddMenuItem(command, Keys.None);
        }

        IMenuItem IMenu.AddMenuItem(ICommand command, Keys shortcutKeys)
        {
			ScToolStripMenuItem menuItem =
                new ScToolStripMenuItem(command, shortcutKeys);
            this.DropDownItems.Add(menuItem);
			return menuItem;
        }

        void IMenu.AddSeparator()
        {
            // Passing "-" to DropDownItems.Add makes WinForms create a separator rather than a
            // text item.
            this.DropDownItems.Add("-");
        }

        IMenuItem IMenu.AddToggleMenu(ICommand command)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        IMenuItem IMenu.AddToggleMenu(ICommand command, Shortcut shortcut)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        bool IMenu.Enabled
        {
            get { throw new Exception("The method or operation is not implemented."); }
            set { throw new Exception("The method or operation is not implemented."); }
        }

        Image IMenu.Image
        {
            get { throw new Exception("The method or operation is not implemented."); }
            set { throw new Exception("The method or operation is not implemented."); }
        }

        IMenuCollection IMenu.MenuItems
        {
			get { return this; }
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

        #region IMenuCollection Members

        IMenu IMenuCollection.this[int index]
        {
			get { throw new Exception("The method or operation is not implemented."); }
        }

        IMenu IMenuCollection.this[string text]
        {
			get { throw new Exception("The method or operation is not implemented."); }
		}

        void IMenuCollection.Clear()
        {
            // Removes every drop-down entry, separators included, so a caller that clears before
            // refilling does not pile up duplicates across repeated popups.
            ToolStripItem[] items = new ToolStripItem[this.DropDownItems.Count];
            this.DropDownItems.CopyTo(items, 0);
            this.DropDownItems.Clear();
            foreach (ToolStripItem item in items)
                item.Dispose();
        }

        void IMenuCollection.Remove(IMenu menu)
        {
            throw new Exception("The method or operation is not implemented.");
        }

		#endregion
	}
}
