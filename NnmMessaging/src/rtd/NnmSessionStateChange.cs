/*
 * Reports a session's new state as a 16-byte Tuuid followed by one state byte, which is why Len is
 * fixed at 17.
 */
using System.IO;

namespace NnmMessaging.rtd
{
    public class NnmSessionStateChange : MelderiaRtdMsg
    {
        public const int OP_CODE = 0x4A;

        public Tuuid SessionId = new Tuuid();
        public int SessionState;

        public override void Encode(Stream os)
        {
            Len = 17; //fixed in length, 1 (session state) + 16(Tuuid)
            base.Encode(os);
            SessionId.Encode(os);
            os.WriteByte((byte)SessionState);
        }

        public override void Decode(Stream ios)
        {
            base.Decode(ios);
            SessionId.Decode(ios);
            // ReadByte yields -1 when the stream ends before the state byte.
            SessionState = ios.ReadByte();
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
