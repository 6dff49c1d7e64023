/*
 * Carries a 16-byte challenge code after the base header, with Len fixed at the array's length.
 */
using System.IO;

namespace NnmMessaging.auth
{
    public class NnmChallengeRequest : MelderiaNetMsg
    {
        public const int OP_CODE = 112;

        public byte[] ChallengeCode = new byte[16];

        public override void Encode(Stream s)
        {
            Len = ChallengeCode.Length;
            base.Encode(s);
            // Writes exactly 16 bytes, so ChallengeCode must hold at least 16.
            s.Write(ChallengeCode, 0, 16);
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);
            s.Read(ChallengeCode, 0, 16);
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
