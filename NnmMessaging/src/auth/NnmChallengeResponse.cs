/*
 * Carries whether a challenge was accepted as a single body byte. Encode writes 1 or 0 after the
 * base header, and Decode reads it back.
 */
using System.IO;
using Trident;

namespace NnmMessaging.auth
{
    public class NnmChallengeResponse : MelderiaNetMsg
    {
        public const int OP_CODE = 114;

        public bool ChallengeAccepted = false;

        public override void Encode(Stream s)
        {
            Len = 1;
            base.Encode(s);
            s.WriteByte((byte)(ChallengeAccepted ? 1 : 0));
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);
            // Only 1 means accepted; any other byte, or -1 at end of stream, gives false.
            ChallengeAccepted = (s.ReadByte() == 1) ? true : false;
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
