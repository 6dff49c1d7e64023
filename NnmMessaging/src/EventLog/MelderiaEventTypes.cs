/*
 * Numeric type codes that tag event log records, plus the states and error kinds of an event log
 * conversion. The Melderia codes occupy 0x01 to 0x1C, with 0x0B left unassigned. The Adcc and Xrt
 * codes start at 0x1000.
 */
namespace NnmMessaging.EventLog
{
    public enum MelderiaEventType
    {
        MelderiaAtbEvent = 0x01,
        MelderiaRepeaterEvent = 0x02,
        MelderiaSiteConnectEvent = 0x03,
        MelderiaBootEvent = 0x04,
        MelderiaBsiEvent = 0x05,
        MelderiaLoginEvent = 0x06,
        MelderiaTimeUpdateEvent = 0x07,
        MelderiaBsiWithInfoEvent = 0x08,
        MelderiaBsiErrorEvent = 0x09,
        MelderiaCcRoEvent = 0x0A,
        MelderiaRptrAlrmEvent = 0x0C,
        MelderiaControlChannelStatusEvent = 0x0D,
        MelderiaAlertNotificationEmailFailedEvent = 0x0E,
        MelderiaControllerStateSwitchEvent = 0x0F,
        MelderiaEmergencyEvent = 0x10,
        MelderiaCodeplugOTAEvent = 0x11,
        MelderiaControllerAbsentEvent = 0x12,
        MelderiaSwitchFailEvent = 0x13,
        MelderiaNewIntDetEvent = 0x14,
        MelderiaNoHangTimeEvent = 0x15,
        MelderiaUnconfirmedOTAEvent = 0x16,
        MelderiaRebootEvent = 0x17,
        MelderiaEmergencyConfigErrorEvent = 0x18,
        MelderiaDataGoaheadEvent = 0x19,
        MelderiaRepeaterReconnectEvent = 0x1A,
        MelderiaSystemTimeStepBackEvent = 0x1B,
        /// <summary>
        /// Matches MelderiaRepeaterNoSupportEvent.EV_TYPE.
        /// </summary>
        MelderiaRepeaterNoSupportEvent = 0x1C,
        
        /// <summary>
        /// Adcc codes begin at 0x1000, far above the Melderia range, so the two groups cannot
        /// collide.
        /// </summary>
        AdccClientRegistrationEvent = 0x1000,
        AdccTalkpathRegistrationEvent = 0x1001,
        AdccAtrStatus = 0x1002,
        AdccDataRegistrationPathEvent = 0x1003,
        
        /// <summary>
        /// XrtBootEvent follows directly after the last Adcc code.
        /// </summary>
        XrtBootEvent = 0x1004,
    }

    /// <summary>
    /// IDLE is 0, so a field of this type that has not been set reads as IDLE.
    /// </summary>
    public enum EvLgConversionStates
    {
        IDLE,
        CONVERTING,
        SUCCESS,
        FAILURE,
        USER_CANCELED
    };

    /// <summary>
    /// NONE is 0, so it is the value until an error is set.
    /// </summary>
    public enum EvLgConversionErrorStates
    {
        NONE,
        FILE_WITH_UNSUPPORTED_PARSER,
        PARSING_ERROR
    }
}
