
/*
 * Turns enum values into localized display text. Each extension method switches on its enum and
 * looks up one fixed translation key through Translator.Lang.Get. CallRequestTypeEnum values with
 * no case fall to a catch-all key. SessionShutdownEnum values with no case, and Unset, give an
 * empty string.
 */
namespace NnmMessaging.Util.ComEnum
{
    /// <summary>
    /// Extension class, so callers write value.Description() on a CallRequestTypeEnum.
    /// </summary>
    public static class CallRequestTypeEnumExtension
    {


        /// <summary>
        /// Each named request type maps to its own key, numbered 1 to 65 in case order. Every other
        /// value, such as an integer cast to the enum with no member, maps to key 66.
        /// </summary>
        public static string Description(this CallRequestTypeEnum crt)
        {

            // Every path through the switch assigns this, so the result is always the text
            // returned by one lookup.
            string retVal = string.Empty;



            // No case falls through: each assigns one key and breaks, so reordering cases does not
            // change any result.
            switch (crt)
            {
                case CallRequestTypeEnum.RadioEnable:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_1");
                    break;

                case CallRequestTypeEnum.RadioDisable:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_2");
                    break;

                // For example, CallRequestTypeEnum.GroupCall matches here and returns the text
                // stored under key 3.
                case CallRequestTypeEnum.GroupCall:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_3");
                    break;

                case CallRequestTypeEnum.PrivateCall:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_4");
                    break;

                case CallRequestTypeEnum.CallAlert:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_5");
                    break;

                case CallRequestTypeEnum.RadioCheck:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_6");
                    break;

                // EmergencyCall and EmergencyCallUpdate take keys 7 and 8, apart from the alert
                // pair further down.
                case CallRequestTypeEnum.EmergencyCall:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_7");
                    break;

                case CallRequestTypeEnum.EmergencyCallUpdate:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_8");
                    break;

                case CallRequestTypeEnum.RemoteMonitor:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_9");
                    break;

                // The five Lrrp members take consecutive keys 10 to 14. An Lrrp member added to
                // the enum without a case here would show the key 66 text.
                case CallRequestTypeEnum.LrrpStoreReq:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_10");
                    break;

                case CallRequestTypeEnum.LrrpOneTimeReq:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_11");
                    break;

                case CallRequestTypeEnum.LrrpUseStoredReq:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_12");
                    break;

                case CallRequestTypeEnum.LrrpDefaultAttr:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_13");
                    break;

                case CallRequestTypeEnum.LrrpProtoVerReq:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_14");
                    break;

                case CallRequestTypeEnum.LrrpCSBKAttr:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_15");
                    break;

                case CallRequestTypeEnum.EmergencyLocationUpdate:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_16");
                    break;

                // Reserved members still get their own keys (17 and 18 here, then 49, 50 and 65),
                // so they show distinct text instead of the default.
                case CallRequestTypeEnum.Reserved1:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_17");
                    break;

                case CallRequestTypeEnum.Reserved2:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_18");
                    break;

                // The four Telemetry members take keys 19 to 22.
                case CallRequestTypeEnum.TelemetryObCont:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_19");
                    break;

                case CallRequestTypeEnum.TelemetryContOb:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_20");
                    break;

                case CallRequestTypeEnum.TelemetryR1:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_21");
                    break;

                case CallRequestTypeEnum.TelemetryR2:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_22");
                    break;

                // The file transfer and codeplug members take keys 23 to 27.
                case CallRequestTypeEnum.FileTransferDeliveryUID:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_23");
                    break;

                case CallRequestTypeEnum.FileTransferR2:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_24");
                    break;

                case CallRequestTypeEnum.CodeplugDeliveryUID:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_25");
                    break;

                case CallRequestTypeEnum.FileTransferAllGroup:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_26");
                    break;

                case CallRequestTypeEnum.FileTransferR5:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_27");
                    break;

                // SiteAllCall and MultigroupCall take keys 28 and 29.
                case CallRequestTypeEnum.SiteAllCall:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_28");
                    break;

                case CallRequestTypeEnum.MultigroupCall:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_29");
                    break;

                // The five TextInit cases take keys 30 to 34. TextR1 takes 35, the four
                // TextDelivery cases 36 to 39, and TextR2 and TextR3 take 40 and 41. TextDelivery
                // has no DispatchID case, so such a member would fall to the default.
                case CallRequestTypeEnum.TextInitUID:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_30");
                    break;

                case CallRequestTypeEnum.TextInitGID:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_31");
                    break;

                case CallRequestTypeEnum.TextInitMGID:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_32");
                    break;

                case CallRequestTypeEnum.TextInitSACID:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_33");
                    break;

                case CallRequestTypeEnum.TextInitDispatchID:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_34");
                    break;

                case CallRequestTypeEnum.TextR1:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_35");
                    break;

                case CallRequestTypeEnum.TextDeliveryUID:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_36");
                    break;

                case CallRequestTypeEnum.TextDeliveryGID:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_37");
                    break;

                case CallRequestTypeEnum.TextDeliveryMGID:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_38");
                    break;

                case CallRequestTypeEnum.TextDeliverySACID:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_39");
                    break;

                case CallRequestTypeEnum.TextR2:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_40");
                    break;

                case CallRequestTypeEnum.TextR3:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_41");
                    break;

                // Registration and Deregistration take keys 42 and 43.
                case CallRequestTypeEnum.Registration:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_42");
                    break;

                case CallRequestTypeEnum.Deregistration:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_43");
                    break;

                // NetworkWideAllCall takes key 44.
                case CallRequestTypeEnum.NetworkWideAllCall:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_44");
                    break;

                // EmergencyAlert and EmergencyAlertUpdate take keys 45 and 46, separate from
                // EmergencyCall and EmergencyCallUpdate at 7 and 8.
                case CallRequestTypeEnum.EmergencyAlert:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_45");
                    break;

                case CallRequestTypeEnum.EmergencyAlertUpdate:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_46");
                    break;

                // PrivatePhoneCall and PhoneReserved take keys 47 and 48.
                case CallRequestTypeEnum.PrivatePhoneCall:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_47");
                    break;

                case CallRequestTypeEnum.PhoneReserved:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_48");
                    break;

                case CallRequestTypeEnum.Reserved3:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_49");
                    break;

                case CallRequestTypeEnum.Reserved4:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_50");
                    break;

                // PacketData1 to PacketData12 map in order to keys 51 to 62, so PacketDataN uses
                // key 50 + N. For example, PacketData4 uses key 54.
                case CallRequestTypeEnum.PacketData1:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_51");
                    break;

                case CallRequestTypeEnum.PacketData2:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_52");
                    break;

                case CallRequestTypeEnum.PacketData3:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_53");
                    break;

                case CallRequestTypeEnum.PacketData4:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_54");
                    break;

                case CallRequestTypeEnum.PacketData5:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_55");
                    break;

                case CallRequestTypeEnum.PacketData6:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_56");
                    break;

                case CallRequestTypeEnum.PacketData7:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_57");
                    break;

                case CallRequestTypeEnum.PacketData8:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_58");
                    break;

                case CallRequestTypeEnum.PacketData9:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_59");
                    break;

                case CallRequestTypeEnum.PacketData10:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_60");
                    break;

                case CallRequestTypeEnum.PacketData11:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_61");
                    break;

                case CallRequestTypeEnum.PacketData12:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_62");
                    break;

                // DataReserved1 and DataReserved2 take keys 63 and 64. Reserved5, the last named
                // case, takes 65.
                case CallRequestTypeEnum.DataReserved1:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_63");
                    break;

                case CallRequestTypeEnum.DataReserved2:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_64");
                    break;

                case CallRequestTypeEnum.Reserved5:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_65");
                    break;

                // Reached for any value without a case, including an integer cast to the enum that
                // has no member.
                default:
                    retVal = Translator.Lang.Get("@CallRequestTypeExtension_KEY_66");
                    break;
            }

            return retVal;

        }




    }




