/*
 * Declares no body fields or Encode override; it differs from its base message only by op code
 * 0x82.
 */
using Trident;

namespace NnmMessaging.auth
{
    public class NnmUserRolesReq : MelderiaNetMsg
    {
        new public const int OP_CODE = 0x82;

        public override int OpCode
        {
            get
            {
                return OP_CODE;
            }
        }

        public NnmUserRolesReq() : base() { }
    }
}
