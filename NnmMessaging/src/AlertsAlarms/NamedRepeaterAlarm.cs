using System;

namespace NnmMessaging.AlertsAlarms
{
    /// <summary>
    /// A repeater alarm code with its display name, filled from the repeater alarm name list.
    /// </summary>
    public class NamedRepeaterAlarm
    {
        private int alarmCode = 1;
        private String alarmName = Translator.Lang.Get("@NamedControllerAlert_KEY_1");

        public NamedRepeaterAlarm()
        {
        }

        public int AlarmCode
        {
            get { return alarmCode; }
            set { alarmCode = value; }
        }

        public String AlarmName
        {
            get { return alarmName; }
            set { alarmName = value; }
        }
    }
}
