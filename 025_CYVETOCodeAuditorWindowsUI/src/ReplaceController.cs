/*
 * Decides for each proposed regex replacement whether to apply the rule's default replacement,
 * cancel the match, or ask the user through one reused ReplaceForm. Replace reads the current mode
 * and compares the event's rule and target with those of the previous event. After a dialog closes
 * with OK, the mode picked there governs later events.
 */
#region Using Directives
using System.Windows.Forms;
using CYVETO.CodeAuditor.Business.Rules;
using CYVETO.CodeAuditor.Business.Targets;
#endregion

namespace CYVETO.CodeAuditor.WindowsUI
{
	#region Class
	public class ReplaceController
	{
		#region Member Variables

		private bool _hasCancelled = false;
		private ReplaceForm _form;
		private ReplaceModes _replaceMode = ReplaceModes.ReplaceMatch;
		private IRule _lastRule;
		private ITarget _lastTarget;

		#endregion

		#region Constructors

		public ReplaceController()
		{

		}

		#endregion

		#region Public Properties

		public ReplaceForm ReplaceForm
		{
			get
			{
				// The form is created on first use and then reused, so it keeps whatever earlier
				// dialogs left on it.
				if (_form == null)
				{
					_form = new ReplaceForm();
				}

				return _form;
			}
		}

		public IRule LastRule
		{
			get
			{
				return _lastRule;
			}
			set
			{
				_lastRule = value;
			}
		}

		public ITarget LastTarget
		{
			get
			{
				return _lastTarget;
			}
			set
			{
				_lastTarget = value;
			}
		}

		public ReplaceModes ReplaceMode
		{
			get
			{
				return _replaceMode;
			}
			set
			{
				_replaceMode = value;
			}
		}

		public bool HasCancelled
		{
			get
			{
				return _hasCancelled;
			}
			set
			{
				_hasCancelled = value;
			}
		}

		#endregion

		#region Public Methods

		public void Replace(object sender, RegexReplaceEventArgs e)
		{
			// The comparisons below are by reference. For example, in ThisTargetOnly mode with
			// LastTarget T, a match in T gets the default replacement without a dialog. The first
			// match in another target opens the dialog again.
			switch (ReplaceMode)
			{
				case ReplaceModes.ReplaceMatch:
				case ReplaceModes.SkipMatch:
					ReplaceDialog(e);
					break;
				case ReplaceModes.ReplaceFile:
					if (e.Target == LastTarget)
						ReplaceDefault(e);
					else
						ReplaceDialog(e);
					break;
				case ReplaceModes.ReplaceRule:
					if (e.Rule == LastRule)
						ReplaceDefault(e);
					else
						ReplaceDialog(e);
					break;
				case ReplaceModes.ReplaceAllFiles:
					ReplaceDefault(e);
					break;
				// These modes cancel matches that share the previous event's target or rule. Any
				// other match opens the dialog.
				case ReplaceModes.SkipFile:
					if (e.Target == LastTarget)
						e.Cancel = true;
					else
						ReplaceDialog(e);
					break;
				case ReplaceModes.SkipRule:
					if (e.Rule == LastRule)
						e.Cancel = true;
					else
						ReplaceDialog(e);
					break;
				case ReplaceModes.SkipAllFiles:
					e.Cancel = true;
					break;
			}

			// This runs after every branch, including cancelled ones, so the next event is
			// compared with this one.
			LastRule = e.Rule;
			LastTarget = e.Target;
		}

		#endregion

		#region Protected Methods

		protected void ReplaceDefault(RegexReplaceEventArgs e)
		{
			e.ReplaceString = e.Rule.ReplaceString;
			e.Cancel = false;
		}

		protected void ReplaceDialog(RegexReplaceEventArgs e)
		{
			ReplaceForm form = ReplaceForm;

			form.ReplaceArgs = e;
			form.ReplaceMode = ReplaceMode;

			DialogResult result = form.ShowDialog(Form07StartProcessForm.GetForm07StartProcessForm);

			if (result == DialogResult.OK)
			{
				e.ReplaceString = form.ReplaceArgs.ReplaceString;
				ReplaceMode = form.ReplaceMode;

				// These modes mark the event as skipped, even though the replacement string was
				// copied above.
				if (form.ReplaceMode == ReplaceModes.SkipAllFiles
					|| form.ReplaceMode == ReplaceModes.SkipRule
					|| form.ReplaceMode == ReplaceModes.SkipMatch
					|| form.ReplaceMode == ReplaceModes.SkipFile)
				{
					e.IsSkipped = true;
				}
				else
				{
					e.IsSkipped = false;
				}
			}
			else
			{
				HasCancelled = true;
			}

			// Only a Cancel result cancels the event. After OK, the replacement goes ahead.
			e.Cancel = result == DialogResult.Cancel;
		}

		#endregion
	}

	#endregion
}
