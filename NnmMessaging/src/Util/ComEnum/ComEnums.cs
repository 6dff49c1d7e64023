namespace NnmMessaging.Util.ComEnum
{
    public enum SessionStateEnum
    {
        /// <summary>
        /// Unset is zero, so a fresh session starts here before Initialized.
        /// </summary>
        Unset,
        Initialized,
        Pending,   /* call is in Q so remote dest can't receive the request yet */
        Waiting_For_Resource,
        InCall,
        InCallDoneWithResource,
        Denied,
        Shutdown,
        /// <summary>
        /// Differs from Pending: Pending blocks the remote end, Place_In_Q means waiting for our
        /// own turn.
        /// </summary>
        Place_In_Q            /* call is in Q waiting for our turn */
    }

    public enum SessionShutdownEnum
    {
        /// <summary>
        /// Unset is zero, so a session with no recorded end reads as Unset.
        /// </summary>
        Unset,
        Normal_Shutdown,
        Error_Shutdown,
        Error_No_Reply_From_Radio,   /* radio failed to respond when calling EC_UNIV_EcallRadioEnableDisable */
        Error_No_Stored_Request,    /* radio failed to respond when calling EC_UNIV_EcallStoredLocationRequest */
        Busy_Q_Kickout,   /* Call ended because radio was in busy Q and time ran out */
        Busy_Q_Tgt_Already_In_Q   /* Call ended because the radio that tried to start the call is already in the Busy Q. Dont allow a radio to be in the Q multiple types. */
    }

    public enum EmergencyConfigErrorEnum
    {
        /// <summary>
        /// Numbers are explicit and must stay fixed since they identify specific configuration
        /// errors.
        /// </summary>
        ERR_UNKNOWN_SOURCE = 0,
        ERR_UNKNOWN_TARGET = 1,
        ERR_SOURCE_DISABLED = 2,
        ERR_TARGET_DISABLED = 3,
        ERR_SOURCE_NOT_AUTHORIZED = 4,
        ERR_EMER_ALERT_TARGET_NOT_DEFAULT_EMER_ALERT_GROUP = 5,
        ERR_SOURCE_NOT_REGISTERED_ON_TARGET_GROUP = 6,    /* Happens only when target is a RC Aux I/O Emergency Signaling Group */
    }

    public enum CallRequestTypeEnum
    {
        /// <summary>
        /// Only the first member is numbered; every later value depends on position, so insert
        /// nowhere but the end.
        /// </summary>
        RadioEnable = 0, 
        RadioDisable, 
        GroupCall, 
        PrivateCall, 
        CallAlert, 
        RadioCheck, 
        EmergencyCall, 
        EmergencyCallUpdate, 
        RemoteMonitor, 
        LrrpStoreReq,
        LrrpOneTimeReq, 
        LrrpUseStoredReq,
        LrrpDefaultAttr,
        LrrpProtoVerReq, 
        LrrpCSBKAttr, 
        EmergencyLocationUpdate, 
        
        /// <summary>
        /// Reserved and R members hold their positions so later request types keep their numbers.
        /// </summary>
        Reserved1, 
        Reserved2, 
        
        TelemetryObCont, 
        TelemetryContOb, 
        TelemetryR1,
        TelemetryR2, 
        
        FileTransferDeliveryUID, 
        FileTransferR2, 
        CodeplugDeliveryUID, 
        FileTransferAllGroup, 
        FileTransferR5, 
        
        SiteAllCall, 
        MultigroupCall, 
        
        TextInitUID, 
        TextInitGID, 
        TextInitMGID, 
        TextInitSACID,
        TextInitDispatchID, 
        TextR1,
        TextDeliveryUID, 
        TextDeliveryGID, 
        TextDeliveryMGID, 
        TextDeliverySACID,
        TextR2, 
        TextR3, 
        Registration, 
        Deregistration, 
        NetworkWideAllCall, 
        EmergencyAlert, 
        EmergencyAlertUpdate, 

        PrivatePhoneCall, 
        PhoneReserved, 

        Reserved3, 
        Reserved4, 

        PacketData1, 
        PacketData2, 
        PacketData3, 
        PacketData4, 
        PacketData5, 
        PacketData6, 
        PacketData7, 
        PacketData8, 
        PacketData9, 
        PacketData10, 
        PacketData11, 
        PacketData12, 
        DataReserved1, 
        DataReserved2, 
        /// <summary>
        /// Last member; new request types belong after it to leave existing values unchanged.
        /// </summary>
        Reserved5,
    }
}
