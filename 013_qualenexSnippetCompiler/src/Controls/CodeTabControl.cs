/*
 * Hosts one editor per tab and keeps the service registry's IEditor entry pointing at the selected
 * tab. LoadFile checks that the file exists and finds a language by its extension, then builds a
 * CodeTabPage, adds it and selects it. LoadProject calls LoadFile for each project file and then
 * swaps in the project's references. Close can prompt to save and can be cancelled. The mouse
 * handlers share a drag box: mouse down sets it, leaving it with the left button held starts a tab
 * drag, and drag-over swaps tab positions under the pointer.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using qualenex.SnippetCompiler.Languages;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Controls
{
	internal class CodeTabControl : TabControl, IEditorContainer
	{
		public event EventHandler SelectedEditorChanged;
		public event EditorEventHandler EditorClosing;
		public event EditorEventHandler EditorClosed;
		public event EditorEventHandler FileLoaded;
		public event EditorEventHandler FileLoading;

		public CodeTabControl()
		{
			AllowDrop = true;
		}


		/// <summary>Find Tab by given position</summary>
		public CodeTabPage GetTabPageAtPoint( Point point )
		{
			return GetTabPageAtPoint( point.X, point.Y );
		}
		/// <summary>Find tab by given position</summary>
		public CodeTabPage GetTabPageAtPoint( int x, int y )
		{
			// Hit-tests the tab headers in order and returns the first one whose rectangle holds
			// the point; unlike GetTabPageByTab, which returns null, a miss here throws.
			for( int i = 0; i < TabPages.Count; i++ )
			{
				if( GetTabRect(i).Contains( x, y ) )
				{
					return (CodeTabPage)TabPages[i];
				}
			}
			throw new Exception( "Could not find tab at point: " + new Point( x, y ).ToString() );
		}

		/// <summary>
		/// The typed property hides the base one. Its setter registers the page as the IEditor
		/// service before selecting it, and OnSelectedIndexChanged does so again when the index
		/// changes.
		/// </summary>
		[System.ComponentModel.DefaultValue( null)]
		public CodeTabPage SelectedTab
		{
			get
			{
				return (CodeTabPage)base.SelectedTab;
			}
			set
			{
				SetEditorService( value );
				base.SelectedTab = value;
			}
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			SetEditorService( SelectedTab );
			base.OnSelectedIndexChanged (e);
			if( SelectedTab != null )
			{
				SelectedTab.SetEditorFocus();
			}
		}

		private void SetEditorService( TabPage tabPage )
		{
			// The IEditor service is replaced, not stacked: the old entry is removed first, and
			// when called with no tabs open no new one is added.
			ServiceManager.Instance.RemoveService( typeof( IEditor ) );
			if( TabPages.Count > 0 )
			{
				ServiceManager.Instance.AddService( typeof( IEditor ), tabPage );
			}
			if( SelectedEditorChanged != null )
			{
				SelectedEditorChanged( this, EventArgs.Empty );
			}
		}

		IEditor IEditorContainer.LoadFile( FileInfo file, bool isTemplate )
		{
			string message;

			//Check to see if the file exits
			if( file.Exists == false )
			{
				message = string.Format( "The file '{0}' doesn't exist.", file.FullName );
				MessageBox.Show( message, "Load", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return null;
			}

			//Check to see if there's a language for this extension
			string extension = file.Extension.Length > 0 ? file.Extension.Substring( 1 ) : file.Extension;
			// The extension is taken without its leading dot, so 'Demo.cs' gives 'cs' for this
			// lookup.
			ILanguage language = ServiceManager.LanguageManager.GetLanguageByExtension( extension );
			if( language == null )
			{
				message = string.Format( "No language is registered for files with the extension of '{0}'.", extension );
				MessageBox.Show( message, "Load", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return null;
			}

			CodeTabPage tabPage = new CodeTabPage();
			tabPage.Text = file.Name;
			tabPage.Language = language;
			((IEditor)tabPage).IsTemplate = isTemplate;

			// FileLoading fires before the content is read and before the page joins TabPages;
			// FileLoaded fires after the page is added and selected.
			OnFileLoading( tabPage );

			tabPage.LoadFile( file.FullName );
			TabPages.Add( tabPage );
			SelectedTab = tabPage;

			OnFileLoaded( tabPage );

			return tabPage;
		}

		void IEditorContainer.LoadProject( FileInfo file )
		{
			IEditorContainer editorContainer = this;
			// Tabs already open stay open, while the project's saved index counts only its own
			// files, so it is shifted by this count: with 3 tabs open and a saved index of 1,
			// index 4 is selected.
			int startIndex = editorContainer.Count;
			SnippetProject project = SnippetProject.Open( file );
			foreach( SnippetCompiler.Configuration.SnippetInfo info in project.Infos )
			{
				editorContainer.LoadFile( new FileInfo( info.Filename ), false );
			}
			ServiceManager.Settings.References.Clear();
			ServiceManager.Settings.References.AddRange( project.References );
			//need to offset the selected index by the number of editors open already
			int selectedIndex = project.SelectedIndex + startIndex;
			// LoadFile adds no tab for a missing file or an unknown extension, so the shifted
			// index can exceed the count; in that case the selection is left as it is.
			if( selectedIndex < editorContainer.Count )
			{
				editorContainer.SelectedEditor = editorContainer[ selectedIndex ];
			}
		}

		protected void OnFileLoading( IEditor editor )
		{
			if( FileLoading != null )
			{
				FileLoading( this, new EditorEventArgs( editor ) );
			}
		}

		protected void OnFileLoaded( IEditor editor )
		{
			if( FileLoaded != null )
			{
				FileLoaded( this, new EditorEventArgs( editor ));
			}
		}

		public int IndexOf( IEditor editor )
		{
			for( int i = 0; i < TabPages.Count; i++ )
			{
				if( TabPages[i] == editor )
				{
					return i;
				}
			}
			return -1;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);
			if( (e.Button & MouseButtons.Left) == MouseButtons.Left )
			{
				// An empty box means no mouse down has set one yet; a drag starts only once the
				// pointer leaves the box.
				if( _rectDragBoxFromMouseDown != Rectangle.Empty
					&& !_rectDragBoxFromMouseDown.Contains( e.X, e.Y ) )
				{
					Invalidate();
					// Proceed with the drag and drop, passing in the tab page.
					Point point = new Point( e.X, e.Y );
					TabPage tabPage = GetTabPageByTab( point );
					if( tabPage != null )
					{
						// DoDragDrop runs the whole drag, including the OnDragOver calls, before
						// it returns. The box is then re-centred on the current point, so another
						// drag needs a fresh DragSize move.
						DoDragDrop( tabPage, DragDropEffects.Move );
					}
					CalcRectDragBox( e.X, e.Y );
					Invalidate();
				}
			}
			else
			{
				for( int i = 0; i < TabCount; i++ )
				{
					// _lastHoverTab stops the tooltip from being set again on every move within
					// the same tab.
					if( GetTabRect(i).Contains( e.X, e.Y ) && _lastHoverTab != i )
					{
						CodeTabPage page = (CodeTabPage)TabPages[ i ];
						_toolTip.SetToolTip( this, ((IEditor)page).FileInfo.FullName );
						_lastHoverTab = i;
					}
				}
			}
		}

		private ToolTip	_toolTip = new ToolTip();
		int _lastHoverTab = -1;

		protected void CalcRectDragBox( int x, int y )
		{
			// The DragSize indicates the size that the mouse can move
			// before a drag event should be started.
			Size dragSize = SystemInformation.DragSize;
			// Centres a DragSize rectangle on the point; for example, a 4x4 size at (100, 20)
			// gives a box covering x 98 to 101 and y 18 to 21.
			_rectDragBoxFromMouseDown = new Rectangle( new Point(x - dragSize.Width/2, y - dragSize.Height/2), dragSize );
		}

		Rectangle _rectDragBoxFromMouseDown;

		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver (e);
			SuspendLayout();
			Point point = new Point( e.X, e.Y );
			// Drag coordinates arrive in screen space and must be made client-relative before they
			// are tested against the tab rectangles.
			point = PointToClient( point );
			TabPage tabUnderPointer = GetTabPageByTab( point );
			if( tabUnderPointer != null )
			{
				if( e.Data.GetDataPresent( typeof(CodeTabPage) ) )
				{
					e.Effect = DragDropEffects.Move;
					CodeTabPage data = (CodeTabPage)e.Data.GetData( typeof(CodeTabPage) );
					// targetIndex is where the dragged page sits and currentIndex is the tab under
					// the pointer. Dragging tab 0 over tab 2 turns A,B,C into C,B,A, after which
					// both indexes match and nothing swaps until the pointer reaches another tab.
					int targetIndex = FindIndex( data );
					int currentIndex = FindIndex( tabUnderPointer );
					if( targetIndex != currentIndex )
					{
						TabPage targetTab = TabPages[ targetIndex ];
						TabPage currentTab = TabPages[ currentIndex ];
						TabPages[ currentIndex ] = targetTab;
						TabPages[ targetIndex ] = currentTab;
						SelectedTab = (CodeTabPage)targetTab;
					}
				}
				ResumeLayout();
				return;
			}
			ResumeLayout();
			e.Effect = DragDropEffects.None;
		}


		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);

			// Remember the point where the mouse down occurred.
			// The DragSize indicates the size that the mouse can
			// move before a drag event should be started.
			CalcRectDragBox( e.X, e.Y );
		}

		/// <summary>Check tab pages and return if found one contains the point</summary>
		private TabPage GetTabPageByTab( Point pt )
		{
			TabPage result = null;
			for( int i = 0; i < TabPages.Count; i++ )
			{
				if( GetTabRect(i).Contains( pt ) )
				{
					result = TabPages[ i ];
					break;
				}
			}
			return result;
		}

		/// <summary>Find index in the Pages collection with page given</summary>
		private int FindIndex( TabPage page )
		{
			for( int i = 0; i < TabPages.Count; i++ )
			{
				if( TabPages[ i ] == page )
				{
					return i;
				}
			}
			return -1;
		}


		IEditor IEditorContainer.this[ int index ]
		{
			get
			{
				return (IEditor)TabPages[index];
			}
		}

		System.Collections.IEnumerator IEditorContainer.GetEnumerator()
		{
			return TabPages.GetEnumerator();
		}

		int IEditorContainer.Count
		{
			get
			{
				return TabPages.Count;
			}
		}

		bool IEditorContainer.CloseAll()
		{
			bool cancel = false;
			// Every tab is offered a close even after one is cancelled; the result is false if any
			// close was cancelled. The pages are copied first, because closing removes them from
			// TabPages (whose enumerator is live on Mono).
			foreach( CodeTabPage item in new System.Collections.ArrayList( TabPages ) )
			{
				if( ((IEditorContainer)this).Close( item ) == false )
				{
					cancel = true;
				}
			}
			return !cancel;
		}

		/// <summary>
		/// Closes an editor.
		/// </summary>
		/// <param name="editor">The editor to close</param>
		/// <returns>True if the closing succeeded, false if cancelled</returns>
		bool IEditorContainer.Close( IEditor editor )
		{
			// EditorClosing is raised before the prompt, so it fires even when the close is then
			// cancelled.
			OnEditorClosing( editor );
			if( ServiceManager.Settings.PromptToSaveOnClosedIfModified
				&& editor.Modified )
			{
				ServiceManager.EditorContainer.SelectedEditor = editor;
				bool cancel = false;
				switch( Util.ShowQuestionMessageBox(
					"Save snippet",
					"'{0}' has changed.  Would you like to save it?",
					true,
					editor.FileInfo.Name ) )
				{
					case DialogResult.Yes:
						// A save that returns false keeps the tab open, just as Cancel does.
						cancel = !editor.Save();
						break;
					case DialogResult.No:
						cancel = false;
						break;
					case DialogResult.Cancel:
						cancel = true;
						break;
				}
				if( cancel )
				{
					return false;
				}
			}
			TabPages.Remove( (CodeTabPage)editor );
			OnEditorClosed( editor );
			return true;
		}

		private void OnEditorClosing( IEditor editor )
		{
			if( EditorClosing != null )
			{
				EditorClosing( this, new EditorEventArgs( editor ) );
			}
		}

		private void OnEditorClosed( IEditor editor )
		{
			if( EditorClosed != null )
			{
				EditorClosed( this, new EditorEventArgs( editor ) );
			}
		}

		IEditor IEditorContainer.SelectedEditor
		{
			get
			{
				return SelectedTab;
			}
			set
			{
				SelectedTab = (CodeTabPage)value;
			}
		}
	}
}
