/*
 * Command Edit.GoToLine that asks for a line number, counted from 1, and puts the caret at the
 * start of that line of the current editor.
 */
using System.Drawing;
using System.Windows.Forms;

namespace qualenex.SnippetCompiler.Commands
{
	/// <summary>
	/// Builds the Go To Line dialog in code each time it runs and moves the caret if the user
	/// confirms. The dialog counts lines from 1, while the editor counts from 0: with the caret on
	/// line index 4 the box starts at 5, and choosing 12 moves to line index 11, column 0.
	/// </summary>
	[AutoRegisterCommand]
	public class GoToLineCommand : TextEditorCommand
	{
		public GoToLineCommand()
			: base("Edit.GoToLine")
		{
		}

		public override void Execute()
		{
			int lineCount = Editor.Lines.Length;

			Form form = new Form();
			form.Text = "Go To Line";
			form.FormBorderStyle = FormBorderStyle.FixedDialog;
			form.MinimizeBox = false;
			form.MaximizeBox = false;
			form.ShowInTaskbar = false;
			form.StartPosition = FormStartPosition.CenterParent;
			form.ClientSize = new Size(240, 84);

			Label label = new Label();
			label.Text = string.Format("&Line number (1 - {0}):", lineCount);
			label.Location = new Point(8, 8);
			label.Size = new Size(224, 16);

			// Minimum and Maximum are set before Value because NumericUpDown throws
			// ArgumentOutOfRangeException for a Value outside its range.
			NumericUpDown lineNumber = new NumericUpDown();
			lineNumber.Minimum = 1;
			lineNumber.Maximum = lineCount;
			lineNumber.Value = Editor.Position.Line + 1;
			lineNumber.Location = new Point(8, 26);
			lineNumber.Size = new Size(224, 20);

			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Location = new Point(76, 54);

			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.Location = new Point(157, 54);

			form.Controls.AddRange(new Control[] { label, lineNumber, ok, cancel });
			// With AcceptButton and CancelButton set, Enter and Escape close the dialog with the
			// OK and Cancel results that the buttons carry.
			form.AcceptButton = ok;
			form.CancelButton = cancel;

			if (form.ShowDialog(Application.MainForm) == DialogResult.OK)
			{
				int offset = Editor.GetOffset((int)lineNumber.Value - 1, 0);
				Editor.Select(offset, 0, true);
				Editor.ScrollToCaret();
			}
			// ShowDialog does not dispose a modal form when it closes, so it is disposed here,
			// after lineNumber.Value has been read.
			form.Dispose();
		}

		public override string Text
		{
			get
			{
				return "&Go To...";
			}
		}
	}
}
