/*
 * New-site message, op code 18, carrying a site's encoded record as a length-prefixed byte block.
 */
using System.IO;
using Trident;

namespace NnmMessaging
{
    public class NnmNewSite : MelderiaNetMsg
    {
        public const int OP_CODE = 18;

        public byte[] RecBytes;

        public NnmNewSite()
        {
        }

        public NnmNewSite(byte[] recBytes)
        {
            RecBytes = recBytes;
        }

        /// <summary>
        /// The site is encoded right away, so later changes to it do not reach this message.
        /// </summary>
        public NnmNewSite(MelderiaSite site)
        {
            MemoryStream ms = new MemoryStream();
            site.Encode(ms);
            RecBytes = ms.ToArray();
        }

        public override void Encode(Stream s)
        {
            // Len counts the 2-byte length prefix plus the record; a 40-byte record gives 42.
            // RecBytes must be set before Encode.
            Len = RecBytes.Length + 2;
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
