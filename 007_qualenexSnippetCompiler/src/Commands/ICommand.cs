/*
 * Contract every command implements: a name, display text with an access-key ampersand, images,
 * Enabled and Selected flags with change events, Initialize with the shared ServiceContainer, and
 * Execute to run it.
 */
using System.ComponentModel.Design;
using System.Drawing;

namespace qualenex.SnippetCompiler.Commands
{
	public interface ICommand
	{
		bool Enabled { get; set; }
		event System.EventHandler EnabledChanged;

		void Execute();

		void Initialize(ServiceContainer serviceContainer);

		Image LargeImage { get; }
		string Name { get; }

		bool Selected { get; set; }
		event System.EventHandler SelectedChanged;

		Image SmallImage { get; }
		Color SmallImageTransparencyColor { get; }

		string Text { get; }
		event System.EventHandler TextChanged;

		string ToolTipText { get; }
	}
}
