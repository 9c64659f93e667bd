/*
 * Hosts the application's toolbars in the top panel of a tool strip container and exposes them
 * through IToolBarCollection. AddToolBar builds an ScToolStrip, places it ahead of the existing
 * ones and then raises ToolBarAdded. The name indexer finds toolbars again in the same panel.
 */
using System.Collections;
using System.Windows.Forms;


namespace qualenex.SnippetCompiler.Controls
{
	/// <summary>
	/// Simple wrapper class to .NET Frameowrk's ToolStripContainer.  It is essentially
	/// the same class, but designed to implement the interface IToolBarCollection.
	/// </summary>
	internal class ScToolStripContainer : ToolStripContainer, IToolBarCollection
	{
		#region Construction
		
		public ScToolStripContainer()
		{			
		}
		
		#endregion
		
		#region IToolBarCollection Members
		
        public event ToolBarEventHandler ToolBarAdded;
        public event ToolBarEventHandler ToolBarRemoved;
        
		/// <summary>
		/// By default the ToolStripContainer will start adding toolbars to the control,
		/// so we want to avoid that by inserting them into the front of the stack each
		/// time using a new ArrayList to resort everything like we want.
		/// </summary>
		public IToolBar	AddToolBar(string name, bool visible) {
			ScToolStrip	tb = new ScToolStrip(name, visible);
            // The controls are copied into al first, because Clear empties the very collection
            // that is re-added afterwards.
            ArrayList al = new ArrayList(TopToolStripPanel.Controls);
            TopToolStripPanel.Controls.Clear();
			TopToolStripPanel.Controls.Add((Control)tb);
            foreach (Control control in al) TopToolStripPanel.Controls.Add(control);

			// Handlers are notified only after the strip is in the panel, so they can already find
			// it through the name indexer.
			if (ToolBarAdded != null) ToolBarAdded(this, new ToolBarEventArgs(tb));
			return tb;
		}

		public IToolBar	this[string name] {
			get {
                IToolBar toolBar = null;
                // Controls that are not IToolBar are skipped. Names must match exactly and
                // case-sensitively; the first match wins, and null is returned when nothing
                // matches.
                foreach (object obj in TopToolStripPanel.Controls) {
                    IToolBar tb = obj as IToolBar;
                    if (tb != null && tb.Name == name) {
                        toolBar = tb;
                        break;
                    }
                }

                return toolBar;
			}
		}

		#endregion
	}
}
