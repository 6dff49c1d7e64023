using System;
using System.Linq;
using System.Text;
using Trident;
using System.IO;

namespace NnmMessaging.EventLog
{
    /* 
        M-T        : MelderiaCodeplugOTAEvent
        Concerns   : OTA Codeplug programming event emitted by the controller containing event data summarizing the OTA programming request.
        M-D        : OTA Codeplug programming event emitted by the controller containing event data summarizing the OTA programming request.
        Notes      : 
        Field      : suId, 24 bit u_int, subscriber unit id
        Field      : result, 8 bit u_int, programming result, 0 = fail, other = success
        Field      : remarks, string, reason for error
        MA LSS
    */
    public class MelderiaCodeplugOTAEvent : MelderiaEvent
    {
        public const int EV_TYPE = 17;

        /// <summary>
        /// suId is written as 24 bits, so it must lie in 0..16777215.
        /// </summary>
        public int suId;
        public bool result;
        public String remarks = "";
        
        public MelderiaCodeplugOTAEvent()
        {
        }


        public override String Details
        {
            get
            {
                StringBuilder s = new StringBuilder();
                s.Append(Translator.Lang.Get("@MelderiaCodeplugOTAEvent_KEY_1"));
                s.Append(suId);
                s.Append(result ? Translator.Lang.Get("@MelderiaCodeplugOTAEvent_KEY_2") : Translator.Lang.Get("@MelderiaCodeplugOTAEvent_KEY_3"));
                // remarks must not be null, since its Length is read. When it is empty, no ": "
                // suffix is added.
                if (remarks.Length > 0)
                {
                    s.Append(": ");
                    s.Append(remarks);
                }
                return s.ToString();
            }
        }

        public override int EventType
        {
            get { return EV_TYPE; }
        }

        public override String Title
        {
            get { return Translator.Lang.Get("@MelderiaCodeplugOTAEvent_KEY_4"); }
        }

        /// <summary>
        /// The order suId, result byte, remarks must match DecodeBody.
        /// </summary>
        public override void EncodeBody(Stream os)
        {        
            ByteShift.PutUint24InBuf(suId, os);
            // result goes on the wire as a single byte, 1 or 0.
            os.WriteByte((byte)(result ? 1 : 0));
            StringByteShift.PutString(remarks, os);
        }

        public override void DecodeBody(Stream ios)
        {            
            suId = (int)ByteShift.GetUint24FromBuf(ios);
            // Any nonzero byte decodes as true. A -1 from ReadByte at end of stream also reads as
            // true.
            result = ((ios.ReadByte() == 0 ? (byte)0 : (byte)1) == 0 ? false : true);
            remarks = StringByteShift.GetString(ios);
        }
    }
}
