/*
 * Debug response whose body is a raw file: after the base Decode sets Len, Decode reads up to Len
 * bytes into file.
 */
using System.IO;

namespace NnmMessaging.MelderiaDebug
{
    public class NdmErrorLogResp : MelderiaDebugMessage
    {
        public const int OP_CODE = 0x05;

        public byte[] file;

        public override void Decode(Stream s, int len)
        {
            base.Decode(s, len);

            file = new byte[Len];
            s.Read(file, 0, file.Length);
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
