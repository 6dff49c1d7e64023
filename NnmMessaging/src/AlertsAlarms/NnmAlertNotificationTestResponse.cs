using System.IO;
using Trident;

namespace NnmMessaging.AlertsAlarms
{
    public class NnmAlertNotificationTestResponse : MelderiaNetMsg
    {
        new public const int OP_CODE = 0xA5;
        
        private NnmMessaging.smtp.MelderiaSmtpFailureTypes failureType;
        private string emailLog = "";

        public override int OpCode
        {
            get { return OP_CODE; }
        }

        public NnmMessaging.smtp.MelderiaSmtpFailureTypes FailureType
        {
            get { return failureType; }
            set { failureType = value; }
        }

        public string EmailLog
        {
            get { return emailLog; }
            set { emailLog = value; }
        }

        public NnmAlertNotificationTestResponse()
            : base()
        {
        }

        /// <summary>
        /// Len is raised only after base.Encode has written the header, so the header carries the
        /// Len held before this call.
        /// </summary>
        public override void Encode(Stream s)
        {
            base.Encode(s);
            s.WriteByte((byte)failureType);
            this.Len += 1;
            StringByteShift.PutBigStringInBuf(emailLog, s);
            // Two bytes for the length prefix written by PutBigStringInBuf, plus one per
            // character.
            this.Len += 2;
            this.Len += emailLog.Length;
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);
            failureType = (NnmMessaging.smtp.MelderiaSmtpFailureTypes)s.ReadByte();
            emailLog = StringByteShift.GetBigStringFromBuf(s);
        }
    }
}
