/*
 * Ends a session. The body is the session Tuuid followed by one byte of ShutdownReason, and Decode
 * reads them back in that order.
 */
using System.IO;
using Trident;

namespace NnmMessaging.rtd
{
    public class NnmEndSessionRtd : MelderiaRtdMsg
    {

        public const int OP_CODE = 69;
        public Tuuid SessionId = new Tuuid();
        public int ShutdownReason;
  
        public override void Encode(Stream os)
        {
            // 17 bytes: 16 for the Tuuid and 1 for the reason.
            Len = 17;

            base.Encode(os);
            SessionId.Encode(os);
            // ShutdownReason is cast to a byte, so only values 0 to 255 come back unchanged from
            // Decode.
            os.WriteByte((byte)ShutdownReason);
        }

        public override void Decode(Stream ios)
        {
            base.Decode(ios);

            SessionId.Decode(ios);
            ShutdownReason = ios.ReadByte();

        }


        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
