/*
 * Toolbar that creates buttons from commands and lets callers find them again by the command's
 * text. Plain and toggle buttons are ScToolStripButton items, and menu buttons are
 * ScToolStripSplitButton items. Every toolbar takes its renderer from the application when it is
 * constructed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using qualenex.SnippetCompiler.Commands;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Controls
{
    class ScToolStrip : ToolStrip, IToolBar, IToolBarButtonCollection
    {
        public ScToolStrip(string name, bool visible)
        {
            this.Name = name;
            this.Visible = visible;

            // ServiceManager.Application must already exist when a toolbar is built, since its
            // renderer is read here.
            this.Renderer = ServiceManager.Application.ToolStripRenderer;
        }

        IToolBarButton IToolBar.AddButton(ICommand command)
        {
            ScToolStripButton button = new ScToolStripButton(command);
            // Color.Empty means no transparency colour, so in that case the property is left at
            // its default.
            if (command.SmallImageTransparencyColor != Color.Empty)
            {
                button.ImageTransparentColor = command.SmallImageTransparencyColor;
            }
            this.Items.Add(button);
            return button;
        }

        IMenuButton IToolBar.AddMenuButton(string text)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        IMenuButton IToolBar.AddMenuButton(string text, Image image)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        IMenuButton IToolBar.AddMenuButton(string text, ICommand command)
        {
            ScToolStripSplitButton button =
                new ScToolStripSplitButton(text, command);
            this.Items.Add(button);
            return button;
        }

        void IToolBar.AddSeparator()
        {
            this.Items.Add(new ToolStripSeparator());
        }

        IToolBarButton IToolBar.AddToggleButton(ICommand command)
        {
            ScToolStripButton button = new ScToolStripButton(command);
			// CheckOnClick makes WinForms flip the button's Checked state on every click.
			button.CheckOnClick = true;
            this.Items.Add(button);
            return button;
        }

        IToolBarButtonCollection IToolBar.Buttons
        {
            get { return this; }
        }

        /// <summary>
        /// These explicit members forward to the Control properties of the same name.
        /// </summary>
        string IToolBar.Name
        {
            get { return this.Name; }
        }

        void IToolBar.Remove()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        bool IToolBar.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

		#region IToolBarButtonCollection Members

		IToolBarButton IToolBarButtonCollection.this[int index]
		{
			get
			{
				// Casts directly, so an index that points at a separator or other plain item
				// throws InvalidCastException.
				return (IToolBarButton)this.Items[index];
			}
		}

		IToolBarButton IToolBarButtonCollection.this[string text]
		{
			get
			{
				IToolBarButton button = null;

				// Items that are not IToolBarButton, such as separators, are skipped. The first
				// button whose command Text equals text exactly, ampersands included, is returned,
				// or null if there is none.
				foreach (object o in this.Items)
				{
					IToolBarButton cbutton = o as IToolBarButton;
					if (cbutton != null &&
						cbutton.Command.Text == text)
					{
						button = cbutton;
						break;
					}
				}

				return button;
			}
		}

		void IToolBarButtonCollection.Clear()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion
	}
}
