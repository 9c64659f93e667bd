/*
 * Contract for a menu built from commands: submenus with optional images, command items with
 * optional shortcut keys, separators and toggle items, plus its child collection, a Popup event,
 * an Enabled flag and Remove.
 */
using System.Drawing;
using System.Windows.Forms;

using qualenex.SnippetCompiler.Commands;

namespace qualenex.SnippetCompiler.Controls
{
	public interface IMenu
	{
		bool Enabled { get; set; }

		Image Image { get; set; }

		IMenu AddMenu(string text);
		IMenu AddMenu(string text, Image image);
		IMenuItem AddMenuItem(ICommand command);
		IMenuItem AddMenuItem(ICommand command, Keys shortcutKey);
		
		void AddSeparator();

		IMenuItem AddToggleMenu(ICommand command);
		IMenuItem AddToggleMenu(ICommand command, Shortcut shortcut);

		IMenuCollection MenuItems { get; }
		
		event System.EventHandler Popup;

		void Remove();

		string Text { get; }
	}
}
