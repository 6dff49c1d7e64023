/*
 * Carries a raw byte block after the base header, with Len set to the block's length before
 * base.Encode runs.
 */
using System.IO;


namespace NnmMessaging.Adcc
{
    public class EnmUserListResponse : MelderiaNetMsg
    {
        public const int OP_CODE = 0x0201;
        public const int thisType = OP_CODE;
        public byte[] userIds;

        public override void Encode(Stream s)
        {
            Len = userIds.Length;
            base.Encode(s);

            s.Write(userIds, 0, userIds.Length);
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);

            // Len is read by base.Decode just above, so the buffer is sized from the header and
            // then filled completely.
            userIds = new byte[Len];
            Trident.ByteShift.ReadFully(s, userIds, userIds.Length);
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
