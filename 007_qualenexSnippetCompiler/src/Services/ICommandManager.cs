/*
 * Registry of commands keyed by type; the indexer returns the registered instance, which the
 * project import uses to reach CloseAllCommand.
 */
using System;
using System.Collections;
using System.Reflection;

using qualenex.SnippetCompiler.Commands;

namespace qualenex.SnippetCompiler.Services
{
	public interface ICommandManager
	{
		event EventHandler AssembliesRegistered;

		ICollection Commands { get; }

		ICommand Add(ICommand command);

		void RegisterAssembly(Assembly assembly);

		bool Remove(Type commandType);

		ICommand this[Type commandType] { get; }
	}
}
