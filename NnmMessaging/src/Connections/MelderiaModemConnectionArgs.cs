namespace NnmMessaging.Connections
{
    public class MelderiaModemConnectionArgs : MelderiaSerialConnectionArgs, System.ICloneable
    {
        public string DialNumber;
        public string SwitchPortSend;
        public string SwitchPortExpect;
        public bool IsSwitchPort;
        public int SwitchPortDelay;

        /// <summary>
        /// Copies all fields, including serial, security and base settings, into the copy.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
