/*
 * Requests a file by type and name. Len counts a 2-byte type, one length byte and one byte per
 * character, so "abc" gives 6. Decode reads only the type and leaves FileName unchanged.
 */
using System;
using System.IO;
using Trident;

namespace NnmMessaging.FileXfer
{
    public class NnmFileXferReqPath : MelderiaNetMsg
    {
        public const int OP_CODE = 0x98;
        public int FileType = 3;
        public String FileName = "";

        public override void Encode(Stream s)
        {
            Len = 3 + FileName.Length;
            base.Encode(s);
            ByteShift.PutUint16(FileType, s);
            StringByteShift.PutString(FileName, s);
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);
            FileType = (Int32)ByteShift.GetUint16(s);
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
