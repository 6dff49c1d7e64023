using NnmMessaging.AlertsAlarms;
using System;

namespace NnmMessaging.AlertsAlarms
{
    public class MelderiaRepeaterAlarm : IComparable
    {
        public long RepeaterId = 0;
        public MelderiaAlarmsAlertsContainer RepeaterAlarms = new MelderiaAlarmsAlertsContainer();

        /// <summary>
        /// Counts the flags set in RepeaterAlarms, not the number of repeaters.
        /// </summary>
        public int AlarmCount { get { return RepeaterAlarms.FlagCount; } }
        /// <summary>
        /// Sorts by RepeaterId only; a non-MelderiaRepeaterAlarm or null argument always returns -1, so
        /// such objects sort after this one.
        /// </summary>
        public int CompareTo(object obj)
        {
            int retVal = -1;

            MelderiaRepeaterAlarm repeaterAlarmObj = obj as MelderiaRepeaterAlarm;
            if (repeaterAlarmObj != null)
            {
                retVal = this.RepeaterId.CompareTo(repeaterAlarmObj.RepeaterId);
            }
            return retVal;
        } 
    }
}
