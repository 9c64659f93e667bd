// Stand-in for CYVETO.Framework.WindowsUI.ProgressForm (the maker's shared framework): a window
// with a message and a progress bar, that can run an IProgressWorker on a thread of its own.
using System;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace CYVETO.Framework.WindowsUI
{
    /// <summary>
    /// Shows progress. ShowDialog(worker) starts the worker on its own thread, shows its progress
    /// and returns when the worker has finished: ThreadState.Stopped, or ThreadState.Aborted when
    /// the user cancelled. An exception of the worker is thrown again from ShowDialog.
    /// </summary>
    public class ProgressForm : Form
    {
        private readonly Label _message = new Label();
        private readonly ProgressBar _progress = new ProgressBar();
        private readonly Button _cancel = new Button();
        private IProgressWorker _worker;
        private Thread _thread;
        private bool _finished;
        private bool _cancelled;
        private Exception _error;

        public ProgressForm(string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 130);

            _message.Location = new Point(12, 12);
            _message.Size = new Size(376, 44);
            _progress.Location = new Point(12, 62);
            _progress.Size = new Size(376, 20);
            _progress.Minimum = 0;
            _progress.Maximum = 100;
            _cancel.Text = "Cancel";
            _cancel.Location = new Point(313, 95);
            _cancel.Click += new EventHandler(cancel_Click);

            Controls.Add(_message);
            Controls.Add(_progress);
            Controls.Add(_cancel);
            AutoClose = true;
        }

        /// <summary>Close as soon as the worker has finished; otherwise Cancel turns into Close.</summary>
        public bool AutoClose { get; set; }

        public bool CancelEnabled
        {
            get { return _cancel.Enabled; }
            set { _cancel.Enabled = value; }
        }

        public string Message
        {
            get { return _message.Text; }
            set { _message.Text = value; }
        }

        /// <summary>Percentage done, 0 to 100.</summary>
        public int ProgressValue
        {
            get { return _progress.Value; }
            set { _progress.Value = Math.Max(0, Math.Min(100, value)); }
        }

        /// <summary>
        /// Runs the worker and shows its progress until it has finished.
        /// </summary>
        public ThreadState ShowDialog(IProgressWorker worker)
        {
            _worker = worker;
            _worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            try
            {
                _thread = new Thread(new ThreadStart(Run));
                _thread.IsBackground = true;
                Shown += new EventHandler(ProgressForm_Shown);
                ShowDialog();
                _thread.Join();
            }
            finally
            {
                _worker.ProgressChanged -= new ProgressChangedEventHandler(worker_ProgressChanged);
            }

            if (_error != null)
                ExceptionDispatchInfo.Capture(_error).Throw();
            return _cancelled ? ThreadState.Aborted : ThreadState.Stopped;
        }

        private void ProgressForm_Shown(object sender, EventArgs e)
        {
            Shown -= new EventHandler(ProgressForm_Shown);
            _thread.Start();
        }

        private void Run()
        {
            try
            {
                _worker.Start();
            }
            catch (Exception ex)
            {
                _error = ex;
            }
            BeginInvoke(new MethodInvoker(WorkerFinished));
        }

        private void WorkerFinished()
        {
            _finished = true;
            if (AutoClose || _cancelled || _error != null)
            {
                Close();
            }
            else
            {
                _cancel.Text = "Close";
                _cancel.Enabled = true;
            }
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ProgressChangedEventHandler(worker_ProgressChanged), sender, e);
                return;
            }
            Message = e.Message;
            ProgressValue = e.Percentage;
        }

        private void cancel_Click(object sender, EventArgs e)
        {
            if (_finished || _worker == null)
            {
                Close();
                return;
            }
            _cancelled = true;
            _cancel.Enabled = false;
            Message = "Cancelling...";
            _worker.Stop();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // While the worker runs, closing the window means cancelling it; the window closes
            // once the worker has stopped.
            if (_worker != null && !_finished && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                if (!_cancelled && _cancel.Enabled)
                    cancel_Click(this, EventArgs.Empty);
            }
            base.OnFormClosing(e);
        }
    }
}
