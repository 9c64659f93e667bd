/*
 * A details-view ListView that can host controls (check boxes, picture boxes, link labels) in
 * its cells. Each embedded control remembers its column and its ListViewItem; the row is the
 * item's current index, so rows inserted before it move the control along. Controls are placed
 * from the item's bounds and the column widths (not from LVM_ messages, which Mono ignores), and
 * are placed again whenever the list lays out, resizes, paints, changes a column width or scrolls.
 * Depends on System.Windows.Forms and System.Drawing only: the Health Auditor links this file too.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.CodeAuditor.WindowsUI
{
	/// <summary>
	/// A ListView with controls embedded in its cells.
	/// </summary>
	public class ListViewEx : ListView
	{
		/// <summary>
		/// Raised after the user or code changed the width of a column.
		/// </summary>
		public delegate void ColumnsResizedEventHandler(object sender);

		/// <summary>
		/// Raised after a column width changed; the embedded controls are already placed again.
		/// </summary>
		public event ColumnsResizedEventHandler ColumnsResized;

		/// <summary>
		/// One control in one cell.
		/// </summary>
		private class EmbeddedControl
		{
			public Control Control;
			public int Column;
			public ListViewItem Item;
			public DockStyle Dock;
		}

		private const int WM_PAINT = 0x000F;

		private ArrayList _embeddedControls = new ArrayList();
		private bool _allowColumnResize = true;
		private Timer _scrollWatch;

		public ListViewEx()
		{
			// Mono draws the items on a child control, scrolls it without any event the list can
			// see and works out the places of new items later, so a light timer places the
			// controls again (setting unchanged bounds does nothing).
			_scrollWatch = new Timer();
			_scrollWatch.Interval = 150;
			_scrollWatch.Tick += new EventHandler(scrollWatch_Tick);
		}

		/// <summary>
		/// When false, the columns keep the widths they were given.
		/// </summary>
		public bool AllowColumnResize
		{
			get { return _allowColumnResize; }
			set { _allowColumnResize = value; }
		}

		/// <summary>
		/// Puts a control into the cell at column col of row row, sized by dock (None keeps the
		/// control's own size and centres it in the cell, Fill takes the whole cell).
		/// </summary>
		public void AddEmbeddedControl(Control c, int col, int row, DockStyle dock)
		{
			if (c == null) throw new ArgumentNullException("c");
			if (row < 0 || row >= Items.Count) throw new ArgumentOutOfRangeException("row");
			if (col < 0 || col >= Columns.Count) throw new ArgumentOutOfRangeException("col");

			EmbeddedControl ec = new EmbeddedControl();
			ec.Control = c;
			ec.Column = col;
			ec.Item = Items[row];
			ec.Dock = dock;
			_embeddedControls.Add(ec);

			c.Click += new EventHandler(embeddedControl_Click);
			Controls.Add(c);
			c.BringToFront();
			placeControl(ec);
			// Mono shows a control added to a list on screen only once the list redraws itself
			BeginUpdate();
			EndUpdate();
			_scrollWatch.Enabled = true;
		}

		/// <summary>
		/// Puts a control into a cell, filling it.
		/// </summary>
		public void AddEmbeddedControl(Control c, int col, int row)
		{
			AddEmbeddedControl(c, col, row, DockStyle.Fill);
		}

		/// <summary>
		/// Takes a control out of its cell and out of the list.
		/// </summary>
		public void RemoveEmbeddedControl(Control c)
		{
			for (int i = _embeddedControls.Count - 1; i >= 0; i--)
			{
				EmbeddedControl ec = (EmbeddedControl)_embeddedControls[i];
				if (ec.Control == c)
				{
					c.Click -= new EventHandler(embeddedControl_Click);
					Controls.Remove(c);
					_embeddedControls.RemoveAt(i);
				}
			}
			if (_embeddedControls.Count == 0) _scrollWatch.Enabled = false;
		}

		/// <summary>
		/// Takes every embedded control out of the list.
		/// </summary>
		public void RemoveAllEmbeddedControl()
		{
			foreach (EmbeddedControl ec in _embeddedControls)
			{
				ec.Control.Click -= new EventHandler(embeddedControl_Click);
				Controls.Remove(ec.Control);
			}
			_embeddedControls.Clear();
			_scrollWatch.Enabled = false;
		}

		/// <summary>
		/// The control in the cell at column col of row row, or null when the cell holds none.
		/// </summary>
		public Control GetEmbeddedControl(int col, int row)
		{
			foreach (EmbeddedControl ec in _embeddedControls)
			{
				if (ec.Column == col && ec.Item.ListView == this && ec.Item.Index == row)
				{
					return ec.Control;
				}
			}
			return null;
		}

		/// <summary>
		/// The bounds of a cell in client coordinates, from the item's bounds and the widths of
		/// the columns before it.
		/// </summary>
		protected Rectangle GetSubItemBounds(ListViewItem item, int col)
		{
			Rectangle itemBounds = item.Bounds;
			int left = itemBounds.Left;
			for (int i = 0; i < col; i++)
			{
				left += Columns[i].Width;
			}
			return new Rectangle(left, itemBounds.Top, Columns[col].Width, itemBounds.Height);
		}

		private void placeControl(EmbeddedControl ec)
		{
			if (ec.Item.ListView != this || ec.Column >= Columns.Count)
			{
				ec.Control.Top = -ec.Control.Height - 100;
				return;
			}
			Rectangle rc = GetSubItemBounds(ec.Item, ec.Column);
			// leave the grid lines visible
			rc.Inflate(-1, -1);
			switch (ec.Dock)
			{
				case DockStyle.Fill:
					break;
				case DockStyle.Top:
					rc.Height = ec.Control.Height;
					break;
				case DockStyle.Left:
					rc.Width = ec.Control.Width;
					break;
				case DockStyle.Bottom:
					rc.Offset(0, rc.Height - ec.Control.Height);
					rc.Height = ec.Control.Height;
					break;
				case DockStyle.Right:
					rc.Offset(rc.Width - ec.Control.Width, 0);
					rc.Width = ec.Control.Width;
					break;
				case DockStyle.None:
					rc = new Rectangle(rc.Left + (rc.Width - ec.Control.Width) / 2,
						rc.Top + (rc.Height - ec.Control.Height) / 2,
						ec.Control.Width, ec.Control.Height);
					break;
			}
			// a control that scrolled under the header or below the list is moved out of sight
			// (rather than hidden, which Mono does not undo on screen for a list's child)
			if (rc.Top < headerHeight() || rc.Bottom > ClientSize.Height)
			{
				rc.Y = -rc.Height - 100;
			}
			ec.Control.Bounds = rc;
		}

		/// <summary>
		/// Places every embedded control again.
		/// </summary>
		protected void PlaceEmbeddedControls()
		{
			if (View != View.Details) return;
			foreach (EmbeddedControl ec in _embeddedControls)
			{
				placeControl(ec);
			}
		}

		private int headerHeight()
		{
			if (HeaderStyle == ColumnHeaderStyle.None) return 0;
			// the header is as high as one line of the list's font plus its borders
			return Font.Height + 6;
		}

		private void scrollWatch_Tick(object sender, EventArgs e)
		{
			if (!IsHandleCreated || Items.Count == 0) return;
			PlaceEmbeddedControls();
		}

		private void embeddedControl_Click(object sender, EventArgs e)
		{
			// selecting the row the user clicked in, as a click on the cell would
			foreach (EmbeddedControl ec in _embeddedControls)
			{
				if (ec.Control == sender && ec.Item.ListView == this)
				{
					SelectedItems.Clear();
					ec.Item.Selected = true;
					break;
				}
			}
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			if (m.Msg == WM_PAINT && _embeddedControls.Count > 0)
			{
				PlaceEmbeddedControls();
			}
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			PlaceEmbeddedControls();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			PlaceEmbeddedControls();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			PlaceEmbeddedControls();
		}

		protected override void OnColumnWidthChanging(ColumnWidthChangingEventArgs e)
		{
			if (!_allowColumnResize)
			{
				e.NewWidth = Columns[e.ColumnIndex].Width;
				e.Cancel = true;
			}
			base.OnColumnWidthChanging(e);
		}

		protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
		{
			base.OnColumnWidthChanged(e);
			PlaceEmbeddedControls();
			if (ColumnsResized != null) ColumnsResized(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _scrollWatch != null)
			{
				_scrollWatch.Dispose();
				_scrollWatch = null;
			}
			base.Dispose(disposing);
		}
	}
}
