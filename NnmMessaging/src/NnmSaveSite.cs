/*
 * Save request carrying encoded site records as a length-prefixed byte block; the constructors
 * take raw bytes or encode a site.
 */
using System.IO;
using Trident;

namespace NnmMessaging
{
    public class NnmSaveSite : MelderiaNetMsg
    {
        public const int OP_CODE = 19;

        public byte[] RecBytes;

        public NnmSaveSite()
            : base()
        {
        }

        public NnmSaveSite(byte[] recs)
        {
            this.RecBytes = recs;
        }

        public NnmSaveSite(MelderiaSite site)
        {
            MemoryStream ms = new MemoryStream();
            site.Encode(ms);
            this.RecBytes = ms.ToArray();
        }

        public override void Encode(Stream s)
        {
            // A 2-byte length prefix plus the bytes, so 40 record bytes give Len 42.
            Len = (RecBytes.Length + 2);
            base.Encode(s);
            ByteShift.PutUint16(RecBytes.Length, s);
            s.Write(RecBytes, 0, RecBytes.Length);
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
