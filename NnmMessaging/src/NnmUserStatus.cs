/*
 * Reports whether a user record is disabled, as a 24-bit user id followed by one flag byte.
 */
using System.IO;
using Trident;

namespace NnmMessaging
{
    public class NnmUserStatus : MelderiaNetMsg
    {
        public const int OP_CODE = 0x51;
        public int UserID;
        public bool RecordDisabled; //0 = enabled, 1 = disabled

        public override void Encode(Stream s)
        {
            // The length is 3 bytes of id plus 1 flag byte.
            Len = 4;
            base.Encode(s);
            ByteShift.PutUint24InBuf(UserID, s);
            s.WriteByte(RecordDisabled ? (byte)1 : (byte)0);
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);
            UserID = ByteShift.GetUint24FromBuf(s);
            // Only a byte of exactly 1 means disabled, so 0, 2 or end of stream (-1) all read as
            // enabled.
            RecordDisabled = (s.ReadByte() == 1 ? true : false);
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
