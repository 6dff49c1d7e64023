/*
 * Event-log record of type 0x18 for an emergency configuration error, carrying a source unit, a
 * target group, a call request type and an error code. The body is four fields written and read in
 * the same order: two 24-bit ids, one byte and a 16-bit code.
 */
using NnmMessaging.Util.ComEnum;
using System.IO;
using System.Text;
using Trident;

namespace NnmMessaging.EventLog
{
    public class MelderiaEmergencyConfigErrorEvent : MelderiaEvent
    {
        public override void EncodeBody(Stream os)
        {
            ByteShift.PutUint24InBuf(this.sourceUnitId, os);
            ByteShift.PutUint24InBuf(this.targetGroupId, os);
            os.WriteByte((byte)this.callRequestType);
            // Only the low byte of callRequestType goes on the wire.
            ByteShift.PutUint16(this.errorCode, os);
        }

        public override void DecodeBody(Stream ios)
        {
            this.sourceUnitId = ByteShift.GetUint24FromBuf(ios);
            this.targetGroupId = ByteShift.GetUint24FromBuf(ios);
            this.callRequestType = ios.ReadByte();
            this.errorCode = ByteShift.GetUint16(ios);
        }

        public override string Title
        {
            get
            {
                return Translator.Lang.Get("@MelderiaEmergencyConfigErrorEvent_KEY_1");
            }
        }

        public override string Details
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // The error code is cast to the error enum to get its description, and the call
                // request type is left out of the text.
                sb.AppendFormat(Translator.Lang.Get("@MelderiaEmergencyConfigErrorEvent_KEY_2"), sourceUnitId, targetGroupId, EmergencyConfigErrorEnumExtension.Description((EmergencyConfigErrorEnum)errorCode));
                return sb.ToString();
            }
        }

        public const int EV_TYPE = 0x18;

        public int sourceUnitId;
        public int targetGroupId; // actually uint24  
        public int callRequestType;
        public int errorCode;

        public override int EventType
        {
            get { return EV_TYPE; }
        }
    }
}
