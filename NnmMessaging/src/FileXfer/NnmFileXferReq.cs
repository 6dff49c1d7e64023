/*
 * Message with opcode 137 whose body is one big-endian 16-bit FileType. Encode writes it after the
 * base fields, and Decode reads it back after them.
 */
namespace NnmMessaging.FileXfer
{
    public class NnmFileXferReq : MelderiaNetMsg
    {
        public const int OP_CODE = 137;

        public int FileType;

        public override void Encode(System.IO.Stream s)
        {
            // Len matches the two bytes PutUint16 writes; a FileType above 65535 keeps only its
            // low 16 bits.
            Len = 2;
            base.Encode(s);
            Trident.ByteShift.PutUint16(FileType, s);
        }

        public override void Decode(System.IO.Stream s)
        {
            base.Decode(s);
            FileType = Trident.ByteShift.GetUint16(s);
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
