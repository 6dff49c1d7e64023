/*
 * Carries user records as an opaque byte array whose size is the header's Len.
 */
using Trident;
using System.IO;

namespace NnmMessaging
{
    /// <summary>
    /// This message gets sent in reply to a NnmUserRequest and contains the information for the user.
    /// </summary>
    public class NnmUserReturn : MelderiaNetMsg
    {
        new public const int OP_CODE = 0x02;
        
        public byte[] recs;

        public override int OpCode
        {
            get
            {
                return OP_CODE;
            }
        }

        public override void Encode(Stream s)
        {
            // Len must equal the array length, because the header and the raw bytes are written
            // back to back.
            this.Len = this.recs.Length;
            base.Encode(s);

            s.Write(this.recs, 0, this.recs.Length);
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);
            // Rejects a negative Len and, on seekable streams, one larger than the bytes left; Len
            // 100 with 60 bytes remaining throws before allocating.
            if (this.Len < 0 || (s.CanSeek && this.Len > s.Length - s.Position))
            {
                throw new InvalidDataException("Record length exceeds the message data.");
            }
            this.recs = new byte[this.Len];
           s.Read(this.recs,0,this.Len);
        }

        public NnmUserReturn() : base() { }
    }
}
