// Stand-in for the Task Scheduler 1.0 wrapper library (namespace TaskScheduler): the times a task
// runs at.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace TaskScheduler
{
    [Flags]
    public enum DaysOfTheWeek : short
    {
        Sunday = 0x1,
        Monday = 0x2,
        Tuesday = 0x4,
        Wednesday = 0x8,
        Thursday = 0x10,
        Friday = 0x20,
        Saturday = 0x40
    }

    /// <summary>
    /// When a task runs: a start time and how it repeats.
    /// </summary>
    public abstract class Trigger
    {
        private DateTime _beginDate;

        protected Trigger(DateTime beginDate)
        {
            _beginDate = beginDate;
        }

        /// <summary>Date and time of the first run.</summary>
        public DateTime BeginDate
        {
            get { return _beginDate; }
            set { _beginDate = value; }
        }

        internal virtual void Write(XmlElement element)
        {
            element.SetAttribute("Type", GetType().Name);
            element.SetAttribute("BeginDate", _beginDate.ToString("s", CultureInfo.InvariantCulture));
        }

        internal static Trigger Read(XmlElement element)
        {
            DateTime begin = DateTime.ParseExact(element.GetAttribute("BeginDate"), "s", CultureInfo.InvariantCulture);
            switch (element.GetAttribute("Type"))
            {
                case "DailyTrigger":
                    return new DailyTrigger((short)begin.Hour, (short)begin.Minute, Int16.Parse(element.GetAttribute("DaysInterval"), CultureInfo.InvariantCulture)) { BeginDate = begin };
                case "WeeklyTrigger":
                    return new WeeklyTrigger((short)begin.Hour, (short)begin.Minute, (DaysOfTheWeek)Int16.Parse(element.GetAttribute("WeekDays"), CultureInfo.InvariantCulture)) { BeginDate = begin };
                default:
                    return new RunOnceTrigger(begin);
            }
        }

        /// <summary>
        /// Trigger text is built here in English from the current culture's time and date patterns,
        /// whereas the library's ToString returns the description Windows gives for the trigger.
        /// </summary>
        protected string StartText
        {
            get { return string.Format(CultureInfo.CurrentCulture, "At {0:t}", _beginDate); }
        }

        protected string BeginText
        {
            get { return string.Format(CultureInfo.CurrentCulture, "starting {0:d}", _beginDate); }
        }
    }

    /// <summary>Runs once, at BeginDate.</summary>
    public class RunOnceTrigger : Trigger
    {
        public RunOnceTrigger(DateTime runDateTime) : base(runDateTime)
        {
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{0} on {1:d}", StartText, BeginDate);
        }
    }

    /// <summary>Runs at a time of day, every DaysInterval days.</summary>
    public class DailyTrigger : Trigger
    {
        private short _daysInterval;

        public DailyTrigger(short hour, short minutes, short daysInterval)
            : base(DateTime.Today.AddHours(hour).AddMinutes(minutes))
        {
            _daysInterval = daysInterval;
        }

        public short DaysInterval
        {
            get { return _daysInterval; }
            set { _daysInterval = value; }
        }

        internal override void Write(XmlElement element)
        {
            base.Write(element);
            element.SetAttribute("DaysInterval", _daysInterval.ToString(CultureInfo.InvariantCulture));
        }

        public override string ToString()
        {
            if (_daysInterval == 1)
                return StartText + " every day, " + BeginText;
            return string.Format(CultureInfo.CurrentCulture, "{0} every {1} days, {2}", StartText, _daysInterval, BeginText);
        }
    }

    /// <summary>Runs at a time of day on the given days of each week.</summary>
    public class WeeklyTrigger : Trigger
    {
        private DaysOfTheWeek _weekDays;

        public WeeklyTrigger(short hour, short minutes, DaysOfTheWeek daysOfTheWeek)
            : base(DateTime.Today.AddHours(hour).AddMinutes(minutes))
        {
            _weekDays = daysOfTheWeek;
        }

        public DaysOfTheWeek WeekDays
        {
            get { return _weekDays; }
            set { _weekDays = value; }
        }

        internal override void Write(XmlElement element)
        {
            base.Write(element);
            element.SetAttribute("WeekDays", ((short)_weekDays).ToString(CultureInfo.InvariantCulture));
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{0} every {1} of every week, {2}", StartText, _weekDays, BeginText);
        }
    }

    /// <summary>The triggers of one task.</summary>
    public class TriggerList : IEnumerable
    {
        private readonly List<Trigger> _list = new List<Trigger>();

        public int Count
        {
            get { return _list.Count; }
        }

        public Trigger this[int index]
        {
            get { return _list[index]; }
        }

        public int Add(Trigger trigger)
        {
            _list.Add(trigger);
            return _list.Count - 1;
        }

        public void RemoveAt(int index)
        {
            _list.RemoveAt(index);
        }

        public void Clear()
        {
            _list.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return _list.GetEnumerator();
        }
    }
}
