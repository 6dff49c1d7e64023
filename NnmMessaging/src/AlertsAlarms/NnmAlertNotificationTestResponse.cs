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
        /// Len is set before base.Encode writes the header, so the header carries this body's
        /// length.
        /// </summary>
        public override void Encode(Stream s)
        {
            // One byte for the failure type, two for the length prefix written by
            // PutBigStringInBuf, plus one per character.
            this.Len = 1 + 2 + emailLog.Length;
            base.Encode(s);
            s.WriteByte((byte)failureType);
            StringByteShift.PutBigStringInBuf(emailLog, s);
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);
            failureType = (NnmMessaging.smtp.MelderiaSmtpFailureTypes)s.ReadByte();
            emailLog = StringByteShift.GetBigStringFromBuf(s);
        }
    }
}
