/*
 * Response that carries one file package as its body, prefixed by the package's 32-bit length.
 */
using Trident;
using System.IO;

namespace NnmMessaging
{
    public class NnmSnmpResp : MelderiaNetMsg
    {
        public const int OP_CODE = 0x80;
        public byte[] filePackage; //NT 10 encoded XML file 

        public override void Encode(Stream s)
        {
            // The 4 extra bytes are that length prefix, so a 100-byte package gives a Len of 104.
            Len = filePackage.Length+4;
            base.Encode(s);
            ByteShift.PutUint32(filePackage.Length, s);
            s.Write(filePackage, 0, filePackage.Length);
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);
            int len = (int)ByteShift.GetUint32(s);
            // Rejects a prefix that claims more bytes than the message body holds. A length of
            // zero leaves filePackage unchanged.
            if (len > Len - 4)
            {
                throw new InvalidDataException("File package length exceeds message length");
            }
            if (len > 0)
            {
                filePackage = new byte[len];
                s.Read(filePackage, 0, len);
            }
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
