/*
 * Reasons recorded for a reboot; Unknown is 0, so it is the default.
 */
using Trident;

namespace NnmMessaging.EventLog
{
    public enum RebootReason
    {
        Unknown = 0,
        UserInitiatedReboot,
        UserInitiatedShutdown,
        RequiredReboot,
        Error
    }
}
