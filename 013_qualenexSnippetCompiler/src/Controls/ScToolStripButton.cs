/*
 * Binds a toolbar button to a command. The button takes the command's text and small image, a
 * click runs the command, and its enabled and checked state follow the command's Enabled and
 * Selected values. The constructor subscribes to the command's change events. Each event re-reads
 * both values and moves the update onto the owning strip's UI thread when it is raised from
 * another thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using qualenex.SnippetCompiler.Commands;


namespace qualenex.SnippetCompiler.Controls
{
	/// <summary>
	/// Custom class to handle command binding for ToolStripButtons, which
	/// we're using in place of .NET Framework's ToolStripButton.
	/// </summary>
	internal class ScToolStripButton : ToolStripButton, IToolBarButton {
        #region Construction

        private ICommand _command;
		
		/// <summary>
		/// command must not be null, because its Text is read before the constructor body runs.
		/// </summary>
		public ScToolStripButton(ICommand command) : base(command.Text) {
			this._command = command;

			// Both events share one handler, because SetVisualState refreshes enabled and checked
			// together.
			_command.EnabledChanged += new EventHandler(Command_StateChanged);
			_command.SelectedChanged += new EventHandler(Command_StateChanged);

			if (command.SmallImage != null) {
				// new Bitmap copies the image, so the button holds its own instance rather than
				// the command's.
				this.Image = new Bitmap(command.SmallImage);
			}

			// Only the image is drawn; the command text set by the base constructor stays on the
			// item.
			this.DisplayStyle = ToolStripItemDisplayStyle.Image;
			SetVisualState();
		}

        #endregion

        #region Private Members

        /// <summary>
        /// Refresh the visual state of the button, to make sure that if the
        /// command has enabled or disabled states it is always up to date, or
        /// if the command gets selected or deselected.
        /// </summary>
		private void Command_StateChanged(object sender, EventArgs e) {
			SetVisualState();
		}
		
		private void SetVisualState() {
            //Make sure we are executed in the Main UI Thread
            if ((Owner != null) && Owner.InvokeRequired) {
                this.Owner.Invoke(new MethodInvoker(SetVisualState));
                return;
            }

			Enabled = _command.Enabled;
			Checked = _command.Selected;
		}
        #endregion

        #region IToolBarButton Members
        ICommand IToolBarButton.Command {
			get {
				return _command;
			}
		}

		IMenu	IToolBarButton.Menu {
			get {
				throw new Exception("The method or operation is not implemented.");
			}
		}

		void	IToolBarButton.Remove() {
			throw new Exception("The method or operation is not implemented.");
		}

        #endregion

        /// <summary>
        /// Runs the command without calling base.OnClick, so handlers attached to the button's
        /// Click event are not raised.
        /// </summary>
        protected override void OnClick(EventArgs e) {
			_command.Execute();
		}
	}
}
