/*
 * Represents a talkpath registration outcome as an event-log entry that can be written to a
 * stream, read back and turned into translated text. EncodeBody and DecodeBody handle the fields
 * in one fixed order, so the two must change together and match whatever else writes or reads this
 * event type. Details picks its wording from status and type, and EventType ties the record to
 * EV_TYPE 4097.
 */
using System;
using System.Text;
using Trident;
using System.IO;

namespace NnmMessaging.EventLog
{
    /* 
        M-T        : AdccTalkpathRegistrationEvent
        Concerns   : Event type for Talkpath Registration events
        M-D        : 
        Notes      : 
        Field      : status, 16 bit u_int, STATUS_REGISTERED(0) or STATUS_NOT_REGISTERED(1)
        Field      : statusCode, 16 bit u_int, 
        Field      : type, 16 bit u_int, TP_GROUP_TYPE(0) or TP_PRIVATE_TYPE(1)
        Field      : talkpathId, 24 bit u_int, talkpathId
        Field      : regSuId, 24 bit u_int, 
        Field      : regGroupId, 24 bit u_int, 
        Field      : udpPortIn, 16 bit u_int, 
        Field      : udpPortOut, 16 bit u_int, 
        Field      : ipAddress, string, 
        Field      : port, 16 bit u_int, 
        MA LSS
    */
    public class AdccTalkpathRegistrationEvent : MelderiaEvent
    {
        public const int EV_TYPE = 4097;
        public const int STATUS_REGISTERED = 0;
        public const int STATUS_NOT_REGISTERED = 1;
        //event codes element
        public const int CODE_UNSET = 0;//Defensive CODE (covering potential future new code addition)
        public const int CODE_INVALID = 12;
        public const int CODE_USER_NOT_FOUND = 1;
        public const int CODE_NO_RESOURCES = 13;
        public const int CODE_NO_POOLIDS = 14;
        public const int CODE_USER_EXIT = 2;
        public const int CODE_USER_DISABLED = 3;
        public const int CODE_GROUP_DISABLED = 4;
        
        public int statusCode;
        public const int TP_GROUP_TYPE = 0;
        public const int TP_PRIVATE_TYPE = 1;

        /// <summary>
        /// Defaults to not registered, so a fresh instance renders the short not-registered text
        /// with an empty address.
        /// </summary>
        public int status = STATUS_NOT_REGISTERED;
        public int type;
        public int talkpathId;
        public int regSuId;
        public int regGroupId;
        public int udpPortIn;
        public int udpPortOut;
        public String ipAddress = "";
        public int port;

        public override string Details
        {
            get
            {
                String s = "";
                // Only the two known status values produce text; any other status leaves Details
                // as an empty string.
                if (status == STATUS_REGISTERED)
                {
                    // Type 0 and type 1 each pick their own label, and any other type falls back
                    // to a third translated label instead of failing.
                    s = String.Format("{0} ", type == 0 ? Translator.Lang.Get("@AdccTalkpathRegistrationEvent_KEY_1") : (type == 1 ? Translator.Lang.Get("@AdccTalkpathRegistrationEvent_KEY_2") : Translator.Lang.Get("@AdccTalkpathRegistrationEvent_KEY_3")));					
                    // Each later part is appended to the label, so the text reads label, then
                    // address and port, then talkpath and registration ids, then UDP ports.
                    s += String.Format(Translator.Lang.Get("@AdccTalkpathRegistrationEvent_KEY_4"),ipAddress,port);
                    s += String.Format(Translator.Lang.Get("@AdccTalkpathRegistrationEvent_KEY_5"), talkpathId, regSuId, regGroupId);
                    s += String.Format(Translator.Lang.Get("@AdccTalkpathRegistrationEvent_KEY_6"), udpPortIn, udpPortOut);
                }
                else if (status == STATUS_NOT_REGISTERED)
                {
                    s = String.Format(Translator.Lang.Get("@AdccTalkpathRegistrationEvent_KEY_7"), ipAddress, port);
                }

                return s;
            }
        }

        /// <summary>
        /// Body layout is three 16-bit fields, three 24-bit ids, two 16-bit UDP ports, the address
        /// string and then the 16-bit port. The fixed-width fields total 21 bytes, plus whatever
        /// the string takes.
        /// </summary>
        public override void EncodeBody(System.IO.Stream os)
        {
            ByteShift.PutUint16(status, os);
            ByteShift.PutUint16(statusCode, os);
            ByteShift.PutUint16(type, os);
            ByteShift.PutUint24InBuf(talkpathId, os);
            ByteShift.PutUint24InBuf(regSuId, os);
            ByteShift.PutUint24InBuf(regGroupId, os);
            ByteShift.PutUint16(udpPortIn, os);
            ByteShift.PutUint16(udpPortOut, os);
            StringByteShift.PutString(ipAddress, os);
            ByteShift.PutUint16(port, os);
        }

        public override void DecodeBody(System.IO.Stream ios)
        {
            // Reads in exactly the order EncodeBody writes. Reordering either side shifts every
            // later field, and the string read depends on the stream sitting right after the UDP
            // ports.
            status = ByteShift.GetUint16(ios);
            statusCode = ByteShift.GetUint16(ios);
            type = ByteShift.GetUint16(ios);
            talkpathId = ByteShift.GetUint24FromBuf(ios);
            regSuId = ByteShift.GetUint24FromBuf(ios);
            regGroupId = ByteShift.GetUint24FromBuf(ios);
            udpPortIn = ByteShift.GetUint16(ios);
            udpPortOut = ByteShift.GetUint16(ios);
            ipAddress = StringByteShift.GetString(ios);
            port = ByteShift.GetUint16(ios);
        }

        public override int EventType
        {
            get { return AdccTalkpathRegistrationEvent.EV_TYPE; }
        }

        public override String Title
        {
            get { return Translator.Lang.Get("@AdccTalkpathRegistrationEvent_KEY_8"); }
        }

    }
}
