/*
 * Holds the settings for opening a serial port, defaulting to 57600 baud, plus a cloneable
 * subclass that adds dial and switch-port settings.
 */
using System;

namespace SollaTra
{
    public class SerialConnectionArgs
    {
        public bool EnableModem;
        public string PortName = "";
        public int BaudRate = 57600;
        public string PhoneNumber = "";

    }

    public class ControllerConnectionModemArgs : SerialConnectionArgs, ICloneable
    {
        public string DialNumber;
        public string SwitchPortSend;
        public string SwitchPortExpect;
        public bool IsSwitchPort;
        public int SwitchPortDelay;

        #region ICloneable Members

        /// <summary>
        /// Copies all fields, including PortName, BaudRate, EnableModem and PhoneNumber.
        /// </summary>
        public object Clone()
        {
            // A shallow copy; every field is a string, bool or int, so changing a field on the
            // copy leaves the original unchanged.
            return this.MemberwiseClone();
        }

        #endregion
    }
}
