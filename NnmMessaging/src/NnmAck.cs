/*
 * Acknowledgement message whose body is a single 16-bit reason code, so its length is always 2.
 */
using System.IO;
using Trident;

namespace NnmMessaging
{
    public class NnmAck : MelderiaNetMsg
    {
        public const int OP_CODE = 65534;
        /// <summary>
        /// Another name for OP_CODE, and both read 65534.
        /// </summary>
        public const int thisType = OP_CODE;
        public int ackReason = 0;
        public override void Encode(Stream s)
        {
            Len = 2;
            base.Encode(s);
            ByteShift.PutUint16(ackReason, s);
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);
            ackReason = ByteShift.GetUint16(s);
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
