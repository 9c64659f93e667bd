/*
 * Keeps commands in two dictionaries, one by type and one by unique name. RegisterAssemblies scans
 * this assembly and the one defining ICommand for types marked for auto-registration. Each marked
 * type is created through its parameterless constructor, initialised and added, and then
 * AssembliesRegistered is raised.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using qualenex.SnippetCompiler.Commands;

namespace qualenex.SnippetCompiler.Services
{
	public class CommandManager : ICommandManager
	{
		private Dictionary<string,ICommand> _commandsByName = new Dictionary<string, ICommand>();
		private Dictionary<Type,ICommand> _commandsByType = new Dictionary<Type, ICommand>();
		public event EventHandler AssembliesRegistered;

		public ICollection Commands
		{
			get
			{
				return _commandsByType.Values;
			}
		}

		public bool Remove( Type type )
		{
			ICommand command;
			if( _commandsByType.TryGetValue( type, out command ) )
			{
				_commandsByName.Remove( command.Name );
			}
			return _commandsByType.Remove( type );
		}

		public void RegisterAssemblies()
		{
			RegisterAssembly( Assembly.GetExecutingAssembly() );
			RegisterAssembly( Assembly.GetAssembly( typeof(ICommand) ) );
			if( AssembliesRegistered != null )
			{
				AssembliesRegistered( this, EventArgs.Empty );
			}
		}

		public ICommand Add( ICommand command )
		{
			Type type = command.GetType();
			// A name or type already present is rejected with a warning, and null is returned
			// instead of the command, so neither map is changed.
			if( _commandsByName.ContainsKey( command.Name ) )
			{
				string message = string.Format(
					"A command with the name '{0}' already exists. The command of type '{1}' will not be loaded.", command.Name, type.FullName );
				MessageBox.Show( message, "Load Command", MessageBoxButtons.OK, MessageBoxIcon.Warning );
				command = null;
			}
			else if( _commandsByType.ContainsKey( type ) )
			{
				string message = string.Format(
					"The command of type '{0}' has already been loaded.", type.FullName );
				MessageBox.Show( message, "Load Command", MessageBoxButtons.OK, MessageBoxIcon.Warning );
				command = null;
			}
			else
			{
				_commandsByType.Add( type, command );
				_commandsByName.Add( command.Name, command );
			}
			return command;
		}

		public void RegisterAssembly( Assembly assembly )
		{
			foreach( Type type in assembly.GetTypes() )
			{
				if( Attribute.IsDefined( type, typeof(AutoRegisterCommandAttribute) ) )
				{
					ICommand command;
					try
					{
						// A type that can't be created, for example one with no public
						// parameterless constructor or one whose constructor throws, is reported
						// and skipped, and the scan goes on.
						command = (ICommand)Activator.CreateInstance( type );
					}
					catch( Exception ex )
					{
						string message = string.Format(
							"There was an exception while loading the '{0}' command and it will be skipped. The error follows:\n\n{1}",
							type.Name, ex.Message );
						MessageBox.Show( message, "Error Loading Command", MessageBoxButtons.OK, MessageBoxIcon.Error );
						continue;
					}
					// Initialize runs before Add, so a command later rejected as a duplicate has
					// still been initialised.
					command.Initialize( ServiceManager.Instance );
					Add( command );
				}
			}
		}

		public ICommand this[ Type type ]
		{
			get
			{
				ICommand value;
				if( _commandsByType.TryGetValue( type, out value ) == false )
				{
					return null;
				}
				return value;
			}
		}

		public ICommand this[ string name ]
		{
			get
			{
				// Unlike the type indexer, which returns null, an unknown name throws
				// KeyNotFoundException.
				return _commandsByName[ name ];
			}
		}
	}
}
