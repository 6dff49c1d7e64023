/*
 * Header-only request; the constructor sets Len to zero because no body follows.
 */
using NnmMessaging;

namespace NnmMessaging
{
    public class NnmSwitchControllerRequest : MelderiaNetMsg
    {
        public const int OP_CODE = 0xAA;
        public NnmSwitchControllerRequest()
        {
            this.Len = 0;
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
