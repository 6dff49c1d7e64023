/*
 * Carries a block of record bytes as the body. Encode sizes Len from recs and writes them after
 * the base header. Decode reads Len bytes back into recs once the base header is read.
 */
using System.IO;

namespace NnmMessaging
{
    public class NnmSiteReturn : MelderiaNetMsg
    {
        public const int OP_CODE = 33;

        public byte[] recs;

        public NnmSiteReturn()
        {
        }

        public NnmSiteReturn(byte[] recs)
        {
            this.recs = recs;
        }

        public override void Encode(Stream s)
        {

            // recs must be set before Encode, either by the constructor that takes bytes or by the
            // field.
            Len = recs.Length;

            base.Encode(s);
            s.Write(recs, 0, recs.Length);
        }


        public override void Decode(Stream s)
        {
            base.Decode(s);
            recs = new byte[Len];
            s.Read(recs, 0, Len);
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
