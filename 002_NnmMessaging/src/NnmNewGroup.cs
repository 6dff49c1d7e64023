using System.IO;
using Trident;

namespace NnmMessaging
{
    /// <summary>
    /// Creates a group or multigroup record; the group counterpart of NnmNewUser, next to
    /// NnmSaveGroup (24) and NnmDeleteGroup (25).
    /// </summary>
    public class NnmNewGroup : MelderiaNetMsg
    {
        public const int OP_CODE = 23;

        public int groupId;
        public int groupLen;
        public byte[] group;

        public NnmNewGroup()
        {
        }

        public NnmNewGroup(MelderiaUnitRecord r)
        {
            MemoryStream ms = new MemoryStream();
            r.Encode(ms);
            group = ms.ToArray();
            groupLen = group.Length;
            groupId = r.Id;
        }

        public override void Encode(Stream s)
        {
            // A 3-byte group id, a 2-byte length and the record bytes.
            Len = group.Length + 5;
            base.Encode(s);
            ByteShift.PutUint24InBuf(groupId, s);
            ByteShift.PutUint16(groupLen, s);
            s.Write(group, 0, groupLen);
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
