/*
 * Request message for operation code 88; it has no body fields and only reports its code.
 */
using Trident;
using NnmMessaging;

namespace NnmMessaging
{
    public class NnmTimeGet : MelderiaNetMsg
    {
        public const int OP_CODE = 88;

        public override int OpCode
        {
            get
            {
                return NnmTimeGet.OP_CODE;
            }
        }
    }
}
