/*
 * Base for every command: a fixed name, Enabled and Selected flags that raise their events only on
 * a change, images taken from the embedded resource that SmallImageName names, and shortcuts to
 * the services a command works with. The current editor is looked up on every use, because the
 * IEditor service changes with the selected tab.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;

using qualenex.SnippetCompiler.Configuration;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Commands
{
	public abstract class CommandBase : ICommand
	{
		public event EventHandler EnabledChanged;
		public event EventHandler SelectedChanged;
		public event EventHandler TextChanged;

		private string _name;
		private bool _enabled = true;
		private bool _selected;
		private ServiceContainer _serviceContainer;

		protected CommandBase(string name)
		{
			_name = name;
		}

		public string Name
		{
			get { return _name; }
		}

		public abstract string Text { get; }

		public abstract void Execute();

		public virtual string ToolTipText
		{
			get { return Text; }
		}

		public bool Enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled != value)
				{
					_enabled = value;
					if (EnabledChanged != null)
					{
						EnabledChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		public bool Selected
		{
			get { return _selected; }
			set
			{
				if (_selected != value)
				{
					_selected = value;
					if (SelectedChanged != null)
					{
						SelectedChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// For commands whose Text changes while they are shown.
		/// </summary>
		protected void OnTextChanged()
		{
			if (TextChanged != null)
			{
				TextChanged(this, EventArgs.Empty);
			}
		}

		public void Initialize(ServiceContainer serviceContainer)
		{
			_serviceContainer = serviceContainer;
			OnInitialize();
		}

		/// <summary>
		/// Runs once the service container is known; commands hook the services' events here.
		/// </summary>
		protected virtual void OnInitialize()
		{
		}

		#region Images

		/// <summary>
		/// The file name of the small image under qualenex.SnippetCompiler.Resources.Images in the
		/// command's own assembly, e.g. "Open.png"; null for a command without one.
		/// </summary>
		protected virtual string SmallImageName
		{
			get { return null; }
		}

		public virtual Image SmallImage
		{
			get
			{
				if (SmallImageName == null)
				{
					return null;
				}

				Stream stream = GetType().Assembly.GetManifestResourceStream("qualenex.SnippetCompiler.Resources.Images." + SmallImageName);
				if (stream == null)
				{
					return null;
				}
				return Image.FromStream(stream);
			}
		}

		public virtual Color SmallImageTransparencyColor
		{
			get { return Color.Empty; }
		}

		public virtual Image LargeImage
		{
			get { return null; }
		}

		#endregion

		#region Services

		/// <summary>
		/// The container handed to Initialize; commands created by hand and never initialized use
		/// the one their creator registered them in, so this is null for them until Initialize.
		/// </summary>
		protected ServiceContainer ServiceContainer
		{
			get { return _serviceContainer; }
		}

		protected IEditor Editor
		{
			get { return (IEditor)_serviceContainer.GetService(typeof(IEditor)); }
		}

		protected IEditorContainer EditorContainer
		{
			get { return (IEditorContainer)_serviceContainer.GetService(typeof(IEditorContainer)); }
		}

		protected Settings Settings
		{
			get { return (Settings)_serviceContainer.GetService(typeof(Settings)); }
		}

		protected IApplication Application
		{
			get { return (IApplication)_serviceContainer.GetService(typeof(IApplication)); }
		}

		#endregion
	}
}
