/*
 * Message 116 answering a token request: an issued flag byte, the token string and a version
 * string, encoded and decoded in that order.
 */
using System.IO;
using Trident;
using NnmMessaging;

namespace NnmMessaging.auth
{
    public class NnmTokenResponse : MelderiaNetMsg
    {
        public const int OP_CODE = 116;
        /// <summary>
        /// Any other value than 1 is considered not issued
        /// </summary>
        public bool TokenIssued = false;
        public string Token = "";
        public string NetworkManagerVersion = "";

        public override void Encode(Stream s)
        {
            // One byte for the flag plus one per string; e.g. token "abc" and an empty version
            // give 3 + 3 + 0 = 6.
            Len = 3 +
                this.Token.Length +
                this.NetworkManagerVersion.Length;
            base.Encode(s);

            // Writes 1 when issued and 0 otherwise.
            s.WriteByte((byte)(this.TokenIssued ? 1 : 0));
            StringByteShift.PutString(this.Token, s);
            StringByteShift.PutString(this.NetworkManagerVersion, s);
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);
            this.TokenIssued = (s.ReadByte() == 1) ? true : false;
            this.Token = StringByteShift.GetString(s);
            this.NetworkManagerVersion = StringByteShift.GetString(s);
        }

        public override int OpCode
        {
            get
            {
                return NnmTokenResponse.OP_CODE;
            }
        }
    }
}
