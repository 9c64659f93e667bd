/*
 * Runs a Job synchronously for a progress UI and turns the job's per-file notifications into
 * progress messages with a percentage. Start subscribes to the job's FileProcessed event, reports
 * an initial 0 %, executes the job on the calling thread and stores its result, then always
 * unsubscribes. Each FileProcessed notification becomes a ProgressChanged event carrying two lines
 * of text and a percentage. Stop forwards to the job's CommitSuicide. FileProcessedEventArgs
 * carries the target, its position, outcome flags and statistics for each processed file.
 */
using System;
using System.Text;

using CYVETO.CodeAuditor.Business.Rules;
using CYVETO.Framework.WindowsUI;
using System.Runtime.CompilerServices;

namespace CYVETO.CodeAuditor.Business
{
    /// <summary>
    /// Worker to perform The Job
    /// </summary>
    public class JobWorker : IProgressWorker
    {
        /// <summary>
        /// Must be set before Start or Stop is called, because both dereference it.
        /// </summary>
        private Job _job;
        /// <summary>
        /// Set only when Job.Execute returns, so it keeps its earlier value if the job throws.
        /// </summary>
        private JobResult _execution;

        /// <summary>
        /// Job associated with this Worker
        /// </summary>
        public Job Job
        {
            get { return _job; }
            set { _job = value; }
        }

        /// <summary>Get Result from the Job</summary>
        public JobResult Result
        {
            get { return _execution; }
            protected set { _execution = value; }
        }
        
        #region IProgressWorker Members
        
        /// <summary>
        /// Start Job
        /// </summary>
        public void Start(params object[] args)
        {
            try
            {
                // Subscribing before Execute ensures that every file the job reports during the
                // run reaches the progress handlers.
                Job.FileProcessed += new EventHandler<FileProcessedEventArgs>(Job_FileProcessed);
                OnProgressChange(new ProgressChangedEventArgs("Initializing...", 0));

                // Execute as per normal
                Result = Job.Execute();
            }
            finally
            {
                // Runs even when Execute throws, so repeated Start calls never stack handlers on
                // the same job; removing a new delegate works because delegates compare by target
                // and method.
                Job.FileProcessed -= new EventHandler<FileProcessedEventArgs>(Job_FileProcessed);
            }
            
        }
        /// <summary>
        /// Continue with the Job
        /// </summary>
        public void Continue()
        {
            throw new NotImplementedException();
        }

        #region ProgressChanged event
        private ProgressChangedEventHandler _progressChanged;
        /// <summary>Raised when the progress of the job changes</summary>
        public event ProgressChangedEventHandler ProgressChanged
        {
            // Synchronized locks the worker instance, so concurrent add and remove calls cannot
            // lose a handler while the multicast delegate is rebuilt.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _progressChanged += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _progressChanged -= value;
            }
        }
        #endregion

        /// <summary>
        /// Stops the job
        /// </summary>
        public void Stop()
        {
            Job.CommitSuicide();
        }

        #endregion

        private void OnProgressChange(ProgressChangedEventArgs e)
        {
            // With no subscribers the event is skipped.
            ProgressChangedEventHandler handler = _progressChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        void Job_FileProcessed(object sender, FileProcessedEventArgs e)
        {
            // Copy values into local fields for code clarity
            int index = e.TargetIndex; 
            int count = e.TargetCount;
            // The fraction is scaled to 0–100 and rounded; 1 of 3 gives 33.33, which becomes 33.
            int percent = Convert.ToInt32(((double)index / (double)count) * 100.0);

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("File Scanning: {0}", e.TargetPath);
            sb.AppendLine();

            // The first line of the message names the file and the second gives its position, e.g.
            // "Now processing file 4 of 10".
            sb.AppendFormat("Now processing file {0} of {1}", index, count);
            OnProgressChange(new ProgressChangedEventArgs(sb.ToString(), percent));
        }
    }

    /// <summary>Arguments for the <see cref="Job.FileProcessed"/> event</summary>
    public class FileProcessedEventArgs : EventArgs
    {
        private int _targetIndex;
        private int _targetCount;
        private Targets.ITarget _target;
        private bool _processed;
        private bool _failed;
		private bool _ignored;
		
		public FileProcessedEventArgs()
		{
		}

		/// <summary>Indicates the current target index number</summary>
        public int TargetIndex
        {
            get { return _targetIndex; }
            set { _targetIndex = value; }
        }

        /// <summary>Total number of targets in the folder</summary>
        public int TargetCount
        {
            get { return _targetCount; }
            set { _targetCount = value; }
        }
        /// <summary>The target involved in the event</summary>
        public Targets.ITarget Target
        {
            get { return _target; }
            set { _target = value; }
        }
        /// <summary>Returns the disk location of the file to process</summary>
        public string TargetPath
        {
            // Returns an empty string rather than null when no target has been set.
            get {   if (_target == null)
                        return string.Empty;
                    else
                        return _target.FilePath;    }
        }
        /// <summary>Indicates whether the target was processed or not</summary>
        public bool Processed
        {
            get { return _processed; }
            set { _processed = value; }
        }
        /// <summary>Indicates whether the rule processing failed</summary>
        public bool Failed
        {
            get { return _failed; }
            set { _failed = value; }
        }
        
        /// <summary>
        /// Indicates whether the rule processing was ignored
        /// </summary>
        public bool Ignored
        {
            get { return _ignored; }
            set { _ignored = value; }
        }
        

        private JobResultStatistics _stats;
        /// <summary>
        /// Get or sets the Statistics for this Event
        /// </summary>
        public JobResultStatistics Statistics
        {
            get { return _stats; }
            set { _stats = value; }
        }
    }

}
