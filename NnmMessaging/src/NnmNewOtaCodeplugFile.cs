/*
 * Carries a whole file as the message body. Encode sets Len to the file size and writes the bytes
 * after the base header, and Decode reads everything left in the stream into file.
 */
using System.Linq;
using System.IO;

namespace NnmMessaging
{
    public class NnmNewOtaCodeplugFile : MelderiaNetMsg
    {
        public const int OP_CODE = 0xA6;

        public byte[] file;

        public NnmNewOtaCodeplugFile()
        {
        }

        public NnmNewOtaCodeplugFile(byte[] file)
        {
            this.file = file;
        }

        public override void Encode(Stream s)
        {
            // file must be set, through the second constructor or the field, before Encode runs.
            Len = file.Length;

            base.Encode(s);
            s.Write(file, 0, file.Length);
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);
            MemoryStream mem = new MemoryStream();
            
            int n;
            byte[] b = new byte[16];
            // Copies 16-byte chunks until Read returns 0, so this takes every remaining byte of
            // the stream rather than Len bytes.
            while ((n = s.Read(b, 0, b.Length)) != 0)
            {
                mem.Write(b, 0, n);
            }

            file = mem.ToArray();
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
