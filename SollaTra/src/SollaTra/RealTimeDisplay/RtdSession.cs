using System;
using System.Collections.Generic;
using NnmMessaging;
using NnmMessaging.rtd;
using NnmMessaging.Util;
using NnmMessaging.Util.ComEnum;

namespace SollaTra.RealTimeDisplay
{
    // Handlers of the events RtdMessageHandling raises; a resource is named "repeater:slot".
    public delegate void NewSessionHandler(RtdSession session);
    public delegate void SessionChangedHandler(RtdSession session);
    public delegate void ResourceAddedHandler(string resource);
    public delegate void ResourceRemovedHandler(string resource);
    public delegate void InterferenceDetectedHandler(string resource, bool interferenceDetected);
    public delegate void BsiTransmittingHandler(string resource, bool bsiTransmitting);

    /// <summary>
    /// One call session of the real-time display: made from its NnmNewSessionRtd, then brought up
    /// to date by the later RTD messages that carry the same session id.
    /// </summary>
    public class RtdSession
    {
        public enum MsgStatus { New, Change }
        public enum MsgState { Active, Busy, Done }
        public enum ChangedMsg { Unset, BusyToDone, ActiveToDone, BusyToActive }

        // Kept by RtdMessageHandling: what the last message did to the session.
        public MsgStatus msgStatus;
        public MsgState msgState;
        public ChangedMsg changedMsg = ChangedMsg.Unset;

        public Tuuid SessionId;
        public CallRequestTypeEnum SessionType;
        public int SourceId;
        public int TargetId;
        public int RepeaterId;
        public int RepeaterSlot;
        public SessionStateEnum SessionState;
        public SessionShutdownEnum ShutdownReason = SessionShutdownEnum.Unset;
        public string SessionDescription = "";
        public string ShutdownDescription = "";
        public List<int> EmergencyDeclarers = new List<int>();
        /// <summary>
        /// Start of the session, local time.
        /// </summary>
        public DateTime TimeStamp;
        /// <summary>
        /// Length of the session from its start to its end, set when it ends.
        /// </summary>
        public string RunTime = FormatRunTime(TimeSpan.Zero);

        public RtdSession(NnmNewSessionRtd msg)
        {
            SessionId = msg.SessionId;
            SessionType = (CallRequestTypeEnum)msg.SessionType;
            SourceId = msg.SourceId;
            TargetId = msg.TargetId;
            SessionState = (SessionStateEnum)msg.SessionState;
            SessionDescription = msg.Detail;
            TimeStamp = ToLocalTime(msg.TimeStamp);
            SetResource(msg);
        }

        /// <summary>
        /// The key of the session in RtdMessageHandling's lists and of its row in the display.
        /// </summary>
        public string GetKey()
        {
            return Convert.ToBase64String(SessionId.val);
        }

        /// <summary>
        /// Time since the session started.
        /// </summary>
        public string GetRunTime()
        {
            return FormatRunTime(DateTime.Now - TimeStamp);
        }

        public void SessionChanged(NnmSessionStateChange msg)
        {
            SessionState = (SessionStateEnum)msg.SessionState;
            SetResource(msg);
        }

        public void Keyup(NnmKeyupRtd msg)
        {
            SetResource(msg);
        }

        public void Unkey(NnmUnkeyRtd msg)
        {
            SetResource(msg);
        }

        public void EmergencyDeclarer(NnmEmergencyDeclarer msg)
        {
            EmergencyDeclarers.Add(msg.SourceId);
        }

        public void UpdateSessionId(NnmUpdateSessionId msg)
        {
            SessionId = msg.newSessionId;
        }

        public void SessionEnded(NnmEndSessionRtd msg)
        {
            ShutdownReason = (SessionShutdownEnum)msg.ShutdownReason;
            ShutdownDescription = msg.Detail;
            SessionState = SessionStateEnum.Shutdown;
            msgState = MsgState.Done;
            RunTime = FormatRunTime(ToLocalTime(msg.TimeStamp) - TimeStamp);
        }

        private void SetResource(MelderiaRtdMsg msg)
        {
            RepeaterId = msg.RepeaterId;
            RepeaterSlot = msg.RepeaterSlot;
        }

        private static DateTime ToLocalTime(long javaTime)
        {
            return DateTimeHelper.JavaTimeToDateTime(javaTime).ToLocalTime();
        }

        private static string FormatRunTime(TimeSpan t)
        {
            if (t < TimeSpan.Zero)
                t = TimeSpan.Zero;
            return string.Format("{0} min {1} sec", (int)t.TotalMinutes, t.Seconds);
        }
    }
}
