/*
 * Repeater alarm message. After the base encoding come a one-byte repeater id, a one-byte on/off
 * flag and a 32-bit alarm code, and Decode reads them back in the same order.
 */
using Trident;

namespace NnmMessaging.rtd
{
    public class NnmRptrAlrmRtd : MelderiaRtdMsg
    {
        public const int OP_CODE = 154;

        public int RptrId;
        public bool IsOn;
        public long AlarmCode;

        public NnmRptrAlrmRtd()
        {
        }

        public override void Encode(System.IO.Stream os)
        {
            // Body is 1 + 1 + 4 = 6 bytes, and RptrId is written as a single byte, so it spans 0
            // to 255 on the wire.
            Len = 6;
            base.Encode(os);
            os.WriteByte((byte)RptrId);
            os.WriteByte((byte)(IsOn ? 1 : 0));
            ByteShift.PutUint32(AlarmCode, os);
        }

        public override void Decode(System.IO.Stream ios)
        {
            base.Decode(ios);
            RptrId = ios.ReadByte();
            IsOn = ios.ReadByte() != 0;
            AlarmCode = ByteShift.GetUint32(ios);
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
