/*
 * Debug request with op code 4 and no content beyond the base frame.
 */
using Trident;

namespace NnmMessaging.MelderiaDebug
{
    public class NdmErrorLogReq : MelderiaDebugMessage
    {
        public const int OP_CODE = 4;
        public override int OpCode => 4;
    }
}
