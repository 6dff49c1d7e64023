/*
 * Adds a Description extension to FailoverState that returns localized text for active, inactive
 * or unknown.
 */
using static NnmMessaging.Translator;

namespace NnmMessaging.Failover
{
    public static class FailoverStateExtension
    {
        public static string Description(this FailoverState failoverState)
        {
            string description = string.Empty;

            switch (failoverState)
            {
                case FailoverState.Active:
                    description = Lang.Get("@FailoverStateExtension_Active");
                    break;
                case FailoverState.Inactive:
                    description = Lang.Get("@FailoverStateExtension_Inactive");
                    break;
                // Unknown shares the default branch, so any undefined value, such as one cast from
                // a decoded byte, also reads as unknown.
                case FailoverState.Unknown:
                default:
                    description = Lang.Get("@FailoverStateExtension_Unknown");
                    break;
            }
            return description;
        }
    }
}
