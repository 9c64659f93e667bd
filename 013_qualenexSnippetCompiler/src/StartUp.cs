using System;
using System.ComponentModel.Design;
using System.IO;
using System.Windows.Forms;
using System.Threading;

using qualenex.SnippetCompiler.Configuration;
using qualenex.SnippetCompiler.Controls.Options;
using qualenex.SnippetCompiler.Forms;
using qualenex.SnippetCompiler.Services;
using qualenex.SnippetCompiler.Upgraders;

namespace qualenex.SnippetCompiler
{
    public class StartUp
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for dialogs and
        /// clipboard use.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Both handlers go in before the form is created: ThreadException covers exceptions on
            // the UI message loop, the domain handler the rest, where the process still ends after
            // reporting.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

            MainForm mainForm = CreateApplication();

            // Files named on the command line (the Code Auditor's rule editor passes one snippet)
            // open once the window is up and its menus follow the open editors.
            mainForm.Shown += delegate
            {
                foreach (string arg in args)
                {
                    ServiceManager.EditorContainer.LoadFile(new FileInfo(arg), false);
                }
            };

            Application.Run(mainForm);
        }

        /// <summary>
        /// Creates the services, the main window, its commands, menus and toolbars, the options
        /// pages, the languages and the add-ins, each after what it needs.
        /// </summary>
        internal static MainForm CreateApplication()
        {
            ServiceContainer services = ServiceManager.Instance;

            // Settings come first: every other part reads them.
            Settings settings = Settings.Default;
            services.AddService(typeof(Settings), settings);

            SettingsManager settingsManager = new SettingsManager();
            services.AddService(typeof(ISettingsManager), settingsManager);
            settingsManager.RegisterSettingsControl(typeof(GeneralControl), "General");
            settingsManager.RegisterSettingsControl(typeof(EditorControl), "Editor");
            settingsManager.RegisterSettingsControl(typeof(FontsControl), "Fonts");
            settingsManager.RegisterSettingsControl(typeof(FilesControl), "Files");
            settingsManager.RegisterSettingsControl(typeof(BuildControl), "Build");
            settingsManager.RegisterSettingsControl(typeof(RuntimeControl), "Runtime");
            settingsManager.RegisterSettingsControl(typeof(IntellisenseControl), "IntelliSense");
            settingsManager.RegisterSettingsControl(typeof(DebugControl), "Debug");

            // Settings of older versions are brought up to date before the languages install
            // their syntax highlighting files.
            new Version2_0_7Upgrader(new Version2_0_8Upgrader(null)).Upgrade();
            settings.MostRecentVersion = Application.ProductVersion;

            services.AddService(typeof(ILanguageManager), new LanguageManager());
            AssemblyManager.LoadReferences();

            MainForm mainForm = new MainForm();
            services.AddService(typeof(IApplication), mainForm);
            mainForm.RegisterEditorService();
            services.AddService(typeof(FindReplaceService), new FindReplaceService(new FindReplaceForm()));
            services.AddService(typeof(BuildService), new BuildService());

            // Commands hook the services above when they are initialized, and ViewOutputCommand
            // listens to the command manager, so it is registered before the scan.
            CommandManager commandManager = new CommandManager();
            services.AddService(typeof(ICommandManager), commandManager);
            commandManager.RegisterAssemblies();

            mainForm.CreateMenusAndToolBars();
            MenuBuilder.CreateMainMenu();
            MenuBuilder.CreateContextMenu();
            ToolBarBuilder.CreateBuildToolBar();
            ToolBarBuilder.CreateTextEditorToolBar();

            AddInManager addInManager = new AddInManager();
            services.AddService(typeof(AddInManager), addInManager);
            addInManager.Load();

            return mainForm;
        }

        static private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            HandleException(e.Exception);
        }

        static private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            HandleException((Exception)e.ExceptionObject);
        }

        static private void HandleException(Exception e)
        {
            // Only the message is shown, not the type or stack trace.
            Util.ShowErrorMessageBox("Oops.  SnippetCompiler has experienced an unhandled exception.  Please let me know at feedback@toolmaker.example.  Thanks!\n\n{0}", e.Message);
        }
    }
}
