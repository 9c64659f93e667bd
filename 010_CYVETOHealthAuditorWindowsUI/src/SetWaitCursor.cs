/*
 * Shows the wait cursor for the length of a using block and puts the earlier cursor back when the
 * block ends.
 */
using System;
using System.Windows.Forms;

namespace CYVETO.HealthAuditor.WindowsUI
{
	/// <summary>
	/// Wait cursor while in scope.
	/// </summary>
	public class SetWaitCursor : IDisposable
	{
		private Cursor previousCursor;

		public SetWaitCursor()
		{
			previousCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
		}

		public void Dispose()
		{
			Cursor.Current = previousCursor;
		}
	}
}
