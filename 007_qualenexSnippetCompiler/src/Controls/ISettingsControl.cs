/*
 * An options page that is initialized with the service container and stores its values through
 * Save.
 */
using System.ComponentModel.Design;

namespace qualenex.SnippetCompiler.Controls
{
	public interface ISettingsControl
	{
		void Initialize(ServiceContainer serviceContainer);

		void Save();
	}
}
