/*
 * Holds the options pages of an audit provider that has more than one, each on a tab of its own,
 * and stands for them all towards the options form: Options gathers the pages' options into one
 * dictionary and hands a dictionary to every page, and ValidateOptions checks every page.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;
using CYVETO.HealthAuditor.Common;

namespace CYVETO.HealthAuditor.WindowsUI
{
	/// <summary>
	/// Several options pages of one provider.
	/// </summary>
	public class MultiPage : System.Windows.Forms.UserControl, IOptionsPageBase
	{
		private TabControl pagesTabControl;
		private ArrayList pages = new ArrayList();

		public MultiPage()
		{
			this.pagesTabControl = new TabControl();
			this.pagesTabControl.Dock = DockStyle.Fill;
			this.Controls.Add(this.pagesTabControl);
		}

		/// <summary>
		/// Adds a page on a tab captioned with the page's text, or its name when it has none.
		/// </summary>
		public void AddPage(AuditProviderOptionsPageBase page)
		{
			TabPage tabPage = new TabPage(string.IsNullOrEmpty(page.Text) ? page.Name : page.Text);
			tabPage.Controls.Add(page);
			this.pagesTabControl.TabPages.Add(tabPage);
			pages.Add(page);
		}

		#region IOptionsPageBase Members

		public StringDictionary Options
		{
			get
			{
				StringDictionary allOptions = new StringDictionary();
				foreach (IOptionsPageBase page in pages)
				{
					StringDictionary pageOptions = page.Options;
					if (pageOptions != null)
					{
						foreach (DictionaryEntry entry in pageOptions)
						{
							allOptions[(string)entry.Key] = (string)entry.Value;
						}
					}
				}
				return allOptions;
			}
			set
			{
				foreach (IOptionsPageBase page in pages)
				{
					page.Options = value;
				}
			}
		}

		public void ValidateOptions()
		{
			foreach (IOptionsPageBase page in pages)
			{
				page.ValidateOptions();
			}
		}

		#endregion
	}
}
