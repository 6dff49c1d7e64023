using System;
using System.Linq;

namespace NnmMessaging.Util
{
    public class DateTimeHelper
    {
        /// <summary>
        /// Converts a ticks value that has values defined by the Java ticks definition to one that is defined by the 
        /// .NET ticks definition.
        /// </summary>
        /// <param name="ticks">The ticks value defined by the java system.</param>
        /// <returns></returns>
        public static DateTime JavaTimeToDateTime(long ticks)
        {
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            DateTime convertedDateTime = epoch.Add(new TimeSpan(ticks * TimeSpan.TicksPerMillisecond)).ToUniversalTime();
            return convertedDateTime;
        }

        /// <summary>
        /// Convert DateTime to ticks that represent the number of milliseconds from January 1, 1970. 
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static ulong DateTimeToUnixTimestamp(DateTime dt)
        {
            DateTime utc = dt.Kind == DateTimeKind.Local ? dt.ToUniversalTime() : dt;
            return (ulong)Math.Floor((utc - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds);
        }

        public static string GetElapsedTimeString(long milliseconds)
        {
            // calculate how much time we have been operating for
            int elapsedSeconds = (int)(milliseconds / 1000);
            return GetElapsedTimeString(elapsedSeconds);
        }
        public static string GetElapsedTimeString(int sec)
        {
            int elapsedMinutes = (int)(sec / 60);
            int elapsedHours = (int)(elapsedMinutes / 60);
            elapsedMinutes -= (elapsedHours * 60);
            sec -= ((elapsedMinutes + (elapsedHours * 60)) * 60);

            string timeStr = "";
            if (elapsedHours > 0)
            {
                timeStr = string.Format(Translator.Lang.Get("@Main_KEY_34"), sec.ToString(), elapsedMinutes.ToString(), elapsedHours.ToString());
            }
            else if (elapsedMinutes > 0)
            {
                timeStr = string.Format(Translator.Lang.Get("@Main_KEY_35"), sec.ToString(), elapsedMinutes.ToString());
            }
            else
            {
                timeStr = string.Format(Translator.Lang.Get("@Main_KEY_36"), sec.ToString());
            }
            return timeStr;
        }
    }
}
