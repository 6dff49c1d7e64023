/*
 * Holds the exact header text for each column as a const string, and exposes every one of these
 * twelve constants again through a read-only static property that returns that same constant. The
 * class is static with no access modifier, so it is internal: it can't be instantiated and is
 * visible only inside this assembly.
 */
using System;

namespace SollaTra.RealTimeDisplay
{
    static class ColNames
    {
        /// <summary>
        /// Column name constants
        /// </summary>
        public const string timeStamp = "Time Stamp";
        public const string sessionType = "Session Type";
        public const string sourceID = "Source ID";
        public const string targetID = "Target ID";
        /// <summary>
        /// The text includes spaces and a colon, so any code that looks a column up by name must
        /// use this exact string.
        /// </summary>
        public const string peerSlot = "Peer : Slot";
        public const string sessionState = "Session State";
        public const string shutdownReason = "Shutdown Reason";
        public const string runTime = "Run Time";
        public const string pendingTime = "Pending Time";
        public const string sessionID = "Session ID";
        public const string shutdownDescription = "Shutdown Description";
        public const string sessionDescription = "Session Description";
        #region properties
        /// <summary>
        /// Callers that use a const get its value copied into their own compiled code, while a
        /// property read fetches the value from this class at run time.
        /// </summary>
        public static string SessionDescription { get { return sessionDescription; } }
        public static string ShutdownDescription { get { return shutdownDescription; } }
        #region SessionEndedEvent
        public static string ShutdownReason { get { return shutdownReason; } }
        #endregion
        #region enhanced call context event
        public static string TimeStamp { get { return timeStamp; } }
        public static string SessionType { get { return sessionType; } }
        public static string SourceID { get { return sourceID; } }
        public static string TargetID { get { return targetID; } }
        public static string PeerSlot { get { return peerSlot; } }
        public static string SessionState { get { return sessionState; } }
        #endregion
        #region session timing event
        public static string RunTime { get { return runTime; } }
        public static string PendingTime { get { return pendingTime; } }
        #endregion
        public static string SessionID { get { return sessionID; } }
        #endregion
    }
}
