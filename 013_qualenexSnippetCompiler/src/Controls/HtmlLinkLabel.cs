/*
 * A borderless RichTextBox that is not selectable, used as a label, which exposes an
 * HtmlLinkClicked event carrying the clicked href. Its text-change override turns painting off
 * with WM_SETREDRAW, sends scroll-position messages around the base handling, then turns painting
 * back on and forces a repaint. HtmlLinkClickedEventArgs carries the href and a Handled flag that
 * the handler can set.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace qualenex.SnippetCompiler.Controls
{
	public delegate void HtmlLinkClickedEventHandler(object sender, HtmlLinkClickedEventArgs e);

	#region HtmlLinkLabel
	public class HtmlLinkLabel : RichTextBox
	{
		#region Declarations
		private static int WM_USER = 0x400;
		private static int EM_GETSCROLLPOS = (WM_USER + 221);
		private static int EM_SETSCROLLPOS = (WM_USER + 222);
		private static int WM_SETREDRAW = 0x000B;

		[DllImport("user32.dll")]
		private static extern IntPtr SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);
		#endregion

		#region Initialize
		public HtmlLinkLabel()
		{
			InitializeComponent();

		}
		#endregion
		
		#region InitializeComponent
		/// <summary>
		/// Clearing Selectable keeps the control from taking focus by clicking or tabbing, and
		/// removing the border makes it look like a plain label.
		/// </summary>
		private void InitializeComponent()
		{
			this.SetStyle(ControlStyles.Selectable, false);
			this.BorderStyle = BorderStyle.None;
		}
		#endregion

		#region Events
		/// <summary>
		/// Raises the HtmlLinkClicked event when a link is clicked.
		/// </summary>
		/// <param name="href"></param>
		protected void OnHtmlLinkClicked(string href)
		{
			// The delegate is null when nobody has subscribed, so the event is raised only if a
			// handler is attached.
			if(HtmlLinkClicked != null)
				HtmlLinkClicked(this, new HtmlLinkClickedEventArgs(href));
		}

		/// <summary>
		/// Raised when a link is clicked.
		/// </summary>
		public event HtmlLinkClickedEventHandler HtmlLinkClicked;

		/// <summary>
		/// Redraw is switched off before the base call and back on afterwards, so the text update
		/// and any TextChanged handlers do not show flicker while the content changes.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			// The window messages below are Win32 only; elsewhere the text changes as it is.
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
			{
				base.OnTextChanged(e);
				return;
			}

			IntPtr scroll = Marshal.AllocHGlobal(8);
			IntPtr hWnd = this.Handle;

			// stop redraw
			SendMessage(hWnd, WM_SETREDRAW, new IntPtr(0), new IntPtr(0));

			// get scroll position
			SendMessage(hWnd, EM_GETSCROLLPOS, new IntPtr(0), scroll);
		
			// The base call raises TextChanged to subscribers while painting is still switched
			// off.
			base.OnTextChanged (e);
		
			// restore scroll position
			SendMessage(hWnd, EM_SETSCROLLPOS, new IntPtr(0), scroll);
			Marshal.FreeHGlobal(scroll);

			// restart redraw
			SendMessage(hWnd, WM_SETREDRAW, new IntPtr(1), new IntPtr(0));

			// repaint control
			this.Refresh();
		}
		#endregion
	}
	#endregion

	#region HtmlLinkClickedEventArgs
	/// <summary>
	/// Used to pass the value of an HTML link to the event handler.
	/// </summary>
	public class HtmlLinkClickedEventArgs: EventArgs
	{
		public HtmlLinkClickedEventArgs(string href)
		{
			this.href = href;
		}
		string href;
		/// <summary>
		/// Handled starts false and stays false unless a handler sets it, as AboutForm does for
		/// "thanks".
		/// </summary>
		bool handled = false;

		public string Href
		{
			get
			{
				return href;
			}
		}

		public bool Handled
		{
			get
			{
				return handled;
			}
			set
			{
				handled = value;
			}

		}		
	}
	#endregion

}
