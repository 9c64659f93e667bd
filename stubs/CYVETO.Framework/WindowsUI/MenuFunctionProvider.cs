// Stand-in for CYVETO.Framework.WindowsUI.MenuFunctionProvider (the maker's shared framework):
// fills a form's standard menus and routes their commands to events. The help pages open in the
// browser of the program's "Browser" setting when there is one, else through the shell.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Windows.Forms;

namespace CYVETO.Framework.WindowsUI
{
    /// <summary>What a menu item stands for in the standard menus.</summary>
    public enum MenuFunctions
    {
        None,
        File,
        Help,
        Close,
        Exit,
        UserGuide,
        KnowledgeBase,
        About
    }

    /// <summary>
    /// Completes ParentForm's main menu when the form loads: the File menu ends with Exit, the
    /// Help menu holds User Guide, Knowledge Base and About. A top menu is found by its function,
    /// else by its text (File, Help). Items whose function is Close, Exit or About raise
    /// CloseRequest, ExitRequest or AboutRequest.
    /// </summary>
    [ProvideProperty("MenuFunction", typeof(MenuItem))]
    public class MenuFunctionProvider : Component, IExtenderProvider
    {
        private readonly Dictionary<MenuItem, MenuFunctions> _functions = new Dictionary<MenuItem, MenuFunctions>();
        private Form _parentForm;

        public event EventHandler CloseRequest;
        public event EventHandler ExitRequest;
        public event EventHandler AboutRequest;

        /// <summary>Whether a standard Tools menu is wanted; the forms here bring their own.</summary>
        [DefaultValue(false)]
        public bool GenerateDefaultToolMenu { get; set; }

        [DefaultValue(null)]
        public string KnowledgeBaseUrl { get; set; }

        [DefaultValue(null)]
        public string UserGuideUrl { get; set; }

        /// <summary>The form whose main menu is completed when it loads.</summary>
        public Form ParentForm
        {
            get { return _parentForm; }
            set
            {
                if (_parentForm != null)
                    _parentForm.Load -= new EventHandler(ParentForm_Load);
                _parentForm = value;
                if (_parentForm != null)
                    _parentForm.Load += new EventHandler(ParentForm_Load);
            }
        }

        public bool CanExtend(object extendee)
        {
            return extendee is MenuItem;
        }

        public MenuFunctions GetMenuFunction(MenuItem item)
        {
            MenuFunctions function;
            return _functions.TryGetValue(item, out function) ? function : MenuFunctions.None;
        }

        public void SetMenuFunction(MenuItem item, MenuFunctions function)
        {
            _functions[item] = function;
        }

        private void ParentForm_Load(object sender, EventArgs e)
        {
            Menu menu = _parentForm.Menu;
            if (menu == null)
                return;

            foreach (KeyValuePair<MenuItem, MenuFunctions> pair in _functions)
                Wire(pair.Key, pair.Value);

            MenuItem file = FindTopMenu(menu, MenuFunctions.File, "File");
            if (file != null && !HasFunction(file, MenuFunctions.Exit))
            {
                if (file.MenuItems.Count > 0)
                    file.MenuItems.Add("-");
                AddItem(file, "E&xit", MenuFunctions.Exit);
            }

            MenuItem help = FindTopMenu(menu, MenuFunctions.Help, "Help");
            if (help == null)
            {
                help = new MenuItem("&Help");
                menu.MenuItems.Add(help);
            }
            if (help.MenuItems.Count == 0)
            {
                AddItem(help, "&User Guide", MenuFunctions.UserGuide);
                AddItem(help, "&Knowledge Base", MenuFunctions.KnowledgeBase);
                help.MenuItems.Add("-");
                AddItem(help, "&About " + MessageBoxHelper.ProductName + "...", MenuFunctions.About);
            }
        }

        private MenuItem FindTopMenu(Menu menu, MenuFunctions function, string text)
        {
            foreach (MenuItem item in menu.MenuItems)
            {
                if (GetMenuFunction(item) == function)
                    return item;
            }
            foreach (MenuItem item in menu.MenuItems)
            {
                if (String.Compare(item.Text.Replace("&", ""), text, StringComparison.OrdinalIgnoreCase) == 0)
                    return item;
            }
            return null;
        }

        private bool HasFunction(MenuItem parent, MenuFunctions function)
        {
            foreach (MenuItem item in parent.MenuItems)
            {
                if (GetMenuFunction(item) == function)
                    return true;
            }
            return false;
        }

        private void AddItem(MenuItem parent, string text, MenuFunctions function)
        {
            MenuItem item = new MenuItem(text);
            parent.MenuItems.Add(item);
            SetMenuFunction(item, function);
            Wire(item, function);
        }

        private void Wire(MenuItem item, MenuFunctions function)
        {
            item.Click -= new EventHandler(Item_Click);
            if (function != MenuFunctions.None && function != MenuFunctions.File && function != MenuFunctions.Help)
                item.Click += new EventHandler(Item_Click);
        }

        private void Item_Click(object sender, EventArgs e)
        {
            switch (GetMenuFunction((MenuItem)sender))
            {
                case MenuFunctions.Close:
                    if (CloseRequest != null) CloseRequest(this, EventArgs.Empty);
                    break;
                case MenuFunctions.Exit:
                    if (ExitRequest != null) ExitRequest(this, EventArgs.Empty);
                    break;
                case MenuFunctions.About:
                    if (AboutRequest != null) AboutRequest(this, EventArgs.Empty);
                    break;
                case MenuFunctions.UserGuide:
                    Open(UserGuideUrl);
                    break;
                case MenuFunctions.KnowledgeBase:
                    Open(KnowledgeBaseUrl);
                    break;
            }
        }

        private static void Open(string url)
        {
            string browser = ConfigurationManager.AppSettings["Browser"];
            if (String.IsNullOrEmpty(browser))
                Process.Start(url);
            else
                Process.Start(System.IO.Path.Combine(Application.StartupPath, browser), "\"" + url + "\"");
        }
    }
}
