/*
 * Message 113 whose whole body is an 8-byte encrypted challenge answer: Len is set from the array,
 * base.Encode runs, then the 8 bytes follow.
 */
using System.IO;
using NnmMessaging;


namespace NnmMessaging.auth
{
    public class NnmChallengeAnswer : MelderiaNetMsg
    {
        public const int OP_CODE = 113;

        /// <summary>
        /// Must stay 8 bytes long, since Encode always writes exactly 8.
        /// </summary>
        public byte[] EncryptedChallengeCode = new byte[8];

        public override void Encode(System.IO.Stream s)
        {
            Len = EncryptedChallengeCode.Length;

            base.Encode(s);

            // now pack the challenge code
            s.Write(EncryptedChallengeCode, 0, 8);
        }

        public override int OpCode
        {
            get
            {
                return NnmChallengeAnswer.OP_CODE;
            }
        }
    }
}
