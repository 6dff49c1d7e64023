using Trident;
using System.IO;

namespace NnmMessaging
{
    /// <summary>
    /// A message to test the link
    /// 
    /// </summary>
    public class NnmPing : MelderiaNetMsg
    {
        /// <summary>
        /// Opcode for a ping
        /// </summary>
        public const int OP_CODE = 0x28;
        /// <summary>
        /// When the message was sent.
        /// </summary>
        public ulong NanoSent;

        /// <summary>
        /// Encodes the message, including the send time
        /// </summary>
        /// <param name="s">
        /// Target stream
        /// </param>

        public override void Encode(Stream s)
        {
            // The send time is a fixed 8 bytes.
            Len = 8;
            base.Encode(s);
            // Big-endian is stated outright so the bytes are the same on any host; Decode must
            // read with the same order.
            ByteShift.PutULongInBuff(s, NanoSent, ProcType.BigEndian);
        }

        /// <summary>
        /// Decodes the message stream, including the send time
        /// </summary>
        /// <param name="s">
        /// Source stream
        /// </param>
        public override void Decode(Stream s)
        {
            base.Decode(s);
            NanoSent = ByteShift.GetULongFromBuff(s, ProcType.BigEndian);
        }
        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }

}
