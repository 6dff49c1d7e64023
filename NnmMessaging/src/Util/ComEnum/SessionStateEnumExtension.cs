/*
 * Adds a Description extension to SessionStateEnum that maps each of the nine listed session
 * states to a localized text. Each case looks up one resource key and returns it unchanged.
 * Waiting_For_Resource uses the key @RtdSessionViewModel_Waiting_For_Resource. Any other value
 * returns an empty string.
 */
using static NnmMessaging.Translator;

namespace NnmMessaging.Util.ComEnum
{
    public static class SessionStateEnumExtension
    {
        public static string Description(this SessionStateEnum sessionState)
        {
            string description = string.Empty;

            // An unlisted value falls to default and returns an empty string, not null.
            switch (sessionState)
            {
                case SessionStateEnum.Denied:
                    description = Lang.Get("@SessionStateEnum_Denied");
                    break;
                case SessionStateEnum.InCall:
                    description = Lang.Get("@SessionStateEnum_InCall");
                    break;
                case SessionStateEnum.InCallDoneWithResource:
                    description = Lang.Get("@SessionStateEnum_InCallDoneWithResource");
                    break;
                case SessionStateEnum.Initialized:
                    description = Lang.Get("@SessionStateEnum_Initialized");
                    break;
                case SessionStateEnum.Pending:
                    description = Lang.Get("@SessionStateEnum_Pending");
                    break;
                case SessionStateEnum.Place_In_Q:
                    description = Lang.Get("@SessionStateEnum_Place_In_Q");
                    break;
                case SessionStateEnum.Shutdown:
                    description = Lang.Get("@SessionStateEnum_Shutdown");
                    break;
                case SessionStateEnum.Unset:
                    description = Lang.Get("@SessionStateEnum_Unset");
                    break;
                case SessionStateEnum.Waiting_For_Resource:
                    description = Lang.Get("@RtdSessionViewModel_Waiting_For_Resource");
                    break;
                default:
                    break;
            }
            return description;
        }
    }
}
