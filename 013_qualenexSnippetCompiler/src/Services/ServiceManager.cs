/*
 * Static registry built around one ServiceContainer shared by the whole application: code
 * elsewhere registers services on Instance, and each property here looks one up by a key type and
 * casts it. A lookup returns null when nothing is registered under that key and throws when the
 * object has a different type. LanguageManager, CommandManager and SettingsManager are looked up
 * by interface but cast to a class, so the object registered under each interface must be that
 * class.
 */
using System.ComponentModel.Design;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Services
{
	/// <summary>
	/// Registry for application services
	/// </summary>
	internal class ServiceManager
	{
		/// <summary>
		/// This is created once, when the type is initialized; the field is readonly, but its
		/// contents change as services are added.
		/// </summary>
		public static readonly ServiceContainer Instance = new ServiceContainer();
		/// <summary>
		/// The private constructor prevents instances, since every member is static.
		/// </summary>
		private ServiceManager()
		{
		}

		#region Static shortcut properties
		public static IEditor Editor
		{
			get
			{
				return (IEditor) Instance.GetService(typeof(IEditor));
			}
		}

		public static IEditorContainer EditorContainer
		{
			get
			{
				return (IEditorContainer) Instance.GetService(typeof(IEditorContainer));
			}
		}

		public static AddInManager AddInManager
		{
			get
			{
				return (AddInManager) Instance.GetService(typeof(AddInManager));
			}
		}

		/// <summary>
		/// Settings is keyed by its own class; EditorControl reads Settings.Default directly, so
		/// the two agree only if that same instance was registered here.
		/// </summary>
		public static qualenex.SnippetCompiler.Configuration.Settings Settings
		{
			get
			{
				return (qualenex.SnippetCompiler.Configuration.Settings) Instance.GetService(typeof(qualenex.SnippetCompiler.Configuration.Settings));
			}
		}

		public static LanguageManager LanguageManager
		{
			get
			{
				return (LanguageManager) Instance.GetService(typeof(ILanguageManager));
			}
		}

		public static CommandManager CommandManager
		{
			get
			{
				return (CommandManager) Instance.GetService(typeof(ICommandManager));
			}
		}

		public static IApplication Application
		{
			get
			{
				return (IApplication) Instance.GetService(typeof(IApplication));
			}
		}

		public static FindReplaceService FindReplace
		{
			get
			{
				return (FindReplaceService) Instance.GetService(typeof(FindReplaceService));
			}
		}

		public static BuildService BuildService
		{
			get
			{
				return (BuildService) Instance.GetService(typeof(BuildService));
			}
		}

		public static SettingsManager SettingsManager
		{
			get
			{
				return (SettingsManager) Instance.GetService(typeof(ISettingsManager));
			}
		}
		#endregion
	}
}