    /// <summary>
    /// Gives display text for SessionShutdownEnum values through value.Description().
    /// </summary>
    public static class SessionShutdownStateEnumExtension
    {
        /// <summary>
        /// Keys here are named after the members rather than numbered, and there is no catch-all
        /// text.
        /// </summary>
        public static string Description(this SessionShutdownEnum shutdownState)
        {
            // This empty value is the result for Unset and for unknown values, so callers get an
            // empty string, never null.
            string retVal = string.Empty;

            switch (shutdownState)
            {
                // The two busy-queue reasons, the three error reasons and the normal shutdown each
                // look up their own key.
                case SessionShutdownEnum.Busy_Q_Kickout:
                    retVal = Translator.Lang.Get("@SessionShutdownEnum_Busy_Q_Kickout");
                    break;
                case SessionShutdownEnum.Busy_Q_Tgt_Already_In_Q:
                    retVal = Translator.Lang.Get("@SessionShutdownEnum_Busy_Q_Tgt_Already_In_Q");
                    break;
                case SessionShutdownEnum.Error_No_Reply_From_Radio:
                    retVal = Translator.Lang.Get("@SessionShutdownEnum_Error_No_Reply_From_Radio");
                    break;
                case SessionShutdownEnum.Error_No_Stored_Request:
                    retVal = Translator.Lang.Get("@SessionShutdownEnum_Error_No_Stored_Request");
                    break;
                case SessionShutdownEnum.Error_Shutdown:
                    retVal = Translator.Lang.Get("@SessionShutdownEnum_Error_Shutdown");
                    break;
                case SessionShutdownEnum.Normal_Shutdown:
                    retVal = Translator.Lang.Get("@SessionShutdownEnum_Normal_Shutdown");
                    break;
                // Unset shares the default branch, so it returns the empty string like any unnamed
                // value.
                case SessionShutdownEnum.Unset:
                default:
                    break;
            }

            return retVal;
        }
    }
}
