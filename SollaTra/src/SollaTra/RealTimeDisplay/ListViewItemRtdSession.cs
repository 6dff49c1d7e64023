/*
 * Turns an RtdSession into a ListView row. Sub-item cells are created in the order of
 * ListViewRtdSession.colNames, and each typed property reads or writes one cell by a fixed index.
 * ProcessSession fills every cell, the row name, the back colour and the Tag from the session.
 * Each property's index must stay in step with the position of its name in colNames, because
 * ListViewRtdSession.ConvertToListViewItem reads these properties to copy the values into a plain
 * item, placed by column key. The colour depends on the shared MelderiaRealTimeDisplay.ColorCoding
 * setting as it stands when the row is filled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using NnmMessaging.Util.ComEnum;

namespace SollaTra.RealTimeDisplay
{
    class ListViewItemRtdSession : ListViewItem
    {
        public ListViewItemRtdSession()
            : base()
        {
            SetupSubItems();
        }

        /// <summary>
        /// The cells are created before ProcessSession writes them, so the indexed setters never
        /// hit a missing sub-item.
        /// </summary>
        public ListViewItemRtdSession(RtdSession session)
            : base()
        {
            SetupSubItems();
            ProcessSession(session);
        }

        private void SetupSubItems()
        {
            // The column names serve only as placeholder text: they give the row enough sub-items
            // for indices 0 to 11 before any property is set.
            SubItems.AddRange(ListViewRtdSession.colNames);
        }

        /// <summary>
        /// Each property maps to a fixed sub-item index that matches its name's position in
        /// colNames, from SessionId at 0 to PendingTime at 11. Reordering colNames without changing
        /// these indices would put values in the wrong cells.
        /// </summary>
        public String SessionId
        {
            get
            {
                return SubItems[0].Text;
            }
            set
            {
                SubItems[0].Text = value;
            }
        }
        public String TimeStamp
        {
            get
            {
                return SubItems[1].Text;
            }
            set
            {
                SubItems[1].Text = value;
            }
        }
        public String SessionType
        {
            get
            {
                return SubItems[2].Text;
            }
            set
            {
                SubItems[2].Text = value;
            }
        }
        public String SourceId
        {
            get
            {
                return SubItems[3].Text;
            }
            set
            {
                SubItems[3].Text = value;
            }
        }
        public String TargetId
        {
            get
            {
                return SubItems[4].Text;
            }
            set
            {
                SubItems[4].Text = value;
            }
        }
        public String PeerSlot
        {
            get
            {
                return SubItems[5].Text;
            }
            set
            {
                SubItems[5].Text = value;
            }
        }
        public String SessionState
        {
            get
            {
                return SubItems[6].Text;
            }
            set
            {
                SubItems[6].Text = value;
            }
        }
        public String SessionDescription
        {
            get
            {
                return SubItems[7].Text;
            }
            set
            {
                SubItems[7].Text = value;
            }
        }
        public String ShutdownReason
        {
            get
            {
                return SubItems[8].Text;
            }
            set
            {
                SubItems[8].Text = value;
            }
        }
        public String ShutdownDescription
        {
            get
            {
                return SubItems[9].Text;
            }
            set
            {
                SubItems[9].Text = value;
            }
        }
        public String RunTime
        {
            get
            {
                return SubItems[10].Text;
            }
            set
            {
                SubItems[10].Text = value;
            }
        }
        public String PendingTime
        {
            get
            {
                return SubItems[11].Text;
            }
            set
            {
                SubItems[11].Text = value;
            }
        }
        /// <summary>
        /// Overwrites every cell from the session, so calling it again on an existing row refreshes
        /// that row in place.
        /// </summary>
        public void ProcessSession(RtdSession session)
        {
            SessionId = session.GetKey();
            // The row Name carries the session key, and ConvertToListViewItem copies it onto the
            // displayed item.
            Name = SessionId;
            TimeStamp = session.TimeStamp.ToString();
            SessionType = session.SessionType.ToString();
            SourceId = session.SourceId.ToString();
            TargetId = session.TargetId.ToString();
            PeerSlot = new ResourceFormat(session).PeerSlot;
            SessionState = session.SessionState.ToString();
            SessionDescription = session.SessionDescription;
            ShutdownReason = session.ShutdownReason.ToString();
            ShutdownDescription = session.ShutdownDescription;
            // A live session has its times computed now; a shut-down session shows the RunTime
            // value stored on the session instead.
            if (session.SessionState != SessionStateEnum.Shutdown)
            {
                RunTime = session.GetRunTime();
                PendingTime = session.GetRunTime();
            }
            else
            {
                // When the session's last change was BusyToDone, the stored time is shown as
                // pending time and run time is shown as zero. For example, a stored value S gives
                // RunTime "0 min 0 sec" and PendingTime S.
                if (session.changedMsg == RtdSession.ChangedMsg.BusyToDone)
                {
                    RunTime = "0 min 0 sec";
                    PendingTime = session.RunTime;
                }
                else
                {
                    RunTime = session.RunTime;
                    PendingTime = session.RunTime;
                }
            }
            this.BackColor = GetListViewItemColor(session.SessionState, session.ShutdownReason, session.SessionType);
            // Tag keeps the source session so the row can be traced back to it;
            // ConvertToListViewItem copies the Tag along with the colour.
            Tag = session;
        }

        /// <summary>
        /// Returns White whenever ColorCoding is off. Otherwise the emergency session types take
        /// precedence over the state, and the states map as follows: LightGreen for Initialized,
        /// InCall and Place_In_Q; LightYellow for Pending and Waiting_For_Resource; White for
        /// InCallDoneWithResource or a normal shutdown; LightCoral for Denied, Unset, any other
        /// shutdown reason, or any state not listed.
        /// </summary>
        private System.Drawing.Color GetListViewItemColor(SessionStateEnum sessionState, SessionShutdownEnum shutdownReason, CallRequestTypeEnum sessionType)
        {
            Color color = new Color();
            color = Color.White;

            Console.WriteLine("MelderiaRealTimeDisplay.ColorCoding : " + MelderiaRealTimeDisplay.ColorCoding);

            if (MelderiaRealTimeDisplay.ColorCoding == true)
            {
                // Any of the three emergency request types gets the same fixed colour whatever the
                // session state, so an EmergencyCall in the Denied state is not shown as coral.
                if (sessionType.Equals(CallRequestTypeEnum.EmergencyCall) ||
                    sessionType.Equals(CallRequestTypeEnum.EmergencyCallUpdate) ||
                    sessionType.Equals(CallRequestTypeEnum.EmergencyLocationUpdate))
                {
                    color = Color.FromArgb(0xFFA500);
                }
                else
                {
                    switch (sessionState)
                    {
                        case SessionStateEnum.Initialized:
                            color = Color.LightGreen;
                            break;
                        case SessionStateEnum.InCall:
                            color = Color.LightGreen;
                            break;
                        case SessionStateEnum.InCallDoneWithResource:
                            color = Color.White;
                            break;
                        case SessionStateEnum.Denied:
                            color = Color.LightCoral;
                            break;
                        case SessionStateEnum.Pending:
                            color = Color.LightYellow;
                            break;
                        case SessionStateEnum.Shutdown:
                            // Only Normal_Shutdown counts as a clean end; every other shutdown
                            // reason is flagged as coral.
                            if (!shutdownReason.Equals(SessionShutdownEnum.Normal_Shutdown))
                            {
                                color = Color.LightCoral;
                            }
                            else
                                color = Color.White;
                            break;
                        case SessionStateEnum.Unset:
                            color = Color.LightCoral;
                            break;
                        case SessionStateEnum.Waiting_For_Resource:
                            color = Color.LightYellow;
                            break;
                        case SessionStateEnum.Place_In_Q:
                            color = Color.LightGreen;
                            break;
                        default:
                            color = Color.LightCoral;
                            break;
                    }
                }
            }
            return color;
        }

    }
}
