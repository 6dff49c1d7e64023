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
            MelderiaModemConnectionArgs modemArgs = (MelderiaModemConnectionArgs)this.MemberwiseClone();
            if (this.DialNumber != null)
            {
                modemArgs.DialNumber = (string)this.DialNumber.Clone();
            }
            if (this.SwitchPortSend != null)
            {
                modemArgs.SwitchPortSend = (string)this.SwitchPortSend.Clone();
            }
            if (this.SwitchPortExpect != null)
            {
                modemArgs.SwitchPortExpect = (string)this.SwitchPortExpect.Clone();
            }
            modemArgs.IsSwitchPort = this.IsSwitchPort;
            modemArgs.SwitchPortDelay = this.SwitchPortDelay;
            return modemArgs;
        }
    }
}
