/*
 * A request for a user's signed role, carrying the user name under op code 0x7a.
 */
using Trident;
using System.IO;

namespace NnmMessaging.auth
{
    public class NnmSignedUserRoleReq : MelderiaNetMsg
    {
        new public const int OP_CODE = 0x7a;

        public string userName = "";

        public NnmSignedUserRoleReq() : base() { }
        public NnmSignedUserRoleReq(string ur) : this()
        {
            userName = ur;
        }

        public override void Encode(Stream s)
        {
            // Len counts the name plus one byte, the same +1 the other PutString messages use.
            Len = userName.Length + 1;
            base.Encode(s);
            StringByteShift.PutString(userName, s);
        }

        /// <summary>
        /// No Decode override here, so userName is not read back by this class.
        /// </summary>
        public override int OpCode
        {
            get
            {
                return OP_CODE;
            }
        }
    }
}
