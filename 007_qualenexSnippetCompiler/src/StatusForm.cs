/*
 * Small progress window shown while a long load runs on the UI thread, such as building the type
 * cache or reading the IntelliSense descriptions: a label and a bar from 0 to Maximum.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace qualenex.SnippetCompiler
{
	public class StatusForm : Form
	{
		private Label _label;
		private ProgressBar _progressBar;

		public StatusForm()
		{
			_label = new Label();
			_label.Location = new Point(12, 12);
			_label.Size = new Size(296, 16);

			_progressBar = new ProgressBar();
			_progressBar.Location = new Point(12, 34);
			_progressBar.Size = new Size(296, 18);
			_progressBar.Minimum = 0;

			ClientSize = new Size(320, 64);
			Controls.Add(_label);
			Controls.Add(_progressBar);
			ControlBox = false;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = Application.ProductName;
		}

		public string Label
		{
			get { return _label.Text; }
			set { _label.Text = value; }
		}

		/// <summary>
		/// Callers pass the last index of what they count, so an empty list gives -1, which is
		/// taken as 0.
		/// </summary>
		public int Maximum
		{
			get { return _progressBar.Maximum; }
			set { _progressBar.Maximum = Math.Max(0, value); }
		}

		public int Value
		{
			get { return _progressBar.Value; }
			set
			{
				_progressBar.Value = value;
				_progressBar.Refresh();
			}
		}
	}
}
