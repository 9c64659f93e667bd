// Stand-in for CYVETO.Framework.WindowsUI progress types (the maker's shared framework):
// the worker contract that ProgressForm runs, and its progress event.
using System;

namespace CYVETO.Framework.WindowsUI
{
    /// <summary>
    /// Long-running work that reports its progress; ProgressForm starts it on a worker thread.
    /// </summary>
    public interface IProgressWorker
    {
        void Start(params object[] args);
        void Continue();
        void Stop();
        event ProgressChangedEventHandler ProgressChanged;
    }

    public delegate void ProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);

    /// <summary>
    /// A progress message and the percentage done (0 to 100).
    /// </summary>
    public class ProgressChangedEventArgs : EventArgs
    {
        private readonly string _message;
        private readonly int _percentage;

        public ProgressChangedEventArgs(string message, int percentage)
        {
            _message = message;
            _percentage = percentage;
        }

        public string Message
        {
            get { return _message; }
        }

        public int Percentage
        {
            get { return _percentage; }
        }
    }
}
