/*
 * Sends a unit record as a save request.
 */
using System.IO;
using Trident;

namespace NnmMessaging
{
    public class NnmSaveGroup : MelderiaNetMsg
    {
        public const int OP_CODE = 24;

        public int groupId;
        public int groupLen;
        public byte[] group;

        public NnmSaveGroup()
            : base()
        {
        }

        /// <summary>
        /// Encodes the record into memory to capture its bytes, length and id.
        /// </summary>
        public NnmSaveGroup(MelderiaUnitRecord r) : base()
        {
            MemoryStream ms = new MemoryStream();

            r.Encode(ms);

            this.group = ms.ToArray();
            this.groupLen = group.Length;
            this.groupId = r.Id;
        }

        public override void Encode(Stream s)
        {
            // Payload is a 3-byte id, a 2-byte length and the record bytes, so 20 bytes give Len
            // 25; group must be set before Encode runs, which the parameterless constructor does
            // not do.
            Len = (group.Length + 5);
            base.Encode(s);
            ByteShift.PutUint24InBuf(groupId, s);
            ByteShift.PutUint16(groupLen, s);
            s.Write(group, 0, (int)groupLen);
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
