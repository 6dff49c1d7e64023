/*
 * Carries an opaque configuration byte array as the entire body of a message with op code 516.
 * Encode sets the header length from the array and writes the array after the header. Decode reads
 * that many bytes back after the base header.
 */
using System;
using System.IO;

namespace NnmMessaging.Adcc
{
    public class AnmAdccConfigurationReturn : MelderiaNetMsg
    {
        public const int OP_CODE = 516;
        public const int thisType = OP_CODE;

        public byte[] config = null;

        public override void Encode(System.IO.Stream s)
        {
            // When config is null, Len keeps whatever value it already had and no body bytes are
            // written.
            if (this.config != null)
            {
                this.Len = this.config.Length;
            }

            base.Encode(s);

            if (this.config != null)
            {
                s.Write(this.config, 0, this.config.Length);
            }
        }

        public override void Decode(System.IO.Stream s)
        {
            base.Decode(s);

            MemoryStream ms = new MemoryStream();
            Byte[] buf = new Byte[4096];
            // Copies at most Len bytes in chunks of up to 4096 and stops early if the stream ends.
            // For Len 10000 the reads ask for 4096, 4096 and 1808. Len 0 leaves config as an empty
            // array, not null.
            long remaining = Len;
            int r;

            while (remaining > 0 && (r = s.Read(buf, 0, (int)Math.Min(buf.Length, remaining))) > 0)
            {
                ms.Write(buf, 0, r);
                remaining -= r;
            }

            this.config = ms.ToArray();
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
