/*
 * Carries the new status to ConnStatusChanged subscribers, raised only when ChangeStatus actually
 * moves to a different status.
 */
using System;

namespace NnmMessaging.Connections
{
    public class NetConStatusChangedEventArgs : EventArgs
    {
        private MelderiaNetConnection.NncStatus status;


        public MelderiaNetConnection.NncStatus Status
        {
            get { return status; }
        }

        public NetConStatusChangedEventArgs(MelderiaNetConnection.NncStatus status)
        {
            this.status = status;
        }
    }
}
