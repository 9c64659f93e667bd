/*
 * Contract for a named toolbar that adds buttons, toggle buttons and menu buttons from commands,
 * plus separators, exposes its buttons and visibility, and can remove itself.
 */
using System.Drawing;

using qualenex.SnippetCompiler.Commands;

namespace qualenex.SnippetCompiler.Controls
{
	public interface IToolBar
	{
		IToolBarButton AddButton(ICommand command);
		IMenuButton AddMenuButton(string text);
		IMenuButton AddMenuButton(string text, Image image);
		IMenuButton AddMenuButton(string text, ICommand command);
		void AddSeparator();
		IToolBarButton AddToggleButton(ICommand command);

		IToolBarButtonCollection Buttons { get; }

		string Name { get; }

		void Remove();

		bool Visible { get; set; }
	}
}
