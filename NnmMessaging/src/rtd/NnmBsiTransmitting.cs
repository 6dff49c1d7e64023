/*
 * Real-time message, op code 102, that adds one byte for the BsiTransmitting flag after the base
 * fields.
 */
using System.IO;
using Trident;

namespace NnmMessaging.rtd
{
    public class NnmBsiTransmitting : MelderiaRtdMsg
    {
        public const int OP_CODE = 102;

        public bool BsiTransmitting = false;

        public override void Encode(Stream os)
        {
            Len = 1;

            base.Encode(os);
            // True is sent as 1 and false as 2, so on decode only the value 1 reads as true.
            os.WriteByte((byte)(BsiTransmitting ? 1 : 2));
        }

        public override void Decode(Stream ios)
        {
            base.Decode(ios);
            int specialTxMode = ios.ReadByte();

            BsiTransmitting = (specialTxMode == 1);
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
