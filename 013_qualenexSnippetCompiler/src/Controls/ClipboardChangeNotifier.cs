/*
 * Joins the form's window to the Win32 clipboard viewer chain so that ClipboardChanged fires
 * whenever the clipboard content changes. When the form's handle is created, the notifier
 * subclasses it, registers it with SetClipboardViewer and keeps the next viewer's handle. When the
 * handle is destroyed, it unlinks itself from the chain and releases the handle.
 */
using System;
using System.Windows.Forms;

namespace qualenex.SnippetCompiler.Controls
{
	public class ClipboardChangeNotifier : NativeWindow
	{
		[System.Runtime.InteropServices.DllImport("User32.dll",CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern IntPtr SetClipboardViewer(IntPtr hWnd);

		[System.Runtime.InteropServices.DllImport("User32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern bool ChangeClipboardChain(
			IntPtr hWndRemove,  // handle to window to remove
			IntPtr hWndNewNext  // handle to next window
			);

		[System.Runtime.InteropServices.DllImport("user32.dll",CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern int SendMessage(
			IntPtr hwnd,      // handle to destination window
			int wMsg,        // message
			IntPtr wParam,  // first message parameter
			IntPtr lParam   // second message parameter
			);

		public event EventHandler ClipboardChanged;

		/// <summary>
		/// The next window in the viewer chain, as returned by SetClipboardViewer; it is zero when
		/// no other viewer follows.
		/// </summary>
		IntPtr _nextClipboardViewer;

		public ClipboardChangeNotifier( Form form )
		{
			// The clipboard viewer chain is Win32 only; elsewhere no change is reported.
			if( Environment.OSVersion.Platform != PlatformID.Win32NT )
			{
				return;
			}

			form.HandleCreated += new EventHandler(form_HandleCreated);
			form.HandleDestroyed += new EventHandler(form_HandleDestroyed);

			// The main window creates the notifier after its handle exists, so it joins the chain
			// at once.
			if( form.IsHandleCreated )
			{
				form_HandleCreated( form, EventArgs.Empty );
			}
		}

		protected void OnClipboardChanged()
		{
			if( ClipboardChanged != null )
			{
				ClipboardChanged( this, EventArgs.Empty );
			}
		}

		private void form_HandleCreated(object sender, EventArgs e)
		{
			AssignHandle( ((Form)sender).Handle );
			_nextClipboardViewer = SetClipboardViewer( Handle );
		}

		private void form_HandleDestroyed(object sender, EventArgs e)
		{
			ChangeClipboardChain( Handle, _nextClipboardViewer );
			ReleaseHandle();
		}

		protected override void WndProc(ref Message m)
		{
			const int WM_DRAWCLIPBOARD = 0x0308;
			const int WM_CHANGECBCHAIN = 0x030D;

			switch( m.Msg )
			{

				case WM_DRAWCLIPBOARD:
					OnClipboardChanged();
					// Each viewer must pass the message on so that windows later in the chain are
					// notified too.
					SendMessage( _nextClipboardViewer, m.Msg, m.WParam, m.LParam );
					break;

				case WM_CHANGECBCHAIN:
					// If the window leaving the chain is our next one, we link past it to its
					// successor in LParam; otherwise the notice is forwarded down the chain.
					if( m.WParam == _nextClipboardViewer )
					{
						_nextClipboardViewer = m.LParam;
					}
					else
					{
						SendMessage( _nextClipboardViewer, m.Msg, m.WParam, m.LParam );
					}
					break;

				default:
					base.WndProc (ref m);
					break;
			}

		}
	}
}
