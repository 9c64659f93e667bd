// Stand-in for the Task Scheduler 1.0 property sheet, which Windows shows and Mono can't: a plain
// dialog with the task's command and one schedule (once, daily or weekly from a start date/time).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TaskScheduler
{
    internal class TaskPropertiesForm : Form
    {
        private readonly Task _task;
        private readonly CheckBox _enabled = new CheckBox();
        private readonly ComboBox _kind = new ComboBox();
        private readonly DateTimePicker _start = new DateTimePicker();
        private readonly NumericUpDown _interval = new NumericUpDown();

        /// <summary>
        /// The pages argument is ignored. All fields show on one dialog, whereas the Windows
        /// property sheet shows only the Task, Schedule and Settings pages it is given.
        /// </summary>
        public TaskPropertiesForm(Task task, Task.PropPages pages)
        {
            _task = task;
            Text = task.Name;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(480, 250);

            AddLabel("Run:", 12);
            // The command, start folder and comment are read-only boxes here, unlike the Windows
            // sheet, which lets the user edit them.
            AddText(task.ApplicationName + " " + task.Parameters, 12);
            AddLabel("Start in:", 40);
            AddText(task.WorkingDirectory, 40);
            AddLabel("Comment:", 68);
            AddText(task.Comment, 68);

            _enabled.Text = "Enabled";
            _enabled.Location = new Point(100, 94);
            _enabled.Checked = (task.Flags & TaskFlags.TASK_FLAG_DISABLED) == 0;
            Controls.Add(_enabled);

            AddLabel("Schedule:", 126);
            _kind.DropDownStyle = ComboBoxStyle.DropDownList;
            _kind.Items.AddRange(new object[] { "Once", "Daily", "Weekly" });
            _kind.Location = new Point(100, 123);
            _kind.Width = 100;
            Controls.Add(_kind);

            AddLabel("Start:", 156);
            _start.Format = DateTimePickerFormat.Custom;
            _start.CustomFormat = "yyyy-MM-dd HH:mm";
            _start.Location = new Point(100, 153);
            _start.Width = 160;
            Controls.Add(_start);

            AddLabel("Every (days):", 186);
            _interval.Minimum = 1;
            _interval.Maximum = 365;
            _interval.Location = new Point(100, 183);
            _interval.Width = 60;
            Controls.Add(_interval);

            _kind.SelectedIndex = 1;
            _start.Value = DateTime.Today.AddHours(9);
            if (task.Triggers.Count > 0)
            {
                Trigger trigger = task.Triggers[0];
                _start.Value = trigger.BeginDate;
                if (trigger is RunOnceTrigger)
                    _kind.SelectedIndex = 0;
                else if (trigger is WeeklyTrigger)
                    _kind.SelectedIndex = 2;
                else
                    _interval.Value = ((DailyTrigger)trigger).DaysInterval;
            }

            Button ok = new Button();
            ok.Text = "OK";
            ok.Location = new Point(312, 215);
            ok.Click += new EventHandler(ok_Click);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(393, 215);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void AddLabel(string text, int top)
        {
            Label label = new Label();
            label.Text = text;
            label.Location = new Point(12, top + 3);
            label.AutoSize = true;
            Controls.Add(label);
        }

        private void AddText(string text, int top)
        {
            TextBox box = new TextBox();
            box.Text = text;
            box.ReadOnly = true;
            box.Location = new Point(100, top);
            box.Width = 368;
            Controls.Add(box);
        }

        private void ok_Click(object sender, EventArgs e)
        {
            if (_enabled.Checked)
                _task.Flags &= ~TaskFlags.TASK_FLAG_DISABLED;
            else
                _task.Flags |= TaskFlags.TASK_FLAG_DISABLED;

            DateTime start = _start.Value;
            Trigger trigger;
            if (_kind.SelectedIndex == 0)
                trigger = new RunOnceTrigger(start);
            else if (_kind.SelectedIndex == 2)
                trigger = new WeeklyTrigger((short)start.Hour, (short)start.Minute, (DaysOfTheWeek)(1 << (int)start.DayOfWeek));
            else
                trigger = new DailyTrigger((short)start.Hour, (short)start.Minute, (short)_interval.Value);
            trigger.BeginDate = start;

            // Every existing trigger is replaced by this single one, unlike the Windows Schedule
            // page, which can keep several schedules for one task.
            _task.Triggers.Clear();
            _task.Triggers.Add(trigger);
            DialogResult = DialogResult.OK;
        }
    }
}
