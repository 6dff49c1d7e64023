/*
 * Request message identified only by operation code 515; it defines no body fields of its own.
 */
using NnmMessaging;

namespace NnmMessaging.Adcc
{
    public class AnmAdccConfigurationReq : MelderiaNetMsg
    {
        public const int OP_CODE = 515;
        public override int OpCode
        {
            get
            {
                return OP_CODE;
            }
        }
    }
}
