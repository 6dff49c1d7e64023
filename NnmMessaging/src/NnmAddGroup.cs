/*
 * Adds a group by carrying the group's encoded record: a 24-bit group id, then a 16-bit record
 * length, then the record bytes.
 */
using System.IO;
using Trident;

namespace NnmMessaging
{
    public class NnmAddGroup : MelderiaNetMsg
    {
        public const int OP_CODE = 0x8F;
        public int groupId;
        public int groupLen;
        public byte[] group;

        public NnmAddGroup()
        {}

        /// <summary>
        /// Builds the message from an encoded group record
        /// </summary>
        /// <param name="r"></param>
        public NnmAddGroup(MelderiaUnitRecord r)
        {
            // The record is encoded once and kept as a byte copy, so later changes to r are not
            // seen in the message.
            MemoryStream ms = new MemoryStream();
            r.Encode(ms);
            group = ms.ToArray();
            this.groupLen = group.Length;
            this.groupId = r.Id;
        }

        /// <summary>
        /// Encodes a message
        /// </summary>
        /// <param name="s"></param>
        public override void Encode(Stream s)
        {
            // The 5 extra bytes are the 3-byte id and the 2-byte length, so a 40-byte record gives
            // a Len of 45. After the parameterless constructor, group and groupLen must be filled
            // before encoding.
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
