// Stand-in for CYVETO.Framework.WindowsUI.MessageBoxHelper (the maker's shared framework):
// plain message boxes captioned with the product name.
using System;
using System.Windows.Forms;

namespace CYVETO.Framework.WindowsUI
{
    /// <summary>
    /// Shows the standard message boxes of a product; the caption is ProductName.
    /// </summary>
    public static class MessageBoxHelper
    {
        private static string _productName;

        /// <summary>Caption of every box; the running application's product name until set.</summary>
        public static string ProductName
        {
            get { return _productName ?? Application.ProductName; }
            set { _productName = value; }
        }

        /// <summary>Version shown with the product name.</summary>
        public static Version ProductVersion { get; set; }

        public static DialogResult ShowError(IWin32Window owner, string message)
        {
            return Show(owner, message, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ShowWarning(IWin32Window owner, string message)
        {
            return ShowWarning(owner, message, null);
        }

        public static DialogResult ShowWarning(IWin32Window owner, string message, string caption)
        {
            return ShowWarning(owner, message, caption, MessageBoxButtons.OK);
        }

        public static DialogResult ShowWarning(IWin32Window owner, string message, string caption, MessageBoxButtons buttons)
        {
            return Show(owner, message, caption, buttons, MessageBoxIcon.Warning);
        }

        public static DialogResult ShowInformation(IWin32Window owner, string message)
        {
            return Show(owner, message, null, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult ShowQuestion(IWin32Window owner, string message, MessageBoxButtons buttons)
        {
            return Show(owner, message, null, buttons, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Shows a long information text in a read-only, scrollable text box with an OK button.
        /// </summary>
        public static DialogResult ShowInfoWithRichTextBox(IWin32Window owner, string message)
        {
            using (Form form = new Form())
            {
                form.Text = ProductName;
                form.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                form.ClientSize = new System.Drawing.Size(460, 300);
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;

                RichTextBox text = new RichTextBox();
                text.ReadOnly = true;
                text.Text = message;
                text.Dock = DockStyle.Fill;

                Button ok = new Button();
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                Panel bottom = new Panel();
                bottom.Dock = DockStyle.Bottom;
                bottom.Height = 36;
                ok.Location = new System.Drawing.Point(375, 6);
                ok.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                bottom.Controls.Add(ok);

                form.Controls.Add(text);
                form.Controls.Add(bottom);
                form.AcceptButton = ok;
                return owner == null ? form.ShowDialog() : form.ShowDialog(owner);
            }
        }

        private static DialogResult Show(IWin32Window owner, string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (String.IsNullOrEmpty(caption))
                caption = ProductName;
            if (owner == null)
                return MessageBox.Show(message, caption, buttons, icon);
            return MessageBox.Show(owner, message, caption, buttons, icon);
        }
    }
}
