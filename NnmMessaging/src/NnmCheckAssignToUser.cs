/*
 * Message with opcode 154 that encodes assignedID as three big-endian bytes, then assignedFlag as
 * one byte. Len is set to those four bytes before base.Encode.
 */
using System.IO;

namespace NnmMessaging

{
    public class NnmCheckAssignToUser : MelderiaNetMsg
    {
        public const int OP_CODE = 154;

        public int assignedID;
        public int assignedFlag;

        public override void Encode(Stream s)
        {
            Len = 4;
            base.Encode(s);

            Trident.ByteShift.PutUint24InBuf(assignedID, s);

            s.WriteByte((byte)assignedFlag);
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
