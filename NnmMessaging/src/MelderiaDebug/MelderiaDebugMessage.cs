using System.IO;
using Trident;

namespace NnmMessaging.MelderiaDebug
{
    /// <summary>
    /// Base for debug messages, framed as a 2-byte opcode, a 3-byte length and a CRC over those
    /// five bytes.
    /// </summary>
    public abstract class MelderiaDebugMessage
    {
        public int Len;

        public abstract int OpCode { get; }
        public virtual void Encode(Stream s)
        {
            var ms1 = new MemoryStream();

            ByteShift.PutUint16(OpCode, ms1);
            ByteShift.PutUint24InBuf(Len, ms1);

            // The CRC covers only the opcode and length bytes written so far, so it must be
            // computed before it is appended.
            ushort crc = (ushort)ByteShift.GetCrc16CCITT(ms1.ToArray());
            ByteShift.PutUint16(crc, ms1);
            s.Write(ms1.ToArray(), 0, (int)ms1.Length);
        }

        /// <summary>
        /// Only records the length passed in; subclasses read any body themselves.
        /// </summary>
        public virtual void Decode(Stream s, int len)
        {
            Len = len;
        }
    }
}
