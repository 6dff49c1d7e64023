using System.IO;
using Trident;

namespace NnmMessaging
{
    public class NnmGetUser : MelderiaNetMsg
    {
        public const int OP_CODE = 0x01;
        public int Id;
        public int RecordType = 1;
        /// <summary>
        /// The largest value the 3-byte id field can hold.
        /// </summary>
        public const int ALL_USERS = 0xffffff;
        public NnmGetUser()
        {
        }
        /// <summary>
        /// invokes encode in MelderiaNetMsg, ID and RecordType are added to stream and returned
        /// </summary>
        /// <param name="s"></param>
        public override void Encode(Stream s)
        {
            // A 3-byte id plus a 1-byte record type gives 4. A RecordType above 255 is cut to its
            // low byte.
            Len = 4;
            base.Encode(s);
            ByteShift.PutUint24InBuf(Id, s);
            s.WriteByte((byte)RecordType);
        }

        /// <summary>
        /// decodes stream for ID and RecordType
        /// </summary>
        /// <param name="s">stream containing ID and RecordType</param>
        public override void Decode(Stream s)
        {
            base.Decode(s);
            Id = ByteShift.GetUint24FromBuf(s);
            RecordType = s.ReadByte();
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
