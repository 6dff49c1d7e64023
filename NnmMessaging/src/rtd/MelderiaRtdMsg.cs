/*
 * Base for real-time messages that add a timestamp, flags, a repeater byte and a detail string
 * after the network header.
 */
using System.IO;
using NnmMessaging;

namespace NnmMessaging.rtd
{
    public abstract class MelderiaRtdMsg : MelderiaNetMsg
    {
        public string Detail = "";

        public long TimeStamp;

        public int RtdFlags;

        public int RepeaterId = 0;

        public int RepeaterSlot;

        public override void Encode(Stream os)
        {
            // Len is added to rather than set, so a subclass sets its own body size before calling
            // this. For example, NnmBsiTransmitting sets 1, and the total becomes
            // 1+8+2+1+Detail.Length+1.
            Len += 8; //timestamp
            Len += 2; //flags
            Len += 1 + Detail.Length; //the detail string, 1 byte to indicate the length
            Len += 1;
            base.Encode(os);
            Trident.ByteShift.PutUint64((ulong)TimeStamp, os);
            Trident.ByteShift.PutUint16(RtdFlags, os);
            // Low 7 bits hold the id (0 to 127); the top bit marks slot 2. For example, id 5 on
            // slot 2 gives 0x85.
            int repType = RepeaterId & 0x7F;
            if (RepeaterSlot == 2)
                repType |= 0x80;
            os.WriteByte((byte)repType);

            StringByteShift.PutString(Detail, os);
        }

        public override void Decode(Stream ios)
        {
            base.Decode(ios);
            TimeStamp = (long)Trident.ByteShift.GetUint64(ios);
            RtdFlags = Trident.ByteShift.GetUint16(ios);
            int repType = ios.ReadByte();
            RepeaterId = repType & 0x7F;
            // Any byte without the top bit decodes as slot 1.
            RepeaterSlot = (repType & 0x80) == 0x80 ? 2 : 1;
            Detail = StringByteShift.GetString(ios);
        }
    }
}
