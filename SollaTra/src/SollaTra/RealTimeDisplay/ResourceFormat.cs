/*
 * Carries one real-time session as display strings and flags. The constructor turns an RtdSession
 * into text fields and copies its state, and the PeerSlot setter names the control channel
 * Control.
 */
using System;
using NnmMessaging.Util.ComEnum;

namespace SollaTra.RealTimeDisplay
{
    internal class ResourceFormat
    {
        private string peerSlot = "";
       
        public string PeerSlot
        {
            get
            {
                return peerSlot;
            }
            set
            {
                // A value starting with 0, or with the control channel id followed by :1, becomes
                // Control. If the id is 3, then 3:1 becomes Control and 3:2 is kept. A null value
                // throws.
                if(value.StartsWith("0") || value.StartsWith(MelderiaRealTimeDisplay.ControlChannelId + ":1"))
                {
                    peerSlot = "Control";
                }
                else
                {
                    peerSlot = value;
                }
            }
        }
        public string SessionType = "";
        public SessionStateEnum SessionState;
        public string SourceId = "";
        public string TargetId = "";
        public bool RemoveResource;
        public bool InterferenceDetected;
        public bool InterferenceClear;
        public bool BsiTransmitting;
        public bool BsiClear;
        public bool AddResource;

        public ResourceFormat()
        { 
        }


        public ResourceFormat(RtdSession session)
        {
            // Built as repeater id, a colon and the slot, then passed through the PeerSlot setter.
            PeerSlot = string.Format("{0}:{1}", session.RepeaterId, session.RepeaterSlot);
            SessionType = session.SessionType.ToString();
            SourceId = session.SourceId.ToString();
            TargetId = session.TargetId.ToString();
            SessionState = session.SessionState;
        }

    }
}
