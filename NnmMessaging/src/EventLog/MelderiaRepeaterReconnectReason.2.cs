/*
 * Reasons a repeater reconnected; Unknown is 0, so it is the default.
 */
using Trident;
using Translator;

namespace NnmMessaging.EventLog
{
    public enum MelderiaRepeaterReconnectReason
    {
        Unknown = 0,
        Disabled,
        Enabled,
        SignalingModeChange,
    }
}
