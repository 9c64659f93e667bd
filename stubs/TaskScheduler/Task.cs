// Stand-in for the Task Scheduler 1.0 wrapper library (namespace TaskScheduler): one task, kept
// as an XML file; its property sheet is a plain dialog (see TaskPropertiesForm).
using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace TaskScheduler
{
    /// <summary>States a task reports, as Task Scheduler 1.0 names them.</summary>
    public enum _TASK_STATES
    {
        SCHED_S_TASK_READY = 0x00041300,
        SCHED_S_TASK_RUNNING = 0x00041301,
        SCHED_S_TASK_DISABLED = 0x00041302,
        SCHED_S_TASK_HAS_NOT_RUN = 0x00041303,
        SCHED_S_TASK_NOT_SCHEDULED = 0x00041305
    }

    [Flags]
    public enum TaskFlags
    {
        TASK_FLAG_INTERACTIVE = 0x1,
        TASK_FLAG_DELETE_WHEN_DONE = 0x2,
        TASK_FLAG_DISABLED = 0x4
    }

    /// <summary>
    /// A program to run at the times its triggers give.
    /// </summary>
    public class Task
    {
        /// <summary>Pages of the task's property sheet.</summary>
        [Flags]
        public enum PropPages
        {
            Task = 0x01,
            Schedule = 0x02,
            Settings = 0x04
        }

        private readonly string _file;
        private readonly TriggerList _triggers = new TriggerList();

        internal Task(string file)
        {
            _file = file;
            ApplicationName = "";
            Parameters = "";
            WorkingDirectory = "";
            Comment = "";
            AccountName = "";
        }

        /// <summary>The task's name: its file name, ending in ".job".</summary>
        public string Name
        {
            get { return Path.GetFileName(_file); }
        }

        public string ApplicationName { get; set; }
        public string Parameters { get; set; }
        public string WorkingDirectory { get; set; }
        public string Comment { get; set; }
        public TaskFlags Flags { get; set; }

        /// <summary>The account the task runs under; empty for the current user.</summary>
        public string AccountName { get; private set; }

        public TriggerList Triggers
        {
            get { return _triggers; }
        }

        public _TASK_STATES Status
        {
            get
            {
                if ((Flags & TaskFlags.TASK_FLAG_DISABLED) != 0)
                    return _TASK_STATES.SCHED_S_TASK_DISABLED;
                if (_triggers.Count == 0)
                    return _TASK_STATES.SCHED_S_TASK_NOT_SCHEDULED;
                return _TASK_STATES.SCHED_S_TASK_HAS_NOT_RUN;
            }
        }

        /// <summary>
        /// Sets the account the task runs under. The password is not kept: nothing here runs the
        /// task.
        /// </summary>
        public void SetAccountInformation(string accountName, string password)
        {
            AccountName = accountName ?? "";
        }

        /// <summary>
        /// Shows the task's properties in a plain dialog; true when the user presses OK.
        /// </summary>
        public bool DisplayPropertySheet(PropPages pages)
        {
            using (TaskPropertiesForm form = new TaskPropertiesForm(this, pages))
            {
                return form.ShowDialog() == System.Windows.Forms.DialogResult.OK;
            }
        }

        public void Save()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Task");
            doc.AppendChild(root);
            root.SetAttribute("ApplicationName", ApplicationName);
            root.SetAttribute("Parameters", Parameters);
            root.SetAttribute("WorkingDirectory", WorkingDirectory);
            root.SetAttribute("Comment", Comment);
            root.SetAttribute("AccountName", AccountName);
            root.SetAttribute("Flags", ((int)Flags).ToString(CultureInfo.InvariantCulture));
            foreach (Trigger trigger in _triggers)
            {
                XmlElement element = doc.CreateElement("Trigger");
                trigger.Write(element);
                root.AppendChild(element);
            }
            doc.Save(_file);
        }

        internal static Task Load(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            XmlElement root = doc.DocumentElement;
            Task task = new Task(file);
            task.ApplicationName = root.GetAttribute("ApplicationName");
            task.Parameters = root.GetAttribute("Parameters");
            task.WorkingDirectory = root.GetAttribute("WorkingDirectory");
            task.Comment = root.GetAttribute("Comment");
            task.AccountName = root.GetAttribute("AccountName");
            task.Flags = (TaskFlags)Int32.Parse(root.GetAttribute("Flags"), CultureInfo.InvariantCulture);
            foreach (XmlElement element in root.SelectNodes("Trigger"))
                task._triggers.Add(Trigger.Read(element));
            return task;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
