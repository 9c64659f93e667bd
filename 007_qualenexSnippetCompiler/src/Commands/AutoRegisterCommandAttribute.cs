/*
 * Marks a command class that CommandManager creates and registers on its own when it scans an
 * assembly; such a class needs a public parameterless constructor.
 */
using System;

namespace qualenex.SnippetCompiler.Commands
{
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public class AutoRegisterCommandAttribute : Attribute
	{
	}
}
