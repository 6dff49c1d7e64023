/*
 * Gives each emergency configuration error a translated description looked up by a fixed key.
 */
namespace NnmMessaging.Util.ComEnum
{
    /// <summary>
    /// Provides an extension method to the EmergencyConfigErrorEnum that allows the developer to get a description of each enum
    /// </summary>
    public static class EmergencyConfigErrorEnumExtension
    { 
        
        /// <summary>
        /// Seven named values each map to their own key. Any other value, including one cast from
        /// an undefined number, falls to the default key. So the method never returns the empty
        /// starting value unless the translation itself is empty.
        /// </summary>
        public static string Description(this EmergencyConfigErrorEnum error)
        {
            string retVal = string.Empty;
            switch (error)
            {
                case EmergencyConfigErrorEnum.ERR_UNKNOWN_SOURCE:
                    retVal = Translator.Lang.Get("@EmergencyConfigErrorEnumExtension_KEY_1");
                    break;
                case EmergencyConfigErrorEnum.ERR_UNKNOWN_TARGET:
                    retVal = Translator.Lang.Get("@EmergencyConfigErrorEnumExtension_KEY_2");
                    break;
                case EmergencyConfigErrorEnum.ERR_SOURCE_DISABLED:
                    retVal = Translator.Lang.Get("@EmergencyConfigErrorEnumExtension_KEY_3");
                    break;
                case EmergencyConfigErrorEnum.ERR_TARGET_DISABLED:
                    retVal = Translator.Lang.Get("@EmergencyConfigErrorEnumExtension_KEY_4");
                    break;
                case EmergencyConfigErrorEnum.ERR_SOURCE_NOT_AUTHORIZED:
                    retVal = Translator.Lang.Get("@EmergencyConfigErrorEnumExtension_KEY_5");
                    break;
                case EmergencyConfigErrorEnum.ERR_EMER_ALERT_TARGET_NOT_DEFAULT_EMER_ALERT_GROUP:
                    retVal = Translator.Lang.Get("@EmergencyConfigErrorEnumExtension_KEY_6");
                    break;
                case EmergencyConfigErrorEnum.ERR_SOURCE_NOT_REGISTERED_ON_TARGET_GROUP:
                    retVal = Translator.Lang.Get("@EmergencyConfigErrorEnumExtension_KEY_7");
                    break;
                // The shared text for every value not listed above.
                default:
                    retVal = Translator.Lang.Get("@EmergencyConfigErrorEnumExtension_KEY_8");
                    break;
            }
            return retVal;
        }

    }
}
