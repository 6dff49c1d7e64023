/*
 * Wraps one encoded unit record for sending. The constructor encodes the record into a byte array
 * and keeps its Id and length. Encode then writes the id, the length and the bytes after the base
 * header.
 */
using System.Linq;
using System.IO;

namespace NnmMessaging
{
    public class NnmRestoreGroup : MelderiaNetMsg
    {
        public const int OP_CODE = 0x8C;

        public int groupId;
        public int groupLen;
        public byte[] group;

        public NnmRestoreGroup()
        {
        }

        public NnmRestoreGroup(MelderiaUnitRecord r)
        {
            MemoryStream mem = new MemoryStream();

            r.Encode(mem);

            group = mem.ToArray();
            groupLen = group.Length;
            groupId = r.Id;
        }
        public override void Encode(Stream s)
        {
            // Body size is 3 bytes of groupId, 2 of groupLen and the record bytes. A 20-byte
            // record gives Len 25.
            Len = group.Length + 5;

            base.Encode(s);

            Trident.ByteShift.PutUint24InBuf(groupId, s);
            Trident.ByteShift.PutUint16(groupLen, s);
            s.Write(group, 0, groupLen);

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
