/*
 * Lets the user reorder tabs by dragging one tab over another. Mouse-down coordinates are passed
 * to CalcRectDragBox. During a drag, OnDragOver hit-tests the pointer against the tab headers,
 * swaps the dragged CodeTabPage with the page under it and selects it, so the dragged page follows
 * the pointer. The hit-test and index helpers work in client coordinates and compare pages by
 * reference.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace qualenex.SnippetCompiler
{
	/// <summary>
	/// Summary description for CodeTabControl.
	/// </summary>
	public partial class CodeTabControl : TabControl
	{
		// Declare a Rectangle to represent the DragBox area
		private Rectangle _rectDragBoxFromMouseDown;
		private System.ComponentModel.IContainer components;
		private Point _dragOffset;
		bool _isDragging = false;
		private ToolTip toolTip = new ToolTip();
		private int _lastHoverTab = -1;

		public CodeTabControl()
		{
			AllowDrop = true;
		}

		public CodeTabPage GetTabPageAtPoint(Point point)
		{
			return GetTabPageAtPoint(point.X, point.Y);
		}

		/// <summary>
		/// Returns the first page whose header rectangle contains the client point. Unlike
		/// GetTabPageByTab, a point over no header throws instead of returning null.
		/// </summary>
		public CodeTabPage GetTabPageAtPoint(int x, int y)
		{
			for (int i = 0; i < TabPages.Count; ++i)
			{
				if (GetTabRect(i).Contains(x, y))
				{
					return (CodeTabPage) TabPages[i];
				}
			}

			throw new Exception("Could not find tab at point: " + new Point(x, y));
		}

		/// <summary>
		/// Casts the base selection, so the getter yields null when nothing is selected and fails
		/// if the selected page is not a CodeTabPage.
		/// </summary>
		public CodeTabPage SelectedTab
		{
			get
			{
				return (CodeTabPage) base.SelectedTab;
			}
			set
			{
				base.SelectedTab = value;
			}
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver (e);
			SuspendLayout();
			Point cp = new Point(e.X, e.Y);
			// DragEventArgs coordinates are in screen space, so they must be converted to client
			// space before they are tested against GetTabRect.
			cp = PointToClient(cp);
			TabPage currentTab = GetTabPageByTab(cp);

			if (currentTab != null)
			{
				if (e.Data.GetDataPresent(typeof(CodeTabPage)))
				{
					e.Effect = DragDropEffects.Move;
					CodeTabPage draggedTab = (CodeTabPage) e.Data.GetData(typeof(CodeTabPage));
					int draggedIndex = FindIndex(draggedTab);
					int currentIndex = FindIndex(currentTab);

					// Pages are swapped, not shifted: dragging A over C in A,B,C gives C,B,A.
					// Selecting the moved page keeps it the selected page on the next DragOver.
					if (draggedIndex != currentIndex)
					{
						TabPage tempPage = TabPages[draggedIndex];
						TabPage tempPage2 = TabPages[currentIndex];
						TabPages[currentIndex] = tempPage;
						TabPages[draggedIndex] = tempPage2;

						SelectedTab = (CodeTabPage) tempPage;
					}
				}
				ResumeLayout();
			}
			else
			{
				e.Effect = DragDropEffects.None;
				ResumeLayout();
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			CalcRectDragBox(e.X, e.Y);
		}

		private TabPage GetTabPageByTab(Point pt)
		{
			TabPage result = null;

			for (int i=0; i<TabPages.Count; ++i)
			{
				if (GetTabRect(i).Contains(pt))
				{
					result = TabPages[i];
					break;
				}
			}
			return result;
		}


		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.toolTip.AutoPopDelay = 10000;
			this.toolTip.InitialDelay = 500;
			this.toolTip.ReshowDelay = 100;
			this.toolTip.ShowAlways = true;
		}
		#endregion


		/// <summary>
		/// Compares by reference and returns -1 when the page is not in this control.
		/// </summary>
		private int FindIndex(TabPage page)
		{
			for (int i=0; i<TabPages.Count; ++i)
			{
				if (TabPages[i] == page)
				{
					return i;
				}
			}
			return -1;
		}
	}//eoc

}
