/*
 * Contract for an add-in: a name, initialization with the shared service container, and an
 * optional About box.
 */
using System.ComponentModel.Design;

namespace qualenex.SnippetCompiler
{
	public interface IAddIn
	{
		bool HasAbout
		{
			get;
		}

		void Initialize(ServiceContainer serviceContainer);

		string Name
		{
			get;
		}

		void ShowAbout();
	}
}
