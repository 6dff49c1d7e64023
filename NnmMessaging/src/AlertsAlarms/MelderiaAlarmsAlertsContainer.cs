using System;

namespace NnmMessaging.AlertsAlarms
{
    /// <summary>
    /// A wrapper for decoding alerts and alarms.
    /// 
    /// The wrapper will indicate whether a specified alarm or alert is present.
    /// 
    /// The wrapper will handle determining if there is a fatal alert, a critical alarm, or a non critical
    /// alarm present
    /// </summary>
    public class MelderiaAlarmsAlertsContainer
    {
        /// <summary>
        /// One flag per bit of a ulong, so indexes run 1 to 64.
        /// </summary>
        const int MAX_FLAGS = 64;

        private ulong flags;

        /// <summary>
        /// A ulong with bit flags for various alerts and alarms
        /// </summary>
        public ulong Flags
        {
            get {return flags;}
            set { flags = value;}
        }

        /// <summary>
        /// The number of alarms and alerts present.
        /// </summary>
        public int FlagCount
        {
            get
            {
                int tot = 0;
                // Runs 1 to 64 to match the 1-based numbering of getFaultMask; for example, flags
                // 0b101 gives a count of 2.
                for (int i = 1; i <= MAX_FLAGS; i++)
                {
                    if (IsFlagSet(i))
                    {
                        tot++;
                    }
                }
                return tot;
            }
        }

        /// <summary>
        /// The default constructor. The flags will be init to 0
        /// </summary>
        public MelderiaAlarmsAlertsContainer()
        {
        }

        /// <summary>
        /// Constructor for a pre-populated alerts and alarms
        /// </summary>
        /// <param name="flags">The flags to initialize this with</param>
        public MelderiaAlarmsAlertsContainer(ulong flags)
        {
            this.flags = flags;
        }

        /// <summary>
        /// Sets a flag by type
        /// </summary>
        /// <param name="alertIndex">The index of the alert/alarm to set (1-64)</param>
        /// <param name="isOn">True if it's present false if it's not</param>
        /// <returns>The new flags</returns>
        public ulong SetFlag(int alertIndex, bool isOn)
        {
            ulong indexMask = getFaultMask(alertIndex);
            return SetFlagFromMask(indexMask, isOn);
        }

        /// <summary>
        /// Sets flags by mask. The alarm/alert mask is all 0s except for the alarm/alert we want to set
        /// </summary>
        /// <param name="alertMask">The alert mask</param>
        /// <param name="isOn">True when it's on, False when it's off</param>
        /// <returns></returns>
        public ulong SetFlagFromMask(ulong alertMask, bool isOn)
        {
            if(isOn)
            {
                flags = flags | alertMask;
            }
            else
            {
                // Clears only the bits in the mask and leaves every other flag as it was.
                flags = flags & ~alertMask;
            }
            return flags;
        }


        /// <summary>
        /// Accessor to determine if any alarm is present
        /// </summary>
        /// <returns></returns>
        public bool IsAlarmPresent()
        {
            // True when any bit is set, whether it is an alert or an alarm.
            return flags != 0;
        }

       /// <summary>
       /// Determine if a flag is set
       /// </summary>
       /// <param name="alertIndex">The index of the alert or alarm (1-64)</param>
       /// <returns></returns>
        public bool IsFlagSet(int alertIndex)
        {
            bool result = false;
            ulong alertMask = getFaultMask(alertIndex);

            // Every bit in the mask must be set; with the single-bit masks from getFaultMask this
            // is the same as testing that one bit.
            if((flags & alertMask) == alertMask)
            {
                result = true;
            }
            return result;
        }

        //Private Rtn -------------------------------------
        //Computes the bit mask for an alert index
        private ulong getFaultMask(int alertIndex)
        {
            // Index 1 maps to the lowest bit and 64 to the highest; for example, index 3 gives 2^2
            // = 4, which is 0b100. 2^63 is exact as a double, so the cast keeps it.
            return (ulong)(Math.Pow(2, alertIndex - 1));
        }

    }

}
