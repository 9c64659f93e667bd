/*
 * Stores the IServiceProvider handed to its constructor in a private field and offers a
 * parameterless Load.
 */
using System;

namespace qualenex.SnippetCompiler.Services
{
	public class ProjectManager
	{
		private IServiceProvider _serviceProvider;

		public ProjectManager(IServiceProvider serviceProvider)
		{
			_serviceProvider = serviceProvider;
		}

		public void Load()
		{
			
		}
	}
}
