/*
 * Message with no body fields of its own whose only content is operation code 145.
 */
using Trident;
using NnmMessaging;

namespace NnmMessaging
{
    public class NnmEventLogClear : MelderiaNetMsg
    {
        public const int OP_CODE = 145;

        public override int OpCode
        {
            get
            {
                return OP_CODE;
            }
        }
    }
}
