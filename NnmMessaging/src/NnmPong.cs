using Trident;
using System.IO;

namespace NnmMessaging
{
    /// <summary>
    /// This message is the reply to an NnmPing and carries back the time the ping was sent.
    /// </summary>
    public class NnmPong : MelderiaNetMsg
    {
        new public const int OP_CODE = 0x29;

        /// <summary>
        /// Copied back unchanged from the ping so the sender can measure round trip.
        /// </summary>
        public ulong NanoSent;

        public NnmPong() : base() { }
        public NnmPong(NnmPing ping) : this()
        {
            NanoSent = ping.NanoSent;
        }

        public override void Encode(Stream s)
        {
            // Body is always one 8-byte big-endian value.
            this.Len = 8;
            base.Encode(s);
            ByteShift.PutULongInBuff(NanoSent, s, ProcType.BigEndian);
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);
            NanoSent = ByteShift.GetULongFromBuff(s, ProcType.BigEndian);
        }

        public override int OpCode
        {
            get
            {
                return OP_CODE;
            }
        }
    }
}
