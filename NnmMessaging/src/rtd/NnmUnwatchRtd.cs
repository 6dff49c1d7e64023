/*
 * Message with opcode 0x55 that carries no fields beyond what MelderiaNetMsg provides.
 */
using Trident;

namespace NnmMessaging.rtd
{
    public class NnmUnwatchRtd : MelderiaNetMsg
    {
        public const int OP_CODE = 0x55;

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
