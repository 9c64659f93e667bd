// Stand-in for the Task Scheduler 1.0 wrapper library (namespace TaskScheduler). There is no
// Windows Task Scheduler here: each task is kept as an XML file "<name>.job" in one folder, named
// by the appSettings key "TaskSchedulerFolder" of the program's .config, else
// <LocalApplicationData>/TaskScheduler/Tasks. Nothing runs the tasks; they are kept and edited.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;

namespace TaskScheduler
{
    /// <summary>
    /// The scheduled tasks of this machine: list, open, create and delete them.
    /// </summary>
    public class ScheduledTasks : IDisposable
    {
        private readonly string _folder;

        public ScheduledTasks()
        {
            _folder = ConfigurationManager.AppSettings["TaskSchedulerFolder"];
            if (String.IsNullOrEmpty(_folder))
                _folder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TaskScheduler"), "Tasks");
            _folder = _folder.Replace('\\', Path.DirectorySeparatorChar);
            if (!Directory.Exists(_folder))
                Directory.CreateDirectory(_folder);
        }

        /// <summary>
        /// File names of all tasks, each ending in ".job".
        /// </summary>
        public string[] GetTaskNames()
        {
            List<string> names = new List<string>();
            foreach (string file in Directory.GetFiles(_folder, "*.job"))
                names.Add(Path.GetFileName(file));
            return names.ToArray();
        }

        /// <summary>
        /// The task of that name (with or without ".job"), or null when there is none.
        /// </summary>
        public Task OpenTask(string name)
        {
            string file = TaskFile(name);
            if (!File.Exists(file))
                return null;
            return Task.Load(file);
        }

        /// <summary>
        /// A new task of that name, kept once it is saved. An existing name is refused.
        /// </summary>
        public Task CreateTask(string name)
        {
            string file = TaskFile(name);
            if (File.Exists(file))
                throw new ArgumentException("The task \"" + name + "\" already exists.");
            return new Task(file);
        }

        /// <summary>
        /// Deletes the task; false when there is no such task.
        /// </summary>
        public bool DeleteTask(string name)
        {
            string file = TaskFile(name);
            if (!File.Exists(file))
                return false;
            File.Delete(file);
            return true;
        }

        public void Dispose()
        {
        }

        private string TaskFile(string name)
        {
            if (!name.EndsWith(".job", StringComparison.OrdinalIgnoreCase))
                name += ".job";
            return Path.Combine(_folder, name);
        }
    }
}
