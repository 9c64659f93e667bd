/*
 * Fills the application's menus and toolbar drop-downs from commands and from files on disk. The
 * New and Open menus, and the matching Standard toolbar split buttons, are cleared and rebuilt on
 * every call. Each starts with a fixed command and a separator, followed by a tree mirroring a
 * folder: subfolders become submenus and files become open commands. The popup handlers at the end
 * trigger that rebuild, so the lists track the folders' current contents each time they run.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using qualenex.SnippetCompiler.Services;
using qualenex.SnippetCompiler.Controls;
using qualenex.SnippetCompiler.Commands;
using qualenex.SnippetCompiler.Forms;

namespace qualenex.SnippetCompiler
{
    class MenuBuilder
    {
        public static void CreateMainMenu()
        {
            CommandManager cm = ServiceManager.CommandManager;
            IMenu mainMenu = ServiceManager.Application.MainMenu;

            // Existing menus are looked up by their exact caption, ampersand included, so "&Edit"
            // must match the menu's text character for character.
            IMenu editMenu = mainMenu.MenuItems["&Edit"];
			IMenu outliningMenu = editMenu.AddMenu("&Outlining");
			outliningMenu.AddMenuItem(cm[typeof(ToggleOutliningExpansionCommand)]);
			outliningMenu.AddMenuItem(cm[typeof(ToggleAllOutliningCommand)]);
			outliningMenu.AddMenuItem(cm[typeof(StopOutliningCommand)]);
        }

		public static void CreateContextMenu()
		{
			CommandManager cm = ServiceManager.CommandManager;
			IMenu contextMenu = ServiceManager.Application.EditorContextMenu;

			contextMenu.AddMenuItem(cm[typeof(CutCommand)]);
			contextMenu.AddMenuItem(cm[typeof(CopyCommand)]);
			contextMenu.AddMenuItem(cm[typeof(PasteCommand)]);
			contextMenu.AddSeparator();
			IMenu outliningMenu = contextMenu.AddMenu("Outlining");
			outliningMenu.AddMenuItem(cm[typeof(ToggleOutliningExpansionCommand)]);
			outliningMenu.AddMenuItem(cm[typeof(ToggleAllOutliningCommand)]);
			outliningMenu.AddMenuItem(cm[typeof(StopOutliningCommand)]);
		}

        public static void CreateTemplateMenuItems()
        {
			// The method does not continue until TemplatesPath names an existing folder; each pass
			// shows the error and then the options dialog on its Files page so the path can be
			// changed.
			while (!Directory.Exists(ServiceManager.Settings.TemplatesPath))
			{
				MessageBox.Show("Can't load templates since the Templates folder does not exist.", "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				OptionsForm form = new OptionsForm();
				form.StartPosition = FormStartPosition.CenterScreen;
				form.ShowDialog("Files");
				form.Dispose();
			}

            IApplication app = ServiceManager.Application;
            IMenu mainMenu = app.MainMenu;
            IMenu fileMenu = mainMenu.MenuItems["&File"];
            IMenu newMenu = fileMenu.MenuItems["&New"];
            // Toolbar buttons are found by their command's Text, so "&Default" must match it
            // exactly; the lookup yields null when nothing matches.
            IToolBarButton tbb = app.ToolBars["Standard"].Buttons["&Default"];

            //Clear all items.
            newMenu.MenuItems.Clear();
            newMenu.AddMenuItem(new NewDefaultCommand(), Keys.N | Keys.Control);
            newMenu.AddSeparator();

            tbb.Menu.MenuItems.Clear();
            tbb.Menu.AddMenuItem(new NewDefaultCommand(), Keys.N | Keys.Control);
            tbb.Menu.AddSeparator();

            // The menu and the toolbar drop-down are built from the same folder, with isTemplate
            // true so the entries open as templates.
            CreateOpenMenuItems(newMenu, new DirectoryInfo(
                ServiceManager.Settings.TemplatesPath), true);
            CreateOpenMenuItems(tbb.Menu, new DirectoryInfo(
                ServiceManager.Settings.TemplatesPath), true);
		}

        public static void CreateOpenMenuItems()
        {
			string path = ServiceManager.Settings.SavedSnippetsPath;
			// With no saved path, this falls back to a My Code Snippets folder under the user's
			// Documents folder and creates it if needed. The result is stored back into settings
			// so later calls reuse it.
			if (string.IsNullOrEmpty(path))
			{
				path = Environment.GetFolderPath(
					Environment.SpecialFolder.Personal);
				path = Path.Combine(path, "My Code Snippets");
			}

			if (!Directory.Exists(path))
				Directory.CreateDirectory(path);

			ServiceManager.Settings.SavedSnippetsPath = path;

			IApplication app = ServiceManager.Application;
			IToolBarButton tbb = app.ToolBars["Standard"].Buttons["&Open..."];
			IMenu mainMenu = app.MainMenu;
			IMenu fileMenu = mainMenu.MenuItems["&File"];

			IMenu openMenu = fileMenu.MenuItems["&Open"];
			openMenu.MenuItems.Clear();

			tbb.Menu.MenuItems.Clear();

			ICommand command =
				ServiceManager.CommandManager[typeof(OpenFileCommand)];

			openMenu.AddMenuItem(command, Keys.O | Keys.Control);
			openMenu.AddSeparator();

			tbb.Menu.AddMenuItem(command, Keys.O | Keys.Control);
			tbb.Menu.AddSeparator();

			CreateOpenMenuItems(openMenu, new DirectoryInfo(path),
				false);
            CreateOpenMenuItems(tbb.Menu, new DirectoryInfo(path),
                false);
        }

		public static void CreateOpenMenuItems(
			IMenu parentMenu, DirectoryInfo dirInfo, bool isTemplate)
		{
			foreach (DirectoryInfo childDirInfo in dirInfo.GetDirectories())
			{
                // Hidden folders and files are skipped, tested through the Hidden attribute bit.
                if((childDirInfo.Attributes & FileAttributes.Hidden)!=0)
					continue;


				IMenu menu = parentMenu.AddMenu(childDirInfo.Name, Images.Open);
				menu.Image = Images.Folder;
				CreateOpenMenuItems(menu, childDirInfo, isTemplate);
			}

            foreach (FileInfo fileInfo in dirInfo.GetFiles())
            {
                if((fileInfo.Attributes & FileAttributes.Hidden)!=0)
					continue;

                //Check that the file is loadable by SC
                string ext = fileInfo.Extension;
                // Extension includes the leading dot, so a length of one or less means there is
                // none. The dot is stripped before asking the language manager, and files of
                // unknown languages are left out; for example Program.cs is checked as "cs".
                if (ext.Length <= 1 || ServiceManager.LanguageManager.GetLanguageByExtension(
                    fileInfo.Extension.Substring(1)) == null)
                    continue;

                parentMenu.AddMenuItem(new OpenFileMenuCommand(
                    fileInfo, isTemplate));
            }
		}

        /// <summary>
        /// Rebuilds the Open lists from disk whenever it is invoked; its EventHandler signature
        /// lets it be attached to a split button's Popup.
        /// </summary>
        public static void OpenMenuButton_Popup(object sender, EventArgs e)
        {
            CreateOpenMenuItems();
        }

        public static void NewMenuButton_Popup(object sender, EventArgs e)
        {
            CreateTemplateMenuItems();
        }
    }
}
